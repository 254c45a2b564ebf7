/*
 * Keeps the player's purchase flags, power-ball counts, coins and score in a Purchases object held
 * in a static field of Constants. Constants is a singleton component made on first use that
 * survives scene loads. Callers run Init or LoadPurchases before reading Constants.purchases. Each
 * Add, Deduct, Save or Buy method writes its values through Prefs and then calls PlayerPrefs.Save
 * so they are stored at once.
 */
using System.Xml.Serialization;
using UnityEngine;
using EncryptedPlayerPrefs;


public class Purchases
{

	public bool hasAllBalls;
	public bool hasMultiplayer;
	public bool hasAllPlayerGrounds;
	public bool hasMarkerFacility;
	public bool hasRemovedIAd;
	public bool hasFullVersion;

	public int NumberOfPowerHit_FastBall;
	public int NumberOfPowerHit_SwingBall;
	public int Coins;
	public int Score;

	public Purchases ()
	{

	}

	public void AddScore(int s)
	{
		Score += s;
		Prefs.SetInt ("Score", Score);
		PlayerPrefs.Save ();

	}

	/// <summary>
	/// Load ends with all four feature flags true, because the second block overwrites the first.
	/// It does not touch hasAllBalls or hasFullVersion.
	/// </summary>
	public void Load ()
	{

		//--for lite version
		hasMultiplayer = false;
		hasAllPlayerGrounds = false;
		hasMarkerFacility = false;
		hasRemovedIAd = false;
		//==for free coin version
		hasMultiplayer = true;
		hasAllPlayerGrounds = true;
		hasMarkerFacility = true;
		hasRemovedIAd = true;

		string ua;
	}

	public void GetFastBalls() {
		// There are three cases. If the key is missing, the count starts at 5. If the key is
		// present and Prefs.GetInt succeeds, the out argument writes the field directly. If the
		// key is present but the read fails, the count is 0.
		if (PlayerPrefs.HasKey ("NumberOfPowerHit_FastBall")) {
			if (Prefs.GetInt ("NumberOfPowerHit_FastBall", out NumberOfPowerHit_FastBall)) {

			} else {
				NumberOfPowerHit_FastBall = 0;
			}
		} else {
			NumberOfPowerHit_FastBall = 5;
		}
	}

	public void GetSwingBalls() {
		if (PlayerPrefs.HasKey ("NumberOfPowerHit_SwingBall")) {
			if (Prefs.GetInt ("NumberOfPowerHit_SwingBall", out NumberOfPowerHit_SwingBall)) {

			} else {
				NumberOfPowerHit_SwingBall = 0;
			}
		} else {
			NumberOfPowerHit_SwingBall = 5;
		}
	}
		

	public void DeductCoins(int _coins) {
		Coins -= _coins;
		SaveCoins ();
	}

	public void AddCoins(int _coins) {
		Coins += _coins;
		SaveCoins ();
	}

	/// <summary>
	/// AddCoins and DeductCoins both store the new total straight away through this method.
	/// </summary>
	public void SaveCoins() {
		Prefs.SetInt ("Coins", Coins);
		PlayerPrefs.Save ();
	}

	public void SavePowerBallData() {
		Prefs.SetInt ("NumberOfPowerHit_FastBall", NumberOfPowerHit_FastBall);
		Prefs.SetInt ("NumberOfPowerHit_SwingBall", NumberOfPowerHit_SwingBall);
		SaveCoins ();
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Each Buy method stores the flag's own name as the value under a key of the same name.
	/// </summary>
	public void Buy_hasMultiplayer() {
		hasMultiplayer = true;
		Prefs.SetString ("hasMultiplayer", "hasMultiplayer");
		PlayerPrefs.Save ();
	}

	public void Buy_hasAllPlayerGrounds() {
		hasAllPlayerGrounds = true;
		Prefs.SetString ("hasAllPlayerGrounds", "hasAllPlayerGrounds");
		PlayerPrefs.Save ();
	}

	public void Buy_hasMarkerFacility() {
		hasMarkerFacility = true;
		Prefs.SetString ("hasMarkerFacility", "hasMarkerFacility");
		PlayerPrefs.Save ();
	}

	public void Buy_hasRemovedIAd() {
		hasRemovedIAd = true;
		Prefs.SetString ("hasRemovedIAd", "hasRemovedIAd");
		PlayerPrefs.Save ();
	}
}



public class Constants : MonoBehaviour {
	[HideInInspector]
	public static bool isSoundOn = true;
	private static Constants instance;
	public static Purchases purchases;

	public static Constants Instance
	{
		get
		{
			// Unity's bool conversion treats a destroyed component as missing, so a destroyed
			// instance is also replaced here.
			if (!instance)
			{
				GameObject go=new GameObject ("Constants");

				// Since none was found we create a new object, that's when the Awake function will
				// be called and we assign a reference to the Manager in the instance variable.
					instance = go.AddComponent<Constants> ();
					// This keeps the new object alive across scene loads, so purchases and
					// isSoundOn stay shared between scenes.
					DontDestroyOnLoad (go);

			}


			return instance;
		}
	}


	public void Init() {
		if (purchases == null) {
			purchases = new Purchases ();
		}
	}

	void Update() {
	}

	/// <summary>
	/// This creates Purchases only if Init has not already done so, then applies Load.
	/// </summary>
	public void LoadPurchases() {
		if (purchases == null) {
			purchases = new Purchases ();
		}
		purchases.Load ();
	}

	public void BuyFullVersion() {
	}
}
