using UnityEngine;

//Name: CountrySelection
//Description:CountrySelection is the name of the country selection screen which allows the users to select
//a flag from a group of GUI box elements
public class CountrySelection : MonoBehaviour
{


	/// <summary>
	/// countryArray and names are read by the same index, so names must be at least as long.
	/// </summary>
	public GUITexture[] countryArray; //getting the list of GUI textures and creating a list
	public string[] names; //creating a list of strings and creating the names of the countries
	public GUIText selectedName; //getting the reference to the gui text
	public GUITexture border; //getting the GUI texture reference
	public GUITexture next; //getting the GUI texture reference
	public GUITexture back;
	public GameObject opponent; //getting the gameobject reference which is going to be the opponentSelection gameobject
	/// <summary>
	/// Static so the next scene can read the chosen country after this object is gone.
	/// </summary>
	public static string name; //getting the reference of the name as a static 
	bool hasCalledAndroid;
	//Type: Initialize Function
	//Name: Start
	void Start ()
	{
		//declaring the name as is static and assigning the value of the first flag
		name = names [0];
		// Resets the static choice so a value left from an earlier visit is not reused.
		yourCountryNum = 0; //setting the value of country to zero

	}


	//Type: Update Function
	//Name: Update
	void Update ()
	{
		for (int i = 0; i < countryArray.Length; i++) { //declaring a variable of i which is the iterator to check the length of the array
			// Checked every frame the button is held, so dragging across flags changes the choice.
			if (Input.GetMouseButton (0) && countryArray [i].HitTest (Input.mousePosition)) {
				//checking if the mouse is activated to create a hit to a GUI Texture element
				border.transform.position = countryArray [i].transform.position; //setting the position of the country of the 
				//GUI box element to the border position
				selectedName.text = names [i]; //getting the GUI texture name and displaying i
				yourCountryNum = i;
				name = names [i]; //passing i to the name and getting the name of the respective countries to the index, i

				// hasCalledAndroid makes this call happen only on the first selection for this object.
				if (!hasCalledAndroid) { 
					CallAndroidUtil.GetInstance.CallAndroid ("chaping");
					Debug.Log ("选关");
					hasCalledAndroid = true;
				}
			}
		}
	}
	/// <summary>
	/// Read by GameController to pick the player's flag texture.
	/// </summary>
	public static int yourCountryNum = 0; //declaring your chosen country from a static class
}

//Name: OpponentSelection
//Description: Game text using GUI texture for opponnent selection
public class OpponentSelection : MonoBehaviour
{


	public GUITexture[] countryArray;
	/// <summary>
	/// Ten opponent names; Next reads the entry after the current one, and the first after the last.
	/// </summary>
	public static string[] names = new string[] { "A", "B", "C", "D", "E", "F", "G", "H", "I", "J" };  //maximum of 10 opponnents
	public GUIText selectedName;
	public GUITexture[] locked;
	public GUITexture border;
	public GUITexture next; //declaring a GUI texture
	public GUITexture back;
	public GameObject selectYourCountry;
	public static int opponnentNum = 0; //declaring a opponnet number as 0 which is static.
	public GameObject loadingTemp;
	public static string name;

	//Name:Start
	//Description: Start runs once when the component is activated. Here we perform the opponnent selection
	void Start ()
	{

		//declaring the values of names at 0
		name = names [0];
		opponnentNum = 0;// this shows the current opponnent number
		for (int i = 0; i < countryArray.Length; i++) { //for loop used to span the countries
			// The "locked" key counts unlocked opponents; absent it reads 0, so no lock images are
			// hidden.
			if (i < PlayerPrefs.GetInt ("locked")) {
				locked [i].gameObject.SetActive (false);
			}
		}
	}

	// Update is called once per frame
	//Type: Update 

	void Update ()
	{

		for (int i = 0; i < countryArray.Length; i++) {//now with i declared we check the for the action of the mouse over the hit of the element

			// Uses <= so the opponent right after the last unlocked one can also be picked.
			if (Input.GetMouseButton (0) && countryArray [i].HitTest (Input.mousePosition) && i <= PlayerPrefs.GetInt ("locked")) {
				//declare the position of the country as a border
				border.transform.position = countryArray [i].transform.position;  //fetch i from the array and set as a border
				selectedName.text = names [i]; //get name of i
				name = names [i]; //set name as a static
				opponnentNum = i; //set opponnet number as i 
			}
		}
	}
}//end of OpponentSelection


/// <summary>
/// Editor-only marker for target points; it draws a translucent red sphere of radius 0.3.
/// </summary>
public class TargetPointGizmos : MonoBehaviour
{
	//Here we declare a function void drawGizmos that allows th editor to create a sphere on the collider box on the strike point on the opponent side
	void OnDrawGizmos ()
	{
		//assigning new color and values for in inspector of gizmo
		Gizmos.color = new Color (1, 0, 0, 0.3f);
		Gizmos.DrawSphere (transform.position, 0.3f);
	}
}
