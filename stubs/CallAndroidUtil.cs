// Stand-in for the Android side's ad bridge: each request is kept, in order, and printed.
using System.Collections.Generic;
using UnityEngine;

public class CallAndroidUtil
{
	public static CallAndroidUtil GetInstance { get; } = new CallAndroidUtil ();

	public readonly List<string> requests = new List<string> ();

	public void CallAndroid (string command)
	{
		requests.Add (command);
		Debug.Log ("Android: " + command);
	}
}
