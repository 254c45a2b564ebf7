using UnityEngine;

/// <summary>
/// The static Instance is only set in Start, so reading it earlier gives null.
/// </summary>
public class FallingCurve : MonoBehaviour {

	public static FallingCurve Instance;

	public AnimationCurve Curve;

	// Use this for initialization
	void Start () {
		Instance = this;
	}
	

}
