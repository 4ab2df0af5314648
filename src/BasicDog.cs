using UnityEngine;

/// <summary>
/// Uses the base default speeds; init() resets them again later.
/// </summary>
public class BasicDog : Dog {
	
	// Use this for initialization
	void Awake () {
		
		initializeSpeedValues();
		
	}
	
	void Update () {
		
	}
}
