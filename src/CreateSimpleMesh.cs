/*
 * Start builds a one-quad mesh from the inspector vertices on a new GameObject, with every normal
 * facing forward.
 */
using UnityEngine;

public class CreateSimpleMesh : MonoBehaviour {

	public Vector3[] vertices;

	// Use this for initialization
	void Start () {
		Mesh mesh = new Mesh ();
		mesh.vertices = vertices;

		Vector3[] normals=new Vector3[vertices.Length];

		for (int i=0; i<normals.Length; i++) {
			normals [i] = Vector3.forward;
		}

		mesh.normals = normals;

		// These indices need at least four vertices. They split the quad along the 1–3 diagonal
		// into the triangles 0-1-3 and 1-2-3.
		int[] triangles = { 0, 1, 3, 1, 2, 3 };
		mesh.triangles = triangles;

		GameObject go=new GameObject ("MEsh");

		go.AddComponent<MeshFilter> ().mesh = mesh;
		go.AddComponent<MeshRenderer> ();

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
