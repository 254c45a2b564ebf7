using UnityEngine;

/// <summary>
/// Keeps the shadow under the ball by copying its position with height pinned just above the
/// ground.
/// </summary>
public class FakeBallShadow : MonoBehaviour {

	public Transform shadow;

	Transform myTransform;
	// Use this for initialization
	void Start () {
		myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 pos = myTransform.position;
		pos.y = 0.1f;
		shadow.position = pos;
	}
}
