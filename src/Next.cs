using UnityEngine;

/// <summary>
/// Win screen button that moves on to the next opponent.
/// </summary>
public class Next : MonoBehaviour
{

	public GUITexture next;
	//this is the GUI image for the next option
	public Texture2D[] next_tex;
	//this is the texture for the next option

	public AudioClip click;//this is the audio file for the button click sound
	AudioSource audioSource;
	void Start ()
	{//this is used for initialization
		// Clears the match tallies so the next opponent starts from zero.
		GameController.win1 = 0;//the wins of player 1 is zero
		GameController.win2 = 0;//the wins of player 2 is zero
		GameController.NumberOfMatchesPlayed = 0;//the numbers of matches played is zero
		// Runs each time this screen starts, so one more opponent is unlocked per win; a missing
		// key counts as 0.
		PlayerPrefs.SetInt ("locked", PlayerPrefs.GetInt ("locked") + 1); //this helps to unlock the new coulntrie's flag images
		audioSource = GetComponent<AudioSource> ();
	}

	void Update ()
	{
//this is responsible for performing functionalities in every frame 
	}

	void OnMouseUp ()
	{//this is function is responsible for performing the functionalities on mouse button click up action
		next.texture = next_tex [0];//this is the texture of the next button
		// Reads the name before the index is raised; after the last opponent it goes back to the first.
		OpponentSelection.name = OpponentSelection.names [(OpponentSelection.opponnentNum + 1) % OpponentSelection.names.Length];
		OpponentSelection.opponnentNum = (OpponentSelection.opponnentNum + 1) % OpponentSelection.names.Length;	//this moves on to the next opponent
		LoadingScreen.LoadLevel ("MainGameScene");//this loaded the game play section 
	}

	void OnMouseDown ()
	{	//this is function is responsible for performing the functionalities on mouse button click down action
		audioSource.PlayOneShot (click, 0.7f);//this function plays the buttom click clip when the player click on next button
		next.texture = next_tex [1];	//this is GUI image for the next button appears when a mouse button is clicked
	}
}
