using UnityEngine;

/// <summary>
/// Shows a loader while the multiplayer handshake runs.
/// </summary>
public class WaitingForOtherPlayer : MonoBehaviour {

	public static WaitingForOtherPlayer Instance;
	public GameObject loader;

	void Awake () {
		Instance = this;
	}

	public void ShowWaitLoader () {
		loader.SetActive (true);
	}

	public void HideWaitLoader () {
		loader.SetActive (false);
	}
}
