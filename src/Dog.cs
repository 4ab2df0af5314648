/*
 * Runs a ball-like dog from physics. Speed values come from initializeSpeedValues, and the current
 * animation is picked from a dictionary keyed by state name. On each collision the dog fires
 * ballCollisionEvent and switches animation by the other object's tag. It relaunches toward the
 * opposite side after a player hit, freezes on the floor, and then calls the subclass hook
 * fixedOnCollisionEnter. Animations must be registered with addElementsToDictionary before init,
 * because init plays the STATE1 entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Receives the name of the GameObject the dog collided with.
/// </summary>
public delegate void dogBallCollisionDelegate(string name);

public class Dog : MonoBehaviour {
	
	public enum dogStates {
		STATE1 = 0,
		STATE2 = 1,
		POWER = 2
	}
	
	public enum dogTypes
	{
		BASIC = 0,
		GALGO = 1,
		HOUND = 2,
		PINCHER = 3
	}
	
	public event dogBallCollisionDelegate ballCollisionEvent;
	
	protected dogStates _currentState;
	protected float _maxSpeed;
	protected float _currentSpeed;
	protected float _speedUp;
	protected float _initialSpeed;
	
	/// <summary>
	/// Keys are dogStates names such as "STATE1", because executeCurrentAnimation looks up
	/// _currentState.ToString().
	/// </summary>
	protected Dictionary<string, SpriteResolver> _animationsDictionary = new Dictionary<string, SpriteResolver>();
	
	void Awake()
	{
	}
	
	public void init() {
		initializeSpeedValues();
		_currentState = dogStates.STATE1;
        executeCurrentAnimation();
	}
	
	void Update()
	{
		dogUpdate();
	}
	
	protected virtual void dogUpdate()
	{
	}
	
	protected virtual void initializeSpeedValues()
	{
		_initialSpeed = 1f;
		_currentSpeed = _initialSpeed;
		_speedUp = 0.2f;
		_maxSpeed = 10f;
	}
	
	public void rotateDogBall()
	{
		rigidbody.AddTorque(new Vector3(0, 0, 10));
	}

	
	/// <summary>
	/// Adds _speedUp on each call without checking _maxSpeed here; with the base values, five
	/// player hits take the speed from 1 to 2.
	/// </summary>
	public void increaseSpeed()
	{
		_currentSpeed += _speedUp;
	}
		
	public float maxSpeed
	{
		get { return _maxSpeed;}
		set { _maxSpeed = value;}
	}
	
	public float currentSpeed
	{
		get { return _currentSpeed;}
		set { _currentSpeed = value;}
	}
	
	public float speedUp
	{
		get { return _speedUp;}
		set { _speedUp = value;}
	}
	
	public float initialSpeed
	{
		get { return _initialSpeed;}
		set { _initialSpeed = value;}
	}
	
	/// <summary>
	/// Dictionary.Add throws on a duplicate key, so each state name can be registered only once.
	/// </summary>
	public void addElementsToDictionary(string dogAnimationState, SpriteResolver dogSpriteResolver)
	{
		_animationsDictionary.Add(dogAnimationState, dogSpriteResolver);
	}
	
	/// <summary>
	/// Example with the dog at (0,2,0), target (-4,0,0), angle 45 and gravity 9.81: dir becomes
	/// (-4,4,0) and distance 4-2=2, so velocity is sqrt(19.62)≈4.43; with currentSpeed 1 the result
	/// is 5.43 along (-0.707,0.707,0).
	/// </summary>
	Vector3 bounce(Vector3 target, float angle)
	{
		Vector3 dir = target - transform.position;
		float height = dir.y;
		dir.y = 0;
	    float distance = dir.magnitude;
	    float angleRad = angle*Mathf.Deg2Rad;  
		
		dir.y = distance * Mathf.Tan(angleRad);
		distance += height / Mathf.Tan(angleRad);
	
	    float velocity = Mathf.Sqrt(distance * Physics.gravity.magnitude / Mathf.Sin(2*angleRad));
	    return (velocity + currentSpeed) * dir.normalized;
	}
	
	/// <summary>
	/// Order matters: the spin and event come first, then the animation switch, the relaunch, the
	/// floor stop, and finally the subclass hook.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		rotateDogBall();
		ballCollisionEvent(col.gameObject.name);
		
		if (col.gameObject.tag == "Player")
		{
			_currentState = dogStates.STATE2;
			executeCurrentAnimation();
		}
		else
		{
			// Any object not tagged Player, the floor included, returns the dog to STATE1.
			_currentState = dogStates.STATE1;   
			executeCurrentAnimation();
		}
		
		// Integer Random.Range excludes its max, so a hit from player two aims x at -7..-2 and a
		// hit from player one at 1..6.
		if(col.gameObject.name == Sofa.PlayerId.PLAYER_TWO.ToString())
		{
            rigidbody.velocity = bounce(new Vector3(Random.Range(-7,-1), 0, 0), 45);
			increaseSpeed();
		}
		else if(col.gameObject.name == Sofa.PlayerId.PLAYER_ONE.ToString())
		{
            rigidbody.velocity = bounce(new Vector3(Random.Range(1,7), 0, 0), 45);
			increaseSpeed();
		}
		
		// The floor freezes the ball; restartDogBall later clears only isKinematic, so gravity
		// stays off.
		if(col.gameObject.name == Level.FLOOR_NAME)
		{
			stopDogBall();
		}
		
		fixedOnCollisionEnter();
	}
	
    protected virtual void fixedOnCollisionEnter()
	{
	}

	public virtual void executePower(Sofa.PlayerId playerId)
	{	
	}

	protected void stopDogBall()
	{
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
	}
	
	protected void restartDogBall()
	{
		rigidbody.isKinematic = false;
	}
	
	/// <summary>
	/// Hides every registered animation so that only the current state's one is shown; a state with
	/// no entry throws KeyNotFoundException.
	/// </summary>
	protected void executeCurrentAnimation()
	{
		hideAnimations();
		_animationsDictionary[_currentState.ToString()].gameObject.SetActive (true);
		_animationsDictionary[_currentState.ToString()].spriteAnimator.play (false);
	}
	
	protected void hideAnimations()
	{
		foreach (KeyValuePair <string, SpriteResolver> item in _animationsDictionary) 
		{
			item.Value.gameObject.SetActive (false);
		}
	}
}
