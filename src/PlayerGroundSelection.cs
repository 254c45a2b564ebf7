using UnityEngine;

public class PlayerGroundSelection : MonoBehaviour {

	/// <summary>
	/// The chosen court ground, read by GroundTextureHandler.
	/// </summary>
	public static int IndexOfPlayGround;
}
