/*
 * Speeds the Pincher up more than the base dog: it starts at 3 instead of 1, adds 0.5 per hit and
 * stores a maximum of 20.
 */
using UnityEngine;

public class Pincher : SpecialDog {
	
	void Awake () {
		
		initializeSpeedValues();
		
	}
	
	protected override void initializeSpeedValues()
	{
		Debug.Log ("inicializarVariables");
		_initialSpeed = 3f;
		_currentSpeed = _initialSpeed;
		_speedUp = 0.5f;
		_maxSpeed = 20f;
	}	
	
	// Update is called once per frame
	void Update () {
		
	}
}
