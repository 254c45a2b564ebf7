using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public static void LoadLevel (string levelName) {
		Application.LoadLevel (levelName);
	}
}
