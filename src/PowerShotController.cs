using UnityEngine;

public class PowerShotController : MonoBehaviour {

	public static PowerShotController Instance;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Reloads the power-shot counts from what is saved.
	/// </summary>
	public void ResetMe () {
		Constants.purchases.GetFastBalls ();
		Constants.purchases.GetSwingBalls ();
	}
}
