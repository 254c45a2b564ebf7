using System;
using UnityEngine;

/// <summary>
/// Holds player identities and the multiplayer handshake; in single play it makes the computer
/// opponent.
/// </summary>
public class MultiplayerCode : MonoBehaviour {
	[HideInInspector]
	public static MultiplayerCode Instance;

	[HideInInspector]
	public static bool isMultiplayer;
	[HideInInspector]
	public static string opponentPlayerGameCenterIdentifier;
	[HideInInspector]
	public static PlayerID currentPlayerID;
	[HideInInspector]
	public static PlayerID opponentPlayerID;

	[HideInInspector]
	public static bool hasSuperControl;
	[HideInInspector]
	public static bool canMainPlayerHitFirst=true;

	[HideInInspector]
	public static string plrName;
	[HideInInspector]
	public static int SizeOfImage=200;
	[HideInInspector]
	public static Texture2D OpponentProfilePhoto,PlayerProfilePhoto;
	[HideInInspector]
	public static bool hasLoadedPhoto;

	public TextAsset playerNameData;
	private string[] playerNames;

	public Texture2D BotProfileImg;

	public bool matchDone;
	public Texture2D sendThisImage;

	public bool isOpponentReady;
	public bool isSelfReady;

	private int RandomNumber() {
		return UnityEngine.Random.Range (1000, 9999);
	}

	string GenerateRandomID ()
	{
		// Five four-digit groups joined by underscores, for example 1234_5678_9012_3456_7890.
		return RandomNumber () + "_" + RandomNumber () + "_" + RandomNumber () + "_" + RandomNumber () + "_" + RandomNumber ();
	}

	void LoadPlayerName() {
		// Split on newline only, so a file with \r\n line ends keeps a trailing \r on each name.
		playerNames = playerNameData.text.Split ('\n');
	}

	string GetRandomPlayerName() {
		return playerNames [UnityEngine.Random.Range (0, playerNames.Length)];
	}

	/// <summary>
	/// Adds " 2" when both sides chose the same name, because player lookups compare by name.
	/// </summary>
	public void AllocateNewNPCName() {
		if (CountrySelection.name == OpponentSelection.name) {
			OpponentSelection.name += " 2";
		}
		opponentPlayerID.playerName = OpponentSelection.name;
		print (opponentPlayerID.playerName);
	}
	void Start ()
	{
		GameController.NumberOfMatchesPlayed = 0;//the numbers of matches played is zero
		GameController.win1 = 0;//the wins of player 1 is zero
		GameController.win2 = 0;//the wins of player 2 is zero

		LoadPlayerName ();//loading the player name in a list of player

		Constants.Instance.Init ();
		Constants.Instance.LoadPurchases ();
		//For multiplayer mode

		isMultiplayer = false; //this is the flag to turn on multiplayer

		matchDone = false; //this check if the match is placed

		isOpponentReady = false;//used to check if the opponent is ready to play or not 
		isSelfReady = false;//used to check if the current player is ready to play or not 

		// Frees the texture left from a previous match before a new one may be loaded.
		if (OpponentProfilePhoto) { //destroysing the opponent profile photo
			Destroy (OpponentProfilePhoto);
		}

		if (PlayerProfilePhoto) { //applying the player's profile photo
			LevelUp.Instance.MainPlayerMaterial.mainTexture = PlayerProfilePhoto;
		}

		hasLoadedPhoto = false;
	
		// The computer's speed is random each match and also scales the score reward later.
		NPCController.speedOfMovement = UnityEngine.Random.Range (3f, 15f);

		currentPlayerID = new PlayerID ();
		plrName = CountrySelection.name; 
		currentPlayerID.playerName = plrName; //getting the player's name from the country selection
		currentPlayerID.playerID = GenerateRandomID ();
		print ("Nameeeeeee " + plrName);

		opponentPlayerID = new PlayerID ();

		AllocateNewNPCName (); //allocates a new name 

		opponentPlayerID.playerID = GenerateRandomID ();////a random id is generated for every player

		// Instance is set last, so other scripts see null until setup is complete.
		Instance = this;
	}

	public void PlayerAuthenticated() {
		PlayerPrefs.SetString ("PlayerName", currentPlayerID.playerName); 
		PlayerPrefs.Save ();
		print ("My Data " + currentPlayerID.ToStringFormat ());

		if (!PlayerProfilePhoto) {
		}

		LoadScores ();
	}

	public void LoadScores() {
	}

	public void ScoresLoaded() {

	}		

	//EVENTS

	public void inviteRequestReceived () //possible invite to ask a chellenge from a friend
	{
		Debug.Log( "inviteRequestWasReceived. " );
	}

	public void ShowMatchMaker ()
	{
	}

	public void SendMyProfilePhoto() {
	}

	public static void GetOpponentProfilePhoto (byte[] imageData) //retreiving the profile picture of the opponent
	{
		print ("received : " + imageData.Length);

		OpponentProfilePhoto = new Texture2D (SizeOfImage, SizeOfImage);
		// The 200x200 size is only a start; LoadImage resizes to the decoded image.
		OpponentProfilePhoto.LoadImage (imageData);

		imageData = null;
		System.GC.Collect ();
	}

	public void Set_False_canMainPlayerHitFirst() {
		canMainPlayerHitFirst = false;
		hasSuperControl = false;
	}

	public void Set_True_canMainPlayerHitFirst() {
		canMainPlayerHitFirst = true;
		hasSuperControl = true;
	}

	/// <summary>
	/// Blocks input, then sends our name after 10 seconds to give the other side time to get ready.
	/// </summary>
	public void MatchMakerSuccess() { //this fuction is executed when the its time to serve the ball and bein the game
		isOpponentReady = false;
		isSelfReady = false;
		matchDone = true;
		isMultiplayer = true;

		InputX.Enabled = false;

		WaitingForOtherPlayer.Instance.ShowWaitLoader ();
		Invoke ("DataSend", 10);
	}

	private void AllocateControls() {
		// Only the side with the larger character sum decides who serves; with equal sums the side
		// whose ID sorts later decides.
		if (PlayerIdToInt (currentPlayerID.playerID) > PlayerIdToInt (opponentPlayerGameCenterIdentifier) || (PlayerIdToInt (currentPlayerID.playerID) == PlayerIdToInt (opponentPlayerGameCenterIdentifier) && string.CompareOrdinal (currentPlayerID.playerID, opponentPlayerGameCenterIdentifier) > 0)) { //Player's Id to number should be greater than opponents player id to be set forward
			// Even or odd picks who serves, and the other peer is told the opposite.
			int i = UnityEngine.Random.Range (0, 1000);

			if (i % 2 == 0) {
				canMainPlayerHitFirst = true;
				hasSuperControl = true;
				GameCenterMultiplayerBinding.sendMessageToAllPeers (gameObject.name, "Set_False_canMainPlayerHitFirst", null, true);

			} else {
				hasSuperControl = false;
				canMainPlayerHitFirst = false;
				GameCenterMultiplayerBinding.sendMessageToAllPeers (gameObject.name, "Set_True_canMainPlayerHitFirst", null, true);
			}

		}
		WaitingForOtherPlayer.Instance.HideWaitLoader ();
		InputX.Enabled = true;
	}


	private void DataSend() {
		SendMyName ();
		Invoke ("SendMyProfilePhoto", 1);
	}

	private void SendMyName ()
	{ //send   player's name to other player
		GameCenterMultiplayerBinding.sendMessageToAllPeers (gameObject.name, "GetOpponentName", currentPlayerID.playerName + "\n" + currentPlayerID.playerID, true);
	}


	/// <summary>
	/// Checks again every second until the match is marked done.
	/// </summary>
	private void OpponentAllocation() {
		if (!matchDone) {
			Invoke ("OpponentAllocation", 1);
			return;
		} 

		AllocateControls ();
	}

	private void GetOpponentName (string data)
	{ //retrieve the opponents name 
		// Expects "name\nid" as sent by SendMyName; a name containing a newline would shift the
		// fields.
		string[] arr = data.Split ('\n');
		opponentPlayerID.playerName = arr [0];
		opponentPlayerGameCenterIdentifier = opponentPlayerID.playerID = arr [1];
		print ("New Update :: " + opponentPlayerID.playerName + "," + opponentPlayerGameCenterIdentifier);
		if (!matchDone) {
			Invoke ("OpponentAllocation", 1);
		} else {
			AllocateControls ();
		}
	}

	public void SendImReady ()
	{ //play the ready button after pressing it
		isSelfReady = true;
		GameCenterMultiplayerBinding.sendMessageToAllPeers (gameObject.name, "ExecuteImReadyInRemote", null, true);
	}

	void ExecuteImReadyInRemote ()
	{ //should be executed by getting the remote command
		isOpponentReady = true;
		if (hasSuperControl && isSelfReady) {
			GameCenterMultiplayerBinding.sendMessageToAllPeers (gameObject.name, "BothAreReadyStartGame", null, true);
			BothAreReadyStartGame ();
		}
	}

	/// <summary>
	/// Adds up character codes, so different IDs can give the same value.
	/// </summary>
	int PlayerIdToInt(string ID) {
		char[] arr = ID.ToCharArray ();
		int x = 0;
		for (int i = 0; i < arr.Length; i++) {
			x += arr [i];
		}
		return x;
	}

	void BothAreReadyStartGame() {
		LoadingScreen.LoadLevel("MainGameScene");
	}
}
