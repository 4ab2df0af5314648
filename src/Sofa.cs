/*
 * Drives one player's sofa: input events move it sideways within fixed limits or fire the dog's
 * power. A dictionary of sprite children shows one animation at a time for the current damage
 * state and action. Awake must run before Level fills the dictionary, and init must come after
 * that filling, because init shows the idle sprite. An attack plays once and returns to idle
 * through the animator's completion callback, and Update checks the same clip as well.
 */
using UnityEngine;

public class Sofa : MonoBehaviour
{
	public enum PlayerId{ PLAYER_ONE, PLAYER_TWO };

	public enum Actions{ Attack, Idle };

	private PlayerId _playerId;

	private InputManager _inputManager;

	private GameController _gameController;

	private Dog _dogBall;

	private float _movementSpeed;

	private bool _playsTheBallOff;

	private Actions _currentAction;

	private string[] _sofaStates;

	private int _currentSofaStatesIndex;
	public int currentSofaStatesIndex { get { return _currentSofaStatesIndex; } }

	private LevelPlayersLimits _playerLimits;
	public LevelPlayersLimits playerLimits { get { return _playerLimits; } }

	public bool playsTheBallOff { get { return _playsTheBallOff; } set{ _playsTheBallOff = value; }}

	private System.Collections.Generic.Dictionary<string, SpriteResolver> _animationsDictionary;

	private bool _attackAnimationPlaying;

	/// <summary>
	/// _sofaStates lists the damage stages in order, and the index read in init points into it, so
	/// only values 0 to 3 are valid.
	/// </summary>
	private void Awake()
	{
		_movementSpeed = 7;

		_playsTheBallOff = false;

		_attackAnimationPlaying = false;

		_sofaStates = new string[]{"Normal", "Dead1", "Dead2", "DeadFinal"};

		_animationsDictionary = new System.Collections.Generic.Dictionary<string, SpriteResolver>();
	}

	public void init(PlayerId playerId, Dog dogBall)
	{
		_playerId = playerId;

		_inputManager = InputManager.getInputInstance(this, playerId);

		_inputManager.inputEvent += inputEventHandler;

		_gameController = GameController.getInstance();

		// Level raises these indices in GameController after each lost point, so after a reload
		// the sprite reflects earlier losses.
		if(_playerId == Sofa.PlayerId.PLAYER_ONE)
		{
			_currentSofaStatesIndex = _gameController.playerOneStateIdIndex;
		}
		else
		{
			_currentSofaStatesIndex = _gameController.playerTwoStateIdIndex;
		}

		_currentAction = Actions.Idle;

		_dogBall = dogBall;

		_playerLimits = new LevelPlayersLimits(_playerId);

		executeAnimation();

		_attackAnimationPlaying = true;
	}

	private void inputEventHandler(InputManager.inputTypes inputType)
	{
		switch(inputType)
		{
		case InputManager.inputTypes.INPUT_LEFT :
			// Speed is 7 units per second; at 60 frames a second one event moves about 0.117
			// units, and verifyMovementLimits clamps the result on Update.
			transform.position += Vector3.left * _movementSpeed * Time.deltaTime;
			break;
			
		case InputManager.inputTypes.INPUT_RIGHT :
			transform.position += Vector3.right * _movementSpeed * Time.deltaTime;
			break;

		case InputManager.inputTypes.INPUT_POWER_BUTTON :
			// Only the sofa that Level last marked as touching the ball may use the power.
			if(_playsTheBallOff == true)
			{
				_dogBall.executePower(_playerId);
			}
			break;
		}
	}

	private void Update()
	{
		verifyMovementLimits();

		if(_attackAnimationPlaying)
		{
			// The check looks at the attack clip of the current damage state.
			string attackClipName = "Sofa" + _sofaStates[_currentSofaStatesIndex] + Actions.Attack;
			if(_animationsDictionary[attackClipName + "(Clone)"].spriteAnimator.isPlaying(attackClipName) == false)
			{
				returnToIdleAnimation();
				_attackAnimationPlaying = false;
			}
		}
	}
	
	/// <summary>
	/// Clamps x into the player's band; for example, player two pushed to 6.2 is put back at 6.
	/// </summary>
	private void verifyMovementLimits()
	{
	
		if(transform.position.x < _playerLimits.leftLimit)
		{
			transform.position = new Vector3(_playerLimits.leftLimit, transform.position.y, transform.position.z);
		}
		if(transform.position.x > _playerLimits.rightLimit)
		{
			transform.position = new Vector3(_playerLimits.rightLimit, transform.position.y, transform.position.z);
		}
	}

	public void addElementsToDictionary(string elementName, SpriteResolver spriteResolver)
	{
		// Keys are instance names, and a repeated name throws.
		_animationsDictionary.Add(elementName, spriteResolver);
	}

	public void setCollision()
	{
		_currentAction = Actions.Attack;

		_attackAnimationPlaying = true;

		executeAnimation();
	}

	public void returnToIdleAnimation()
	{
		_currentAction = Actions.Idle;

		executeAnimation();
	}

	private void executeAnimation()
	{
		hideAllAnimations();

		// With index 1 and action Attack the key is "SofaDead1Attack(Clone)"; a missing key throws
		// KeyNotFoundException.
		string spriteName = "Sofa" + _sofaStates[_currentSofaStatesIndex] + _currentAction + "(Clone)";

		_animationsDictionary[spriteName].gameObject.SetActive(true);

		if(_currentAction == Actions.Idle)
		{
			// Idle loops, while the attack below plays once and hands control back to
			// returnToIdleAnimation when it completes.
			_animationsDictionary[spriteName].spriteAnimator.playLoop(false);
		}
		else
		{
			_animationsDictionary[spriteName].spriteAnimator.animationCompleteDelegate = returnToIdleAnimation;
			_animationsDictionary[spriteName].spriteAnimator.play(false);
		}
	}

	private void hideAllAnimations()
	{
		foreach(System.Collections.Generic.KeyValuePair<string, SpriteResolver> item in _animationsDictionary)
		{
			item.Value.gameObject.SetActive(false);
		}
	}
}
