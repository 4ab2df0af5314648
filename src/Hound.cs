/*
 * Runs the Hound power: it freezes the ball for 0.1 seconds, resets its rotation, shows the POWER
 * animation and then moves it straight down in world space at 8 units per second until the next
 * collision clears _inPower.
 */
using UnityEngine;
using System.Collections;

public class Hound : SpecialDog {

	// Use this for initialization
	void Awake () {
		
		initializeSpeedValues();
		
	}
	

	public override void executePower(Sofa.PlayerId playerId)
	{
		StartCoroutine (waitToExecutePower (playerId));
	}
	
	IEnumerator waitToExecutePower(Sofa.PlayerId playerId)
	{
		stopDogBall();
		
		yield return new WaitForSeconds(0.1f);
		
        // Resets any tilt so the dog is upright while it falls.
        transform.localRotation = Quaternion.Euler (Vector3.zero);
		
		_currentState = dogStates.POWER;
		executeCurrentAnimation();
		
		restartDogBall();
		_inPower = true;
	}
	// Update is called once per frame
	void Update () {
		
		if(_inPower)
		{	
            transform.position += -Vector3.up * 8 * Time.deltaTime;
		}
		
	}
}
