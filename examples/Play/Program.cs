using System;
using UnityEngine;

// Does the engine's part: registers the scene loader, makes the screens and steps frames while it
// plays through the game as a player would.
Host.sceneLoader = Scenes.Load;

CountrySelection countries = Scenes.CountryScreen ();
Host.Step (0.1f);
Scenes.Click (countries.countryArray [2]);
Console.WriteLine ("== Country: " + CountrySelection.name + ", yourCountryNum " + CountrySelection.yourCountryNum + ", ad requests: " + string.Join (", ", CallAndroidUtil.GetInstance.requests));
countries.gameObject.SetActive (false);

OpponentSelection opponents = Scenes.OpponentScreen ();
Host.Step (0.1f);
Scenes.Click (opponents.countryArray [0]);
Console.WriteLine ("== Opponent: " + OpponentSelection.name + ", opponnentNum " + OpponentSelection.opponnentNum);

// The play button: the match's set-up object, then the match.
Scenes.MatchSetUp ();
Host.Step (0.1f);
PlayerID player = MultiplayerCode.currentPlayerID, npc = MultiplayerCode.opponentPlayerID;
Console.WriteLine ("== Match: " + player.playerName + " (" + player.playerID + ") against " + npc.playerName + " (" + npc.playerID + "), NPC speed " + NPCController.speedOfMovement);
LoadingScreen.LoadLevel ("MainGameScene");

// Each game: a frame for the Starts, a second until the players are registered, then points.
int point = 0;
while (Application.loadedLevelName == "MainGameScene") {
	Host.Step (0.1f);
	Host.Step (1f);
	GameController game = GameController.Instance;
	while (game) {
		string how;
		switch (point++ % 4) {
		case 0:
			game.lastPlayerWhoHitted = player;
			game.CheckBallMissedPlayer ();
			how = player.playerName + " hits, " + npc.playerName + " misses";
			break;
		case 1:
			game.lastPlayerWhoHitted = npc;
			game.NetFault ();
			how = npc.playerName + " hits the net";
			break;
		case 2:
			game.lastPlayerWhoHitted = player;
			game.CheckBallBouncePosition (new Vector3 (0, 0, 30));
			how = player.playerName + " hits out";
			break;
		default:
			game.lastPlayerWhoHitted = npc;
			game.CheckBallBouncePosition (new Vector3 (8, 0, 0));
			how = npc.playerName + " hits out";
			break;
		}
		Console.WriteLine ("== " + how + ": " + game.scorePlayer1.playerName.text + " " + game.scorePlayer1.playerScore.text + " (games " + game.scorePlayer1.playerTotalWins.text + "), " + game.scorePlayer2.playerName.text + " " + game.scorePlayer2.playerScore.text + " (games " + game.scorePlayer2.playerTotalWins.text + ")");
		for (int i = 0; i < 6; i++) {
			Host.Step (0.5f);
		}
	}
}

Console.WriteLine ("== Scene: " + Application.loadedLevelName + ", won by " + GameController.playerWhoWon + ", score " + Constants.purchases.Score);
Host.Step (0.1f);
GameObject button = GameObject.Find ("Next");
button.SendMessage ("OnMouseDown");
button.SendMessage ("OnMouseUp");
Console.WriteLine ("== Next: unlocked " + PlayerPrefs.GetInt ("locked") + ", next opponent " + OpponentSelection.name + " (" + OpponentSelection.opponnentNum + "), scene " + Application.loadedLevelName);
