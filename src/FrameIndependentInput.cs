using UnityEngine;

/// <summary>
/// Process limits work to TPS ticks per second of real time; with TPS 20 that is once every 0.05 s.
/// </summary>
public class FrameIndependentInput : MonoBehaviour
{ 
	private float TimeOfLastInput = 0; 
	private float TPS = 50; 
	private float inverseTPS; 
	// Use this for initialization 
	void Start() 
	{ 
		// Overrides the field default of 50 before inverseTPS is computed from it.
		TPS = 20;
		Application.targetFrameRate = 60;
		inverseTPS = 1f / TPS;
	} 
	
	// Update is called once per frame 
	void FixedUpdate()
	{ 
		Process ();
	} 
	void Update() {
	}

	void TimeUpdate ()
	{
		print ("Real Time : "+Time.realtimeSinceStartup);
	}


	void Process ()
	{ 
		var currentTime = Time.realtimeSinceStartup; 
		//Compute a new control value if the TPS says it's time to

		if (currentTime - TimeOfLastInput >= inverseTPS) 
		{ 
			TimeOfLastInput = currentTime; 
			TimeUpdate ();
		} 
	}
} 
