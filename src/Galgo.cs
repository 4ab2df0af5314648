/*
 * Runs the Galgo power: it freezes the ball for 0.2 seconds, tilts it 30 to 60 degrees toward the
 * side set by the player, shows the POWER animation and then slides it along its own tilted down
 * axis at 15 units per second. Gravity stays off until the next collision, when SpecialDog clears
 * _inPower.
 */
using UnityEngine;
using System.Collections;

public class Galgo : SpecialDog {

	private float _rotationAngle;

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
		
		yield return new WaitForSeconds(0.2f);
		
		switch (playerId)
		{
			case Sofa.PlayerId.PLAYER_ONE :
				_rotationAngle = Random.Range(30f, 60f);
				transform.localRotation = Quaternion.Euler ( new Vector3(0, 0, _rotationAngle) );
				break;
			
			case Sofa.PlayerId.PLAYER_TWO :
				 _rotationAngle = -Random.Range(30f, 60f);
				transform.localRotation = Quaternion.Euler ( new Vector3(0, 0, _rotationAngle) );
				break;
		}
		
		_currentState = dogStates.POWER;
		executeCurrentAnimation();
		
		restartDogBall();
		_inPower = true;
	}
	// Update is called once per frame
	void Update () {
		
		if(_inPower)
		{	
			// Translate works in local space by default, so the tilt set above steers this motion.
			transform.Translate(-Vector3.up * 15 * Time.deltaTime);
		}
	}
}
