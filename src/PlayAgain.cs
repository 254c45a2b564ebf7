using UnityEngine;

/// <summary>
/// Restarts a match against the same opponent with the tallies cleared.
/// </summary>
public class PlayAgain : MonoBehaviour
{

	void Start ()
	{//initialization 
		GameController.win1 = 0;//resetting the wins for player1
		GameController.win2 = 0;//resetting the wins for player2
		GameController.NumberOfMatchesPlayed = 0;//resetting the NumberOfMatchesPlayed 
		LoadingScreen.LoadLevel ("MainGameScene");//this function restart the game by loading the gameplay level.
	}

	void Update ()
	{	

	}
}
