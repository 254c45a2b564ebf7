using System.Linq;
using EncryptedPlayerPrefs;
using UnityEngine;
using Xunit;

// The scripts keep their state in statics.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class GameTests {

	static readonly Vector3 outOfCourt = new Vector3 (0, 0, 30);

	public GameTests () {
		Host.Reset ();
		Host.sceneLoader = Scenes.Load;
		InputX.Enabled = true;
		GameController.win1 = GameController.win2 = GameController.NumberOfMatchesPlayed = 0;
		CountrySelection.name = "Spain";
		OpponentSelection.name = "A";
		OpponentSelection.opponnentNum = 0;
		MultiplayerCode.PlayerProfilePhoto = null;
		GameCenterMultiplayerBinding.messages.Clear ();
		CallAndroidUtil.GetInstance.requests.Clear ();
	}

	static PlayerID Me {
		get { return MultiplayerCode.currentPlayerID; }
	}

	static PlayerID Npc {
		get { return MultiplayerCode.opponentPlayerID; }
	}

	/// <summary>
	/// The match's set-up, then MainGameScene until its players are registered.
	/// </summary>
	static GameController StartMatch () {
		Scenes.MatchSetUp ();
		Host.Step (0.1f);
		LoadingScreen.LoadLevel ("MainGameScene");
		return Registered ();
	}

	static GameController Registered () {
		Host.Step (0.1f);
		Host.Step (1f);
		return GameController.Instance;
	}

	/// <summary>
	/// Past the 2 s pause and the 0.4 s until the input is back.
	/// </summary>
	static void Pause () {
		Host.Step (2.1f);
		Host.Step (0.5f);
	}

	static void WinGame (GameController game, PlayerID winner) {
		for (int i = 0; i < 4; i++) {
			game.lastPlayerWhoHitted = winner;
			game.CheckBallMissedPlayer ();
			Pause ();
		}
	}

	[Fact]
	public void RallyFaultsScoreForTheRightBoard () {
		GameController game = StartMatch ();
		game.lastPlayerWhoHitted = Me;
		game.CheckBallBouncePosition (new Vector3 (1, 0, 1));
		game.CheckBallBouncePosition (outOfCourt);
		game.CheckBallMissedPlayer ();
		Assert.Equal ("15", game.scorePlayer1.playerScore.text);
		Assert.Equal ("0", game.scorePlayer2.playerScore.text);
		Pause ();
		game.CheckBallMissedPlayer ();
		Pause ();
		game.lastPlayerWhoHitted = Npc;
		game.NetFault ();
		Assert.Equal ("15", game.scorePlayer1.playerScore.text);
		Assert.Equal ("30", game.scorePlayer2.playerScore.text);
		Pause ();
		game.CheckBallBouncePosition (outOfCourt);
		Assert.Equal ("40", game.scorePlayer2.playerScore.text);
	}

	[Fact]
	public void ServeGoesToThePointsWinner () {
		GameController game = StartMatch ();
		PlayerController npc = GameObject.Find ("NPC").GetComponent<PlayerController> ();
		PlayerController me = GameObject.Find ("Player").GetComponent<PlayerController> ();
		BallController ball = BallController.Instance;
		npc.canHit = true;
		game.lastPlayerWhoHitted = Me;
		game.CheckBallMissedPlayer ();
		Host.Step (1.9f);
		Assert.False (ball.GetComponent<Collider> ().enabled);
		Assert.True (InputX.Enabled);
		Host.Step (0.2f);
		Assert.False (InputX.Enabled);
		Assert.False (npc.canHit);
		Assert.False (me.canHit);
		Assert.Equal (ball.playerServePosition, ball.transform.position);
		Host.Step (0.3f);
		Assert.False (InputX.Enabled);
		Host.Step (0.3f);
		Assert.True (InputX.Enabled);
		Assert.True (ball.GetComponent<Collider> ().enabled);
		Assert.True (me.canHit);

		game.lastPlayerWhoHitted = Me;
		game.NetFault ();
		Pause ();
		Assert.False (me.canHit);
		Assert.True (npc.canHit);
		Assert.Equal (ball.opponentServePosition, ball.transform.position);
	}

	[Fact]
	public void TwoWonGamesWinTheMatch () {
		GameController game = StartMatch ();
		Constants.purchases.Score = 0;
		Constants.purchases.NumberOfPowerHit_FastBall = Constants.purchases.NumberOfPowerHit_SwingBall = 0;
		int reward = Mathf.RoundToInt (100 * NPCController.speedOfMovement);
		WinGame (game, Me);
		Assert.Equal (1, GameController.win2);
		Assert.Same (game.wins [1], game.youWins.texture);
		Assert.False (game);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);
		Assert.True (Prefs.GetInt ("Score", out int saved));
		Assert.Equal (reward, saved);
		Assert.Equal (10, Constants.purchases.NumberOfPowerHit_FastBall + Constants.purchases.NumberOfPowerHit_SwingBall);

		WinGame (Registered (), Me);
		Assert.Equal ("PlayerWonScreen", Application.loadedLevelName);
		Assert.Equal (Me.playerID, GameController.playerWhoWon);
		Assert.Equal (2 * reward, Constants.purchases.Score);
	}

	[Fact]
	public void MatchSetUpNamesBothSides () {
		GameController.win1 = 1;
		GameController.win2 = 2;
		GameController.NumberOfMatchesPlayed = 3;
		OpponentSelection.name = "Spain";
		LevelUp levelUp = new GameObject ("LevelUp").AddComponent<LevelUp> ();
		levelUp.MainPlayerMaterial = new Material ();
		MultiplayerCode.PlayerProfilePhoto = new Texture2D (1, 1);
		Scenes.MatchSetUp ();
		Host.Step (0.1f);
		Assert.Equal (0, GameController.win1 + GameController.win2 + GameController.NumberOfMatchesPlayed);
		Assert.Equal ("Spain", Me.playerName);
		Assert.Equal ("Spain 2", Npc.playerName);
		Assert.Matches (@"^\d{4}(_\d{4}){4}$", Me.playerID);
		Assert.Matches (@"^\d{4}(_\d{4}){4}$", Npc.playerID);
		Assert.InRange (NPCController.speedOfMovement, 3f, 15f);
		Assert.Same (MultiplayerCode.PlayerProfilePhoto, levelUp.MainPlayerMaterial.mainTexture);
	}

	/// <summary>
	/// A matched game with the wait loader on screen, 10 s on, when the name has gone to the peer.
	/// </summary>
	static MultiplayerCode MatchMade () {
		MultiplayerCode code = Scenes.MatchSetUp ();
		Host.Step (0.1f);
		WaitingForOtherPlayer wait = new GameObject ("Wait").AddComponent<WaitingForOtherPlayer> ();
		wait.loader = new GameObject ("Loader");
		wait.loader.SetActive (false);
		code.MatchMakerSuccess ();
		Assert.NotNull (GameObject.Find ("Loader"));
		Assert.False (InputX.Enabled);
		Host.Step (9.5f);
		Assert.Empty (GameCenterMultiplayerBinding.messages);
		Host.Step (0.6f);
		Assert.Equal (("MultiplayerCode", "GetOpponentName", "Spain\n" + Me.playerID), GameCenterMultiplayerBinding.messages.Single ());
		return code;
	}

	[Fact]
	public void MultiplayerHandshakeStartsTheMatch () {
		MultiplayerCode code = MatchMade ();
		code.gameObject.SendMessage ("GetOpponentName", "Rafa\n9999_9999_9999_9999_9999");
		Assert.Equal ("Rafa", Npc.playerName);
		Assert.Single (GameCenterMultiplayerBinding.messages);
		Assert.Null (GameObject.Find ("Loader"));
		Assert.True (InputX.Enabled);
		code.gameObject.SendMessage ("Set_True_canMainPlayerHitFirst");

		byte[] photo = { 1, 2, 3 };
		MultiplayerCode.GetOpponentProfilePhoto (photo);
		Assert.Equal (photo, MultiplayerCode.OpponentProfilePhoto.imageData);
		code.PlayerAuthenticated ();
		Assert.Equal ("Spain", PlayerPrefs.GetString ("PlayerName"));

		code.SendImReady ();
		Assert.Equal ("ExecuteImReadyInRemote", GameCenterMultiplayerBinding.messages.Last ().methodName);
		Assert.Equal ("", Application.loadedLevelName);
		code.gameObject.SendMessage ("ExecuteImReadyInRemote");
		Assert.Equal ("BothAreReadyStartGame", GameCenterMultiplayerBinding.messages.Last ().methodName);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);

		GameController game = Registered ();
		game.lastPlayerWhoHitted = Me;
		game.gameObject.SendMessage ("FaultRemoteCall", "1");
		Assert.Equal ("15", game.scorePlayer1.playerScore.text);
	}

	[Fact]
	public void LargerIdSumPicksTheServerAndEqualSumsPickOneSide () {
		MultiplayerCode code = MatchMade ();
		code.gameObject.SendMessage ("GetOpponentName", "Rafa\n0000_0000_0000_0000_0000");
		string told = MultiplayerCode.hasSuperControl ? "Set_False_canMainPlayerHitFirst" : "Set_True_canMainPlayerHitFirst";
		Assert.Equal (told, GameCenterMultiplayerBinding.messages.Last ().methodName);
		Assert.Equal (MultiplayerCode.hasSuperControl, MultiplayerCode.canMainPlayerHitFirst);
		Assert.Null (GameObject.Find ("Loader"));

		// Both peers' views of two IDs with the same character sum: exactly one side decides.
		GameCenterMultiplayerBinding.messages.Clear ();
		Me.playerID = "1234_5678_1234_5678_1234";
		code.gameObject.SendMessage ("GetOpponentName", "Rafa\n4321_8765_4321_8765_4321");
		Me.playerID = "4321_8765_4321_8765_4321";
		code.gameObject.SendMessage ("GetOpponentName", "Rafa\n1234_5678_1234_5678_1234");
		Assert.Single (GameCenterMultiplayerBinding.messages);
	}

	[Fact]
	public void ChoosingACountry () {
		CountrySelection screen = Scenes.CountryScreen ();
		Host.Step (0.1f);
		Scenes.Click (screen.countryArray [2]);
		Scenes.Click (screen.countryArray [1]);
		Assert.Equal (screen.countryArray [1].transform.position, screen.border.transform.position);
		Assert.Equal ("France", screen.selectedName.text);
		Assert.Equal ("France", CountrySelection.name);
		Assert.Equal (1, CountrySelection.yourCountryNum);
		Assert.Equal (new[] { "chaping" }, CallAndroidUtil.GetInstance.requests);
	}

	[Fact]
	public void ChoosingAnOpponent () {
		PlayerPrefs.SetInt ("locked", 2);
		OpponentSelection screen = Scenes.OpponentScreen ();
		Host.Step (0.1f);
		Assert.Null (GameObject.Find ("Locked B"));
		Assert.NotNull (GameObject.Find ("Locked C"));
		Scenes.Click (screen.countryArray [2]);
		Scenes.Click (screen.countryArray [3]);
		Assert.Equal (2, OpponentSelection.opponnentNum);
		Assert.Equal ("C", OpponentSelection.name);
		Assert.Equal ("C", screen.selectedName.text);
	}

	[Fact]
	public void WinScreenButtons () {
		GameController.win1 = 1;
		new GameObject ("PlayAgain").AddComponent<PlayAgain> ();
		Host.Step (0.1f);
		Assert.Equal (0, GameController.win1);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);

		GameController.win2 = 2;
		GameController.NumberOfMatchesPlayed = 2;
		PlayerPrefs.SetInt ("locked", 1);
		Application.LoadLevel ("PlayerWonScreen");
		Host.Step (0.1f);
		Assert.Equal (0, GameController.win2 + GameController.NumberOfMatchesPlayed);
		Assert.Equal (2, PlayerPrefs.GetInt ("locked"));
		Next next = GameObject.Find ("Next").GetComponent<Next> ();
		next.gameObject.SendMessage ("OnMouseDown");
		Assert.Same (next.next_tex [1], next.next.texture);
		Assert.Same (next.click, next.GetComponent<AudioSource> ().played.Single ().clip);
		next.gameObject.SendMessage ("OnMouseUp");
		Assert.Same (next.next_tex [0], next.next.texture);
		Assert.Equal (1, OpponentSelection.opponnentNum);
		Assert.Equal ("B", OpponentSelection.name);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);

		Application.LoadLevel ("PlayerWonScreen");
		Host.Step (0.1f);
		OpponentSelection.opponnentNum = OpponentSelection.names.Length - 1;
		GameObject.Find ("Next").SendMessage ("OnMouseUp");
		Assert.Equal (0, OpponentSelection.opponnentNum);
		Assert.Equal ("A", OpponentSelection.name);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);
	}

	[Fact]
	public void SavedProgress () {
		Purchases purchases = new Purchases ();
		purchases.GetFastBalls ();
		purchases.GetSwingBalls ();
		Assert.Equal (5, purchases.NumberOfPowerHit_FastBall);
		Assert.Equal (5, purchases.NumberOfPowerHit_SwingBall);
		PlayerPrefs.SetString ("NumberOfPowerHit_FastBall", "3");
		purchases.GetFastBalls ();
		Assert.Equal (0, purchases.NumberOfPowerHit_FastBall);

		purchases.NumberOfPowerHit_FastBall = 3;
		purchases.NumberOfPowerHit_SwingBall = 4;
		purchases.AddCoins (50);
		purchases.DeductCoins (20);
		purchases.SavePowerBallData ();
		purchases.AddScore (70);
		purchases.Buy_hasAllPlayerGrounds ();
		Purchases read = new Purchases ();
		read.GetFastBalls ();
		read.GetSwingBalls ();
		Assert.Equal (3, read.NumberOfPowerHit_FastBall);
		Assert.Equal (4, read.NumberOfPowerHit_SwingBall);
		Assert.True (Prefs.GetInt ("Coins", out int coins) && coins == 30);
		Assert.True (Prefs.GetInt ("Score", out int score) && score == 70);
		Assert.True (PlayerPrefs.HasKey ("hasAllPlayerGrounds"));
		Assert.True (purchases.hasAllPlayerGrounds);
	}

	[Fact]
	public void ChosenGroundGoesOnTheCourt () {
		PlayerGroundSelection.IndexOfPlayGround = 1;
		Scenes.MainGameScene ();
		GroundTextureHandler ground = GameObject.Find ("Ground").GetComponent<GroundTextureHandler> ();
		Texture2D chosen = ground.groundTextures [1];
		Host.Step (0.1f);
		Assert.Same (chosen, ground.groundMaterial.mainTexture);
		Assert.Equal (new[] { null, chosen, null }, ground.groundTextures);
	}

	[Fact]
	public void InputGateBlocksAllButTheMousePosition () {
		Input.buttonsHeld.Add (0);
		Input.buttonsDown.Add (0);
		Input.buttonsUp.Add (0);
		Input.keysHeld.Add (KeyCode.Space);
		Input.keysDown.Add (KeyCode.Space);
		Input.keysUp.Add (KeyCode.Space);
		Input.touches = new Touch[1];
		Input.mousePosition = new Vector3 (5, 6, 0);
		foreach (bool enabled in new[] { true, false }) {
			InputX.Enabled = enabled;
			bool[] pressed = { InputX.GetMouseButton (0), InputX.GetMouseButtonDown (0), InputX.GetMouseButtonUp (0), InputX.GetKey (KeyCode.Space), InputX.GetKeyDown (KeyCode.Space), InputX.GetKeyUp (KeyCode.Space), InputX.touchCount == 1, InputX.touches != null };
			Assert.All (pressed, p => Assert.Equal (enabled, p));
			Assert.Equal (new Vector2 (5, 6), InputX.mousePosition);
		}
	}

	[Fact]
	public void ShadowFollowsTheBall () {
		Scenes.MainGameScene ();
		GameObject.Find ("Ball").transform.position = new Vector3 (1, 2, 3);
		Host.Step (0.1f);
		Assert.Equal (new Vector3 (1, 0.1f, 3), GameObject.Find ("BallShadow").transform.position);
	}

	[Fact]
	public void BillboardHidesItsParentThenFacesTheCamera () {
		new GameObject ("Camera").AddComponent<Camera> ().transform.position = new Vector3 (0, 0, -10);
		TrailRenderer trail = new GameObject ("Trail").AddComponent<TrailRenderer> ();
		GameObject parent = new GameObject ("Parent");
		parent.transform.parent = trail.transform;
		GameObject board = new GameObject ("Billboard");
		board.transform.parent = parent.transform;
		Material material = new Material ();
		board.AddComponent<MeshRenderer> ().sharedMaterial = material;
		board.AddComponent<LookAtCameraAlways> ();
		Assert.Null (GameObject.Find ("Parent"));
		Assert.Null (trail.material);
		parent.SetActive (true);
		Assert.Same (material, trail.material);
		Host.Step (0.1f);
		Assert.Equal (new Vector3 (0, 0, -1), board.transform.forward);
	}

	[Fact]
	public void QuadMeshAndTargetGizmo () {
		CreateSimpleMesh quad = new GameObject ("Quad").AddComponent<CreateSimpleMesh> ();
		quad.vertices = new[] { new Vector3 (0, 0, 0), new Vector3 (0, 1, 0), new Vector3 (1, 1, 0), new Vector3 (1, 0, 0) };
		new GameObject ("Target").AddComponent<TargetPointGizmos> ().gameObject.SendMessage ("OnDrawGizmos");
		Host.Step (0.1f);
		GameObject made = GameObject.Find ("MEsh");
		Mesh mesh = made.GetComponent<MeshFilter> ().mesh;
		Assert.Equal (quad.vertices, mesh.vertices);
		Assert.Equal (Enumerable.Repeat (Vector3.forward, 4), mesh.normals);
		Assert.Equal (new[] { 0, 1, 3, 1, 2, 3 }, mesh.triangles);
		Assert.NotNull (made.GetComponent<MeshRenderer> ());
		Assert.Equal ((new Vector3 (), 0.3f, new Color (1, 0, 0, 0.3f)), Gizmos.spheres.Single ());
	}

	[Fact]
	public void TicksAndNetworkCheck () {
		new GameObject ("Ticks").AddComponent<FrameIndependentInput> ();
		System.IO.TextWriter console = System.Console.Out;
		System.IO.StringWriter printed = new System.IO.StringWriter ();
		System.Console.SetOut (printed);
		for (int i = 0; i < 100; i++) {
			Host.Step (0.01f);
		}
		System.Console.SetOut (console);
		Assert.InRange (printed.ToString ().Split ("Real Time").Length - 1, 15, 20);

		Assert.True (StoreKitGUIManager.isConnectedToNetwork ());
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.False (StoreKitGUIManager.isConnectedToNetwork ());
	}

	[Fact]
	public void DeuceAndAdvantage () {
		ScoreBoard a = new ScoreBoard { playerScore = new TextMesh (), score = 40 };
		ScoreBoard b = new ScoreBoard { playerScore = new TextMesh (), score = 40, otherPlayer = a };
		a.otherPlayer = b;
		Assert.False (a.IncrementScore ());
		Assert.Equal ("Adv", a.playerScore.text);
		Assert.False (b.IncrementScore ());
		Assert.Equal (40, a.score);
		Assert.Equal ("40", a.playerScore.text);
		Assert.Equal (40, b.score);
		Assert.False (b.IncrementScore ());
		Assert.True (b.IncrementScore ());
		Assert.Equal ("Won", b.playerScore.text);
	}

	[Fact]
	public void TieAfterTwoGamesAndPracticePlayOn () {
		GameController game = StartMatch ();
		GameController.win1 = 1;
		GameController.NumberOfMatchesPlayed = 1;
		WinGame (game, Me);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);
		Assert.Equal (2, GameController.NumberOfMatchesPlayed);

		game = Registered ();
		game.Practice = true;
		WinGame (game, Me);
		Assert.Equal ("MainGameScene", Application.loadedLevelName);
		Assert.Equal (2, GameController.NumberOfMatchesPlayed);
	}
}
