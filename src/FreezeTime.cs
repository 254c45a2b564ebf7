using UnityEngine;

/// <summary>
/// Shared callback slot for freezing and unfreezing; it stays null until something assigns it.
/// </summary>
public class FreezeTime : MonoBehaviour
{


	public static DoFreeze doFreeze;

	public delegate void DoFreeze (bool _do);

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
