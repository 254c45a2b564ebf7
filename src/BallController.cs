using UnityEngine;

/// <summary>
/// The ball's look; RevertToNormal puts its renderer back on the normal material.
/// </summary>
[System.Serializable]
public class BallTheme {
	public Renderer ballRenderer;
	public Material normalMaterial;

	public void RevertToNormal () {
		ballRenderer.material = normalMaterial;
	}
}

public class BallController : MonoBehaviour {

	public static BallController Instance;
	public BallTheme ballTheme;
	public Vector3 playerServePosition;
	public Vector3 opponentServePosition;

	void Awake () {
		Instance = this;
	}

	/// <summary>
	/// Puts the ball at the opponent's serve position when oppositePlayer is true, else at the player's.
	/// </summary>
	public void ResetGame (bool oppositePlayer) {
		if (oppositePlayer) {
			transform.position = opponentServePosition;
		} else {
			transform.position = playerServePosition;
		}
	}
}
