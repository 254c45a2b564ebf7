/*
 * On Start, puts the chosen ground texture on the shared material and unloads every other texture
 * in the array.
 */
using UnityEngine;

public class GroundTextureHandler : MonoBehaviour {

	public Texture2D[] groundTextures;
	public Material groundMaterial;

	public void SetGround(int index) {
		for (int i=0; i<groundTextures.Length; i++) {
			if (index == i) {
				groundMaterial.mainTexture = groundTextures [index];
			} else {
				// For example, with index 1 and three textures, entries 0 and 2 are unloaded and
				// set to null. An index outside the array unloads every texture and leaves the
				// material as it was.
				Resources.UnloadAsset (groundTextures [i]);
				groundTextures [i] = null;
			}
		}
		Resources.UnloadUnusedAssets ();
	}

	// Use this for initialization
	void Start () {
		SetGround (PlayerGroundSelection.IndexOfPlayGround);
	}
	

}
