using UnityEngine;

/// <summary>
/// MainPlayerMaterial shows the player's profile photo.
/// </summary>
public class LevelUp : MonoBehaviour {

	public static LevelUp Instance;
	public Material MainPlayerMaterial;

	void Awake () {
		Instance = this;
	}
}
