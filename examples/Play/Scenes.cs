using System;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// Makes each scene's objects and sets the scripts' fields as the scene would; textures and clips are
/// blank placeholders.
/// </summary>
public static class Scenes {

	public static readonly string[] Countries = { "Spain", "France", "Japan", "Brazil" };

	/// <summary>
	/// The loader registered with the engine: makes the scenes that the scripts load.
	/// </summary>
	public static void Load (string scene) {
		switch (scene) {
		case "MainGameScene":
			MainGameScene ();
			break;
		case "PlayerWonScreen":
			PlayerWonScreen ();
			break;
		}
	}

	/// <summary>
	/// Holds the mouse on the button's rectangle for one frame.
	/// </summary>
	public static void Click (GUITexture button) {
		Input.mousePosition = new Vector3 (button.pixelInset.x + 1, button.pixelInset.y + 1, 0);
		Input.buttonsHeld.Add (0);
		Host.Step (0.1f);
		Input.buttonsHeld.Remove (0);
	}

	public static CountrySelection CountryScreen () {
		CountrySelection screen = Make<CountrySelection> ("CountrySelection");
		screen.names = Countries;
		screen.countryArray = Countries.Select ((c, i) => Flag (c, i, screen.transform)).ToArray ();
		screen.border = Make<GUITexture> ("Border", screen.transform);
		screen.selectedName = Make<GUIText> ("SelectedName", screen.transform);
		return screen;
	}

	public static OpponentSelection OpponentScreen () {
		OpponentSelection screen = Make<OpponentSelection> ("OpponentSelection");
		screen.countryArray = OpponentSelection.names.Select ((o, i) => Flag (o, i, screen.transform)).ToArray ();
		screen.locked = OpponentSelection.names.Select ((o, i) => Flag ("Locked " + o, i, screen.transform)).ToArray ();
		screen.border = Make<GUITexture> ("Border", screen.transform);
		screen.selectedName = Make<GUIText> ("SelectedName", screen.transform);
		return screen;
	}

	/// <summary>
	/// The match's set-up object, made when the play button is pressed; a frame runs its Start.
	/// </summary>
	public static MultiplayerCode MatchSetUp () {
		MultiplayerCode setUp = Make<MultiplayerCode> ("MultiplayerCode");
		setUp.playerNameData = new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "PlayerNames.txt")));
		setUp.BotProfileImg = new Texture2D (1, 1);
		return setUp;
	}

	public static GameController MainGameScene () {
		Make<BoxCollider> ("GroundBoundingBox").size = new Vector3 (10, 4, 24);
		// The computer is made first, so it is player 1.
		Make<NPCController> ("NPC");
		Make<PlayerController> ("Player");
		GameController game = Make<GameController> ("GameController");
		game.countries = Blanks (10);
		game.wins = Blanks (3);
		game.playerFlag = Make<GUITexture> ("PlayerFlag");
		game.OppFlag = Make<GUITexture> ("OppFlag");
		game.youWins = Make<GUITexture> ("YouWins");
		game.oppWins = Make<GUITexture> ("OppWins");
		game.scorePlayer1 = Board ("1");
		game.scorePlayer2 = Board ("2");

		BallController ball = Make<BallController> ("Ball");
		ball.gameObject.AddComponent<Collider> ();
		ball.ballTheme = new BallTheme { ballRenderer = ball.gameObject.AddComponent<MeshRenderer> (), normalMaterial = new Material () };
		ball.playerServePosition = new Vector3 (0, 1, -10);
		ball.opponentServePosition = new Vector3 (0, 1, 10);
		ball.gameObject.AddComponent<FakeBallShadow> ().shadow = new GameObject ("BallShadow").transform;

		Make<PowerShotController> ("PowerShotController");
		GroundTextureHandler ground = Make<GroundTextureHandler> ("Ground");
		ground.groundTextures = Blanks (3);
		ground.groundMaterial = new Material ();
		return game;
	}

	public static Next PlayerWonScreen () {
		Next next = Make<Next> ("Next");
		next.next = next.gameObject.AddComponent<GUITexture> ();
		next.next_tex = Blanks (2);
		next.gameObject.AddComponent<AudioSource> ();
		next.click = new AudioClip ();
		return next;
	}

	static T Make<T> (string name, Transform parent = null) where T : Component, new() {
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		return go.AddComponent<T> ();
	}

	static Texture2D[] Blanks (int count) {
		return Enumerable.Range (0, count).Select (i => new Texture2D (1, 1)).ToArray ();
	}

	static GUITexture Flag (string name, int i, Transform parent) {
		GUITexture flag = Make<GUITexture> (name, parent);
		flag.texture = new Texture2D (1, 1);
		flag.pixelInset = new Rect (i * 100, 0, 80, 50);
		flag.transform.position = new Vector3 (i, 0, 0);
		return flag;
	}

	static ScoreBoard Board (string player) {
		return new ScoreBoard {
			playerName = Make<TextMesh> ("Name " + player),
			playerScore = Make<TextMesh> ("Score " + player),
			playerTotalWins = Make<TextMesh> ("Wins " + player)
		};
	}
}
