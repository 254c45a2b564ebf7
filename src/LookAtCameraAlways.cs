/*
 * Turns this object to face the main camera every frame, and copies its renderer's material onto
 * the TrailRenderer two levels up whenever it is enabled. It needs Camera.main and a grandparent
 * that has a TrailRenderer.
 */
using UnityEngine;

[AddComponentMenu("BRIRITOR brivirix/Add Always Look At Camera")]
public class LookAtCameraAlways : MonoBehaviour {

	Transform MainCameraTransform;
	Transform myTransform;

	TrailRenderer trailRenderer;
	// Use this for initialization
	void Awake () {
		MainCameraTransform = Camera.main.transform;
		myTransform = transform;
		trailRenderer = transform.parent.parent.GetComponent<TrailRenderer> ();

		// trailRenderer is assigned before the parent is deactivated, so OnEnable can use it
		// whenever the parent is turned back on.
		transform.parent.gameObject.SetActive (false);
	}

	void OnEnable() {
		trailRenderer.material = GetComponent<Renderer> ().sharedMaterial;
	}
	
	// Update is called once per frame
	void Update () {
		myTransform.LookAt (MainCameraTransform);
	}
}
