using UnityEngine;

public class SpecialDog : Dog {
	
	protected bool _inPower;

	void Awake ()
	{
	}

	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Runs after the base collision logic; the first hit ends the power move and gives gravity
	/// back.
	/// </summary>
	protected override void fixedOnCollisionEnter()
	{
		if(_inPower)
		{
			rigidbody.useGravity = true;
			_inPower = false;
		}
	}
}
