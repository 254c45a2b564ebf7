using UnityEngine;
using UnityEngine.UI;
using System.Linq;

/// <summary>
/// Tennis-style points: 0, 15, 30, 40, then 50 means advantage and 60 means the game is won.
/// </summary>
[System.Serializable]
public class ScoreBoard {
	public TextMesh playerName;
	public TextMesh playerScore;
	public TextMesh playerTotalWins;

	public int score;

	public ScoreBoard otherPlayer;

	public void Reset() {
		score = 0;
		playerScore.text = "0";
	}

	/// <summary>
	/// Static, so it is shared by both boards; GameController clears it on Start.
	/// </summary>
	public static bool matchFinished = false;

	/// <summary>
	/// Returns true only when this point wins the game.
	/// </summary>
	public bool IncrementScore() {
		if (score == 0) {
			score = 15;
			playerScore.text = score.ToString ();
		} else if (score == 15) {
			score = 30;
			playerScore.text = score.ToString ();
		} else if (score == 30) {
			score = 40;
			playerScore.text = score.ToString ();
		} else {
			if (score == 50) { //if this player is advant
				score = 60;
				playerScore.text = "Won";
				matchFinished = true;
				return true;
			} else {
				if (otherPlayer.score == 40) {
					score = 50;
					playerScore.text = "Adv";
				} else if (otherPlayer.score > 40) {
					otherPlayer.score = 40;
					otherPlayer.playerScore.text = otherPlayer.score.ToString();
				} else {
					score = 60;
					playerScore.text = "Won";
					matchFinished = true;
					return true;
				}
			}
		}
		// Any point scored clears the opponent's advantage.
		otherPlayer.LostAdvIfExist ();
		return false;
	}

	public void SetWin(int win) {
		
		playerTotalWins.text = win+"";
	}


	public void LostAdvIfExist() {
		if (score == 50) {
			score = 40;
			playerScore.text = score.ToString ();
		}
	}
}


public class GameController : MonoBehaviour
{
	public static int NumberOfMatchesPlayed;//number of matches played is this counter measure
	public static GameController Instance; 
	public PlayerID lastPlayerWhoHitted ;//instance of the player who hitted ball lastly
	public Texture2D[] countries; 
	public GUITexture playerFlag; //gui image element
	public GUITexture OppFlag; //gui image element
	public GUITexture youWins;//gui image for the gameplay to indicate your wins
	public GUITexture oppWins;//gui image for the gameplay to indicate opponnent wins
	public Texture2D[] wins;
	public PlayerID player1;
	public PlayerID player2; 
	public ScoreBoard scorePlayer1; //the score board of player 1
	public ScoreBoard scorePlayer2; //the score board of player 2
	public static bool GameScorePause; //bool variable to hold the game pause

	public bool Practice; //bool variable for practice mode


	public Bounds GroundBoundingBox; //creating a bound 
	private bool isFaultRegistered; //registering a fault

	public PlayerID playerWonForDebuging;//creating an instance of player and instantiate it to be won
	public static string playerWhoWon; //a static string to declare the winner
	public static int win1; //static int 
	public static int win2;//static int

	PlayerController[] plrCntrls;

	/// <summary>
	/// Decides whose board to advance by comparing names, which is why duplicate names get " 2"
	/// added.
	/// </summary>
	void SetIncrement (PlayerID p)
	{//code to increment the scores by 15
		if (p.playerName == player1.playerName) //if both the players are same then increment!
		{
			if (scorePlayer1.IncrementScore ()) { //checking if the score of player 1 have been detected if so then
				win1++;//increment the value of win1,win2 and exchange the window to higher score
				// Player 1's wins are shown on the oppWins texture; wins must have an entry for
				// each tally value.
				oppWins.texture = wins [win1];
			}
		} else {  

			if (scorePlayer2.IncrementScore ()) {//checking if the score of player 2 have been detected if so then
				win2++; //increment the value of win1,win2 and exchange the window to higher score
				youWins.texture = wins [win2];
			}
		}
		scorePlayer1.SetWin (win1);//change the windows value of player1 to win1
		scorePlayer2.SetWin (win2);//change the windows value of player2 to win2
	}

	PlayerID GetOtherPlayer (PlayerID plr)
	{ //this is a common code to retrieve and check if the input player name is same the player identifier based on the name
		if (plr.playerName == player1.playerName) {
			return player2;
		} else {
			return player1;
		}
	}

	private void RegisterPlayers ()
	{ //initializing and registering players
		// Assumes exactly two PlayerControllers; the order FindObjectsOfType returns decides which
		// one is player 1.
		plrCntrls = FindObjectsOfType (typeof(PlayerController)) as PlayerController[];

		player1 = plrCntrls [0].currentPlayerId; //instance of player 1
		player2 = plrCntrls [1].currentPlayerId;//instance for player 2

		scorePlayer1.otherPlayer = scorePlayer2;
		scorePlayer2.otherPlayer = scorePlayer1;

		print (plrCntrls [0].gameObject.name + " player1 : " + player1);
		print (plrCntrls [1].gameObject.name + " player2 : " + player2);

		scorePlayer1.playerName.text = player1.playerName;//updating the player names
		scorePlayer2.playerName.text = player2.playerName;//updating the player names
		scorePlayer1.score = 0;//initialising with value zero in the beginning
		scorePlayer2.score = 0;//initialising with value zero in the beginning
		scorePlayer1.Reset ();//resetting the score of player 1 to zero
		scorePlayer2.Reset ();//resetting the score of player 2 to zero
	}

	//Initializing Gamecontroller functionalities
	void Start ()							
	{
		Instance = this; 
		oppWins.texture = wins [win1];
		youWins.texture = wins [win2];

		playerFlag.texture = countries [CountrySelection.yourCountryNum];
		OppFlag.texture = countries [OpponentSelection.opponnentNum];
		print ("your=" + CountrySelection.yourCountryNum + "  opp=" + OpponentSelection.opponnentNum);
		// Takes the court bounds once and removes the collider so the ball does not hit it.
		BoxCollider b = GameObject.Find ("GroundBoundingBox").GetComponent<BoxCollider> ();
		GroundBoundingBox = b.bounds;
		DestroyImmediate (b);
		// Waits a second so both player controllers can set up their IDs before they are read.
		Invoke ("RegisterPlayers", 1f);
		ScoreBoard.matchFinished = false;
		Time.timeScale = 1f;
	}

	public void CheckBallBouncePosition (Vector3 position)
	{
		if (!GroundBoundingBox.Contains (position)) {//ball is out of bounds. Add bouncing points
			Fault (true);
		}
	}

	public void CheckBallMissedPlayer ()//player missed the ball
	{ 
		Fault (false);
	}

	public void NetFault() { //checks if the ball has hit the net
		Fault (true);
	}

	private void FaultRemoteCall(string isTrue) { //this removes the points from the player who lags
		print("Called FaultRemoteCall ");
		// "0" means false and any other number means true; text that is not a number throws.
		Fault(int.Parse(isTrue) != 0);
	}
	private string boolToString(bool _value) { //converts bool to string variable
		return _value ? "1" : "0";
	}
	/// <summary>
	/// Multiplayer version of Fault where the winner is given by ID instead of by the last hitter.
	/// </summary>
	private void Fault_MM(string idWhoWon) {
		if (!isFaultRegistered) {
			isFaultRegistered = true;
			if (MultiplayerCode.currentPlayerID.playerID == idWhoWon) {
				playerWonForDebuging = MultiplayerCode.currentPlayerID;
			} else {
				playerWonForDebuging = MultiplayerCode.opponentPlayerID;
			}
			SetIncrement (playerWonForDebuging);

			GameScorePause = true;
			BallController.Instance.GetComponent<Collider> ().enabled = false;
			Invoke ("ResumeGameFromScorePause", 2);
		}
	}

	/// <summary>
	/// oppositeWon true gives the point to the side opposite the last hitter, for example on a
	/// bounce out or a net hit.
	/// </summary>
	private void Fault (bool oppositeWon)
	{  
		// isFaultRegistered lets only the first fault count until EnableInput clears it.
		if (!isFaultRegistered) {
			isFaultRegistered = true;
			playerWonForDebuging = lastPlayerWhoHitted;
			if (oppositeWon) {
				playerWonForDebuging = GetOtherPlayer (lastPlayerWhoHitted);
			}
			SetIncrement (playerWonForDebuging);

			GameScorePause = true;
			// Turning off the ball collider stops more bounces scoring during the 2 second pause.
			BallController.Instance.GetComponent<Collider> ().enabled = false;
			Invoke ("ResumeGameFromScorePause", 2f);
		}
	}



	bool GetIfOppositePlayer ()
	{ 
		if (playerWonForDebuging.playerID == MultiplayerCode.currentPlayerID.playerID) { //if the match is over, make sure the player(other player) is back to normal position
			return false;
		} else {
			return true;
		}
	}

	bool RoundCheck ()
	{
		if (Practice) {//if mode is practice do not check rounds
			return false;
		}
		NumberOfMatchesPlayed++;//if its not PRACTICE, increase the matches played by 1
		// After 2 games a tie of 1 to 1 keeps going, and the next decided game ends the match.
		if (NumberOfMatchesPlayed >= 2)//default rounds counter = 2. When game ends with a lead in number of sets, end the game and show winner
		{
			if (win1 != win2) {				
				playerWhoWon = playerWonForDebuging.playerID; //declaring the id of player who won the match
				LoadingScreen.LoadLevel ("PlayerWonScreen"); //load the winner screen if the match is over
				return true; //match is over
			}
		}
		return false;
	}

	private void ResumeGameFromScorePause ()
	{//code to resume the game
		BallController.Instance.ballTheme.RevertToNormal ();
		GameScorePause = false; 
		if (ScoreBoard.matchFinished) {
			PowerShotController.Instance.ResetMe ();
			if (playerWonForDebuging.playerID == MultiplayerCode.currentPlayerID.playerID) {
				// The reward scales with the computer's speed, for example speed 7.5 gives 750
				// points.
				Constants.purchases.AddScore (Mathf.RoundToInt(100*NPCController.speedOfMovement));
			}
			if (RoundCheck ()) { 
				return; 
			}
			// Reloading the scene starts the next game; the static tallies carry over.
			LoadingScreen.LoadLevel (Application.loadedLevelName); //restarting the level 
		} else {
			FullReset ();

			InputX.Enabled = false;
			Time.timeScale = 1;
			// The 0.4 s delay keeps a held touch from hitting the ball right after the reset.
			Invoke ("EnableInput", .4f);
		}

	}

	void EnableInput ()
	{ //enabling the control to IO mode

		InputX.Enabled = true; 
		isFaultRegistered = false;
		BallController.Instance.GetComponent<Collider> ().enabled = true;

	}

	private void FullReset() { //this function also reset the full game, it  effects the powerball one full game case
		Time.timeScale = 1;
		// The winner of the point gets to hit first after the reset.
		if (playerWonForDebuging.playerID == player1.playerID) {
			plrCntrls [0].SetCanHitTrueDelay ();
			plrCntrls [1].canHit = false;
		} else {
			plrCntrls [0].canHit = false;
			plrCntrls [1].SetCanHitTrueDelay ();
		}
		BallController.Instance.ResetGame (GetIfOppositePlayer ());
	}
}
