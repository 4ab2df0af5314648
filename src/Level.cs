/*
 * Builds a match scene on start: an invisible fixed floor, a bouncing ball made from the selected
 * dog type, and two sofas that share that ball. Start loads the bouncy material before any
 * collider uses it, and creates the dog before the sofas because each sofa is initialised with the
 * dog. The dog raises a collision event naming what it hit. A floor hit picks the losing side,
 * raises that player's damage index kept in GameController and reloads the scene, and the next
 * sofa setup reads that index back. A sofa hit marks that sofa as the last to touch the ball and
 * starts its attack.
 */
using UnityEngine;

public class Level : MonoBehaviour
{
	private const string BALL_PREFAB_PATH = "Prefabs/Placeholder/Ball";

	private const string PHYSIC_MATERIAL_PATH = "Physic Materials/Bouncy";

	private GameController _gameController;

	private GameObject _background;

	private Sofa _playerOne;
	private Sofa _playerTwo;

	private Dog _dogBall;

	/// <summary>
	/// Public constant because the floor's name is matched against the name the ball reports, where
	/// it serves as a case label in ballCollisionHandler.
	/// </summary>
	public const string FLOOR_NAME = "Floor";
	private GameObject _floor;

	private PhysicMaterial _bouncyPhysicMaterial;

	private const string BASIC_DOG_STATE_1_PREFAB_PATH = "Prefabs/Dogs/Dog1/Dog1State1";
	private const string BASIC_DOG_STATE_2_PREFAB_PATH = "Prefabs/Dogs/Dog1/Dog1State2";

	private const string HOUND_DOG_STATE_1_PREFAB_PATH = "Prefabs/Dogs/Dog2/Dog2State1";
	private const string HOUND_DOG_STATE_2_PREFAB_PATH = "Prefabs/Dogs/Dog2/Dog2State2";
	private const string HOUND_DOG_POWER_PREFAB_PATH = "Prefabs/Dogs/Dog2/Dog2Power";

	private const string GALGO_DOG_STATE_1_PREFAB_PATH = "Prefabs/Dogs/Dog3/Dog3State1";
	private const string GALGO_DOG_STATE_2_PREFAB_PATH = "Prefabs/Dogs/Dog3/Dog3State2";
	private const string GALGO_DOG_POWER_PREFAB_PATH = "Prefabs/Dogs/Dog3/Dog3Power";

	private const string PINCHER_DOG_STATE_1_PREFAB_PATH = "Prefabs/Dogs/Dog4/Dog4State1";
	private const string PINCHER_DOG_STATE_2_PREFAB_PATH = "Prefabs/Dogs/Dog4/Dog4State2";

	// SOFA
	private const string SOFA_NORMAL_ATTACK_PREFAB_PATH = "Prefabs/Sofa/SofaNormalAttack";
	private const string SOFA_NORMAL_IDLE_PREFAB_PATH = "Prefabs/Sofa/SofaNormalIdle";
	private const string SOFA_DEAD_1_ATTACK_PREFAB_PATH = "Prefabs/Sofa/SofaDead1Attack";
	private const string SOFA_DEAD_1_IDLE_PREFAB_PATH = "Prefabs/Sofa/SofaDead1Idle";
	private const string SOFA_DEAD_2_ATTACK_PREFAB_PATH = "Prefabs/Sofa/SofaDead2Attack";
	private const string SOFA_DEAD_2_IDLE_PREFAB_PATH = "Prefabs/Sofa/SofaDead2Idle";
	private const string SOFA_DEAD_FINAL_PREFAB_PATH = "Prefabs/Sofa/SofaDeadFinal";
	
	private void Start()
	{
		// GameController supplies the background prefab path, the chosen dog type and each
		// player's damage index, which this class raises before reloading the scene.
		_gameController = GameController.getInstance();

		// Shared by both sofa box colliders and the ball's sphere collider, so it must be loaded
		// before assignDogBall and assignSofa run.
		_bouncyPhysicMaterial = Resources.Load(PHYSIC_MATERIAL_PATH) as PhysicMaterial;
		
		// The prefab path is read from GameController rather than from a constant in this class.
		_background = Instantiate(Resources.Load(_gameController.background) as GameObject) as GameObject;

		// CreatePrimitive gives the cube a BoxCollider, which is what the ball lands on.
		_floor = GameObject.CreatePrimitive(PrimitiveType.Cube);

		// This name is what the ball reports to ballCollisionHandler, so it has to stay equal to
		// FLOOR_NAME.
		_floor.name = FLOOR_NAME;

		_floor.renderer.enabled = false;

		// A unit cube at y -0.6, scaled to 15 by 0.1, becomes a thin slab spanning x -7.5 to 7.5
		// with its top at y -0.55; the renderer is off, so it only collides.
		_floor.transform.position = new Vector3(0f, -0.6f, 0f);

		_floor.transform.localScale = new Vector3( 15f, 0.1f, 1f);

		// A kinematic rigidbody without gravity keeps the floor fixed while it still takes part in
		// collisions.
		Rigidbody floorRigidBody = _floor.AddComponent<Rigidbody>();

		floorRigidBody.useGravity = false;
		floorRigidBody.isKinematic = true;

		// The dog must exist before assignSofa, since each sofa's init receives _dogBall; if the
		// dog setup throws, the sofas receive whatever _dogBall holds at that point.
		assignDogBall();

		assignSofa();
	}

	/// <summary>
	/// Builds both sofas the same way: an empty object with a bouncy box collider, tagged Player
	/// and named after its PlayerId, plus seven sprite children, one per damage state and action.
	/// An exception stops the rest of the setup and is only logged, so parts after the failing step
	/// stay unbuilt.
	/// </summary>
	private void assignSofa()
	{
		try
		{
			GameObject player1 = new GameObject();

			BoxCollider playerOneBoxCollider = player1.AddComponent<BoxCollider>();

			playerOneBoxCollider.material = _bouncyPhysicMaterial;

			GameObject player2 = new GameObject();

			BoxCollider playerTwoBoxCollider = player2.AddComponent<BoxCollider>();
			playerTwoBoxCollider.material = _bouncyPhysicMaterial;

			// These names are the strings the ball reports when it hits a sofa, matched by the
			// PLAYER_ONE and PLAYER_TWO cases in ballCollisionHandler.
			player1.name = Sofa.PlayerId.PLAYER_ONE.ToString();
			player2.name = Sofa.PlayerId.PLAYER_TWO.ToString();

			player1.tag = "Player";
			player2.tag = "Player";

			// x -5 and x 5 lie inside each player's band, -6 to -1.5 and 1.5 to 6.
			player1.transform.position = new Vector3(-5f, 0f, 0f);
			player2.transform.position = new Vector3(5f, 0f, 0f);

			// AddComponent runs Sofa.Awake straight away, which creates the animation dictionary
			// that the calls below fill.
			_playerOne = player1.AddComponent<Sofa>();

			// Instantiate names each copy after its prefab with a "(Clone)" suffix. Sofa builds
			// its lookup keys as "Sofa" + state + action + "(Clone)", so the prefab names must
			// follow that pattern, for example SofaDead1Attack.
			GameObject playerOneSofaNormalAttack = Instantiate(Resources.Load(SOFA_NORMAL_ATTACK_PREFAB_PATH) as GameObject) as GameObject;
			GameObject playerOneSofaNormalIdle = Instantiate(Resources.Load(SOFA_NORMAL_IDLE_PREFAB_PATH) as GameObject) as GameObject;

			GameObject playerOneSofaDead1Attack = Instantiate(Resources.Load(SOFA_DEAD_1_ATTACK_PREFAB_PATH) as GameObject) as GameObject;
			GameObject playerOneSofaDead1Idle = Instantiate(Resources.Load(SOFA_DEAD_1_IDLE_PREFAB_PATH) as GameObject) as GameObject;

			GameObject playerOneSofaDead2Attack = Instantiate(Resources.Load(SOFA_DEAD_2_ATTACK_PREFAB_PATH) as GameObject) as GameObject;
			GameObject playerOneSofaDead2Idle = Instantiate(Resources.Load(SOFA_DEAD_2_IDLE_PREFAB_PATH) as GameObject) as GameObject;

			GameObject playerOneSofaDeadFinal = Instantiate(Resources.Load(SOFA_DEAD_FINAL_PREFAB_PATH) as GameObject) as GameObject;

			// Shrinks every sprite to one hundredth in x and y while z stays 1.
			playerOneSofaNormalAttack.transform.localScale = new Vector3(.01f,.01f,1f);
			playerOneSofaNormalIdle.transform.localScale = new Vector3(.01f,.01f,1f);

			playerOneSofaDead1Attack.transform.localScale = new Vector3(.01f,.01f,1f);
			playerOneSofaDead1Idle.transform.localScale = new Vector3(.01f,.01f,1f);

			playerOneSofaDead2Attack.transform.localScale = new Vector3(.01f,.01f,1f);
			playerOneSofaDead2Idle.transform.localScale = new Vector3(.01f,.01f,1f);

			playerOneSofaDeadFinal.transform.localScale = new Vector3(.01f,.01f,1f);

			// The sofa prefabs get a SpriteResolver added here, whereas the dog prefabs are
			// expected to carry one already and are read with GetComponent.
			SpriteResolver playerOneSofaNormalAttackSpriteResolver = playerOneSofaNormalAttack.AddComponent<SpriteResolver>();
			SpriteResolver playerOneSofaNormalIdleSpriteResolver = playerOneSofaNormalIdle.AddComponent<SpriteResolver>();

			SpriteResolver playerOneSofaDead1AttackSpriteResolver = playerOneSofaDead1Attack.AddComponent<SpriteResolver>();
			SpriteResolver playerOneSofaDead1IdleSpriteResolver = playerOneSofaDead1Idle.AddComponent<SpriteResolver>();

			SpriteResolver playerOneSofaDead2AttackSpriteResolver = playerOneSofaDead2Attack.AddComponent<SpriteResolver>();
			SpriteResolver playerOneSofaDead2IdleSpriteResolver = playerOneSofaDead2Idle.AddComponent<SpriteResolver>();

			SpriteResolver playerOneSofaDeadFinalSpriteResolver = playerOneSofaDeadFinal.AddComponent<SpriteResolver>();
			
			// Setting the parent keeps the world position, so each local position is reset
			// afterwards to sit the sprite exactly on its sofa.
			playerOneSofaNormalAttack.transform.parent = player1.transform;
			playerOneSofaNormalIdle.transform.parent = player1.transform;
			playerOneSofaDead1Attack.transform.parent = player1.transform;
			playerOneSofaDead1Idle.transform.parent = player1.transform;
			playerOneSofaDead2Attack.transform.parent = player1.transform;
			playerOneSofaDead2Idle.transform.parent = player1.transform;
			playerOneSofaDeadFinal.transform.parent = player1.transform;

			playerOneSofaNormalAttack.transform.localPosition = Vector3.zero;
			playerOneSofaNormalIdle.transform.localPosition = Vector3.zero;
			playerOneSofaDead1Attack.transform.localPosition = Vector3.zero;
			playerOneSofaDead1Idle.transform.localPosition = Vector3.zero;
			playerOneSofaDead2Attack.transform.localPosition = Vector3.zero;
			playerOneSofaDead2Idle.transform.localPosition = Vector3.zero;
			playerOneSofaDeadFinal.transform.localPosition = Vector3.zero;

			// The parent is turned 180 degrees about y only after the children are attached, so
			// all of player one's sprites are mirrored relative to player two's.
			player1.transform.rotation = Quaternion.Euler(new Vector3(0f,180f,0f));

			// Dictionary.Add throws on a repeated key, so the seven instance names must all
			// differ; such a throw is caught below, and player two is then never built.
			_playerOne.addElementsToDictionary(playerOneSofaNormalAttack.name, playerOneSofaNormalAttackSpriteResolver);
			_playerOne.addElementsToDictionary(playerOneSofaNormalIdle.name, playerOneSofaNormalIdleSpriteResolver);
			_playerOne.addElementsToDictionary(playerOneSofaDead1Attack.name, playerOneSofaDead1AttackSpriteResolver);
			_playerOne.addElementsToDictionary(playerOneSofaDead1Idle.name, playerOneSofaDead1IdleSpriteResolver);
			_playerOne.addElementsToDictionary(playerOneSofaDead2Attack.name, playerOneSofaDead2AttackSpriteResolver);
			_playerOne.addElementsToDictionary(playerOneSofaDead2Idle.name, playerOneSofaDead2IdleSpriteResolver);
			_playerOne.addElementsToDictionary(playerOneSofaDeadFinal.name, playerOneSofaDeadFinalSpriteResolver);

			// init must come after the dictionary is filled, because it immediately shows the idle
			// sprite for the current damage state.
			_playerOne.init(Sofa.PlayerId.PLAYER_ONE, _dogBall);

			// Player two repeats the same steps without the rotation.
			_playerTwo = player2.AddComponent<Sofa>();

			GameObject playerTwoSofaNormalAttack = Instantiate(Resources.Load(SOFA_NORMAL_ATTACK_PREFAB_PATH) as GameObject) as GameObject;
			GameObject playerTwoSofaNormalIdle = Instantiate(Resources.Load(SOFA_NORMAL_IDLE_PREFAB_PATH) as GameObject) as GameObject;

			GameObject playerTwoSofaDead1Attack = Instantiate(Resources.Load(SOFA_DEAD_1_ATTACK_PREFAB_PATH) as GameObject) as GameObject;
			GameObject playerTwoSofaDead1Idle = Instantiate(Resources.Load(SOFA_DEAD_1_IDLE_PREFAB_PATH) as GameObject) as GameObject;

			GameObject playerTwoSofaDead2Attack = Instantiate(Resources.Load(SOFA_DEAD_2_ATTACK_PREFAB_PATH) as GameObject) as GameObject;
			GameObject playerTwoSofaDead2Idle = Instantiate(Resources.Load(SOFA_DEAD_2_IDLE_PREFAB_PATH) as GameObject) as GameObject;

			GameObject playerTwoSofaDeadFinal = Instantiate(Resources.Load(SOFA_DEAD_FINAL_PREFAB_PATH) as GameObject) as GameObject;

			playerTwoSofaNormalAttack.transform.localScale = new Vector3(.01f,.01f,1f);
			playerTwoSofaNormalIdle.transform.localScale = new Vector3(.01f,.01f,1f);

			playerTwoSofaDead1Attack.transform.localScale = new Vector3(.01f,.01f,1f);
			playerTwoSofaDead1Idle.transform.localScale = new Vector3(.01f,.01f,1f);

			playerTwoSofaDead2Attack.transform.localScale = new Vector3(.01f,.01f,1f);
			playerTwoSofaDead2Idle.transform.localScale = new Vector3(.01f,.01f,1f);

			playerTwoSofaDeadFinal.transform.localScale = new Vector3(.01f,.01f,1f);

			SpriteResolver playerTwoSofaNormalAttackSpriteResolver = playerTwoSofaNormalAttack.AddComponent<SpriteResolver>();
			SpriteResolver playerTwoSofaNormalIdleSpriteResolver = playerTwoSofaNormalIdle.AddComponent<SpriteResolver>();
			
			SpriteResolver playerTwoSofaDead1AttackSpriteResolver = playerTwoSofaDead1Attack.AddComponent<SpriteResolver>();
			SpriteResolver playerTwoSofaDead1IdleSpriteResolver = playerTwoSofaDead1Idle.AddComponent<SpriteResolver>();

			SpriteResolver playerTwoSofaDead2AttackSpriteResolver = playerTwoSofaDead2Attack.AddComponent<SpriteResolver>();
			SpriteResolver playerTwoSofaDead2IdleSpriteResolver = playerTwoSofaDead2Idle.AddComponent<SpriteResolver>();

			SpriteResolver playerTwoSofaDeadFinalSpriteResolver = playerTwoSofaDeadFinal.AddComponent<SpriteResolver>();

			playerTwoSofaNormalAttack.transform.parent = player2.transform;
			playerTwoSofaNormalIdle.transform.parent = player2.transform;
			playerTwoSofaDead1Attack.transform.parent = player2.transform;
			playerTwoSofaDead1Idle.transform.parent = player2.transform;
			playerTwoSofaDead2Attack.transform.parent = player2.transform;
			playerTwoSofaDead2Idle.transform.parent = player2.transform;
			playerTwoSofaDeadFinal.transform.parent = player2.transform;

			playerTwoSofaNormalAttack.transform.localPosition = Vector3.zero;
			playerTwoSofaNormalIdle.transform.localPosition = Vector3.zero;
			playerTwoSofaDead1Attack.transform.localPosition = Vector3.zero;
			playerTwoSofaDead1Idle.transform.localPosition = Vector3.zero;
			playerTwoSofaDead2Attack.transform.localPosition = Vector3.zero;
			playerTwoSofaDead2Idle.transform.localPosition = Vector3.zero;
			playerTwoSofaDeadFinal.transform.localPosition = Vector3.zero;

			_playerTwo.addElementsToDictionary(playerTwoSofaNormalAttack.name, playerTwoSofaNormalAttackSpriteResolver);
			_playerTwo.addElementsToDictionary(playerTwoSofaNormalIdle.name, playerTwoSofaNormalIdleSpriteResolver);
			_playerTwo.addElementsToDictionary(playerTwoSofaDead1Attack.name, playerTwoSofaDead1AttackSpriteResolver);
			_playerTwo.addElementsToDictionary(playerTwoSofaDead1Idle.name, playerTwoSofaDead1IdleSpriteResolver);
			_playerTwo.addElementsToDictionary(playerTwoSofaDead2Attack.name, playerTwoSofaDead2AttackSpriteResolver);
			_playerTwo.addElementsToDictionary(playerTwoSofaDead2Idle.name, playerTwoSofaDead2IdleSpriteResolver);
			_playerTwo.addElementsToDictionary(playerTwoSofaDeadFinal.name, playerTwoSofaDeadFinalSpriteResolver);

			_playerTwo.init(Sofa.PlayerId.PLAYER_TWO, _dogBall);
		}
		catch(System.Exception e)
		{
			Debug.Log("Level.assignSofa" + e);
		}
	}

	/// <summary>
	/// Puts the AudioManager on its own object and hands it the dog; this runs only after the dog's
	/// init.
	/// </summary>
	private void assignAudioManager(Dog dogReference)
	{
		GameObject audioManagerGameObject = new GameObject("AudioManager");

		AudioManager audioManager = audioManagerGameObject.AddComponent<AudioManager>();

		audioManager.init(dogReference);
	}

	/// <summary>
	/// Builds the ball object, then adds the Dog subclass and sprite children that match
	/// GameController.selectedDogType. Types with a power sprite register three dictionary entries
	/// keyed by dogStates names; the others register two.
	/// </summary>
	private void assignDogBall()
	{
		try
		{
			GameObject dogBallGameObject = new GameObject();
		
			Rigidbody dogBallRigidBody = dogBallGameObject.AddComponent<Rigidbody>();
			SphereCollider dogBallCollider = dogBallGameObject.AddComponent<SphereCollider>();

			dogBallCollider.material = _bouncyPhysicMaterial;
		
			// Frozen rotation keeps the attached sprites upright while the ball bounces.
			dogBallRigidBody.constraints = RigidbodyConstraints.FreezeRotation;
		
			dogBallGameObject.name = "DogBall";
			dogBallGameObject.tag = "DogBall";

			// The ball starts high above player two's half, at x 5, and the rigidbody's default
			// gravity brings it down onto the floor or a sofa.
			dogBallGameObject.transform.position = new Vector3(5f, 8f, 0f);
		
			// There is no default case, so a type not listed leaves _dogBall unassigned here; the
			// call to init then throws, and the catch below only logs it, skipping the audio
			// manager and the event hookup.
			switch(_gameController.selectedDogType)
			{
				case Dog.dogTypes.BASIC:
				{
					_dogBall = dogBallGameObject.AddComponent<BasicDog>();
					
					GameObject state1 = Instantiate(Resources.Load(BASIC_DOG_STATE_1_PREFAB_PATH) as GameObject) as GameObject;
					GameObject state2 = Instantiate(Resources.Load(BASIC_DOG_STATE_2_PREFAB_PATH) as GameObject) as GameObject;
					
					state1.transform.localScale = new Vector3(.01f,.01f,1f);
					state2.transform.localScale = new Vector3(.01f,.01f,1f);
					
					// GetComponent returns null if a prefab lacks a SpriteResolver, and that null
					// would then be stored in the dog's dictionary.
					SpriteResolver state1SpriteResolver = state1.GetComponent<SpriteResolver>();
					SpriteResolver state2SpriteResolver = state2.GetComponent<SpriteResolver>();
					
					state1.transform.parent = dogBallGameObject.transform;
					state2.transform.parent = dogBallGameObject.transform;

					state1.transform.localPosition = Vector3.zero;
					state2.transform.localPosition = Vector3.zero;

					// The dog's keys are enum names such as STATE1, unlike the sofa's clone-name
					// keys.
					_dogBall.addElementsToDictionary(Dog.dogStates.STATE1.ToString(), state1SpriteResolver);
					_dogBall.addElementsToDictionary(Dog.dogStates.STATE2.ToString(), state2SpriteResolver);
					
					break;
				}

				case Dog.dogTypes.GALGO:
				{
					// Galgo and Hound also register a POWER sprite; BASIC and PINCHER register
					// none.
					_dogBall = dogBallGameObject.AddComponent<Galgo>();
					
					GameObject state1 = Instantiate(Resources.Load(GALGO_DOG_STATE_1_PREFAB_PATH) as GameObject) as GameObject;
					GameObject state2 = Instantiate(Resources.Load(GALGO_DOG_STATE_2_PREFAB_PATH) as GameObject) as GameObject;
					GameObject power = Instantiate(Resources.Load(GALGO_DOG_POWER_PREFAB_PATH) as GameObject) as GameObject;
					
					state1.transform.localScale = new Vector3(.01f,.01f,1f);
					state2.transform.localScale = new Vector3(.01f,.01f,1f);
					power.transform.localScale = new Vector3(.01f,.01f,1f);
					
					SpriteResolver state1SpriteResolver = state1.GetComponent<SpriteResolver>();
					SpriteResolver state2SpriteResolver = state2.GetComponent<SpriteResolver>();
					SpriteResolver powerSpriteResolver = power.GetComponent<SpriteResolver>();
					
					state1.transform.parent = dogBallGameObject.transform;
					state2.transform.parent = dogBallGameObject.transform;
					power.transform.parent = dogBallGameObject.transform;

					state1.transform.localPosition = Vector3.zero;
					state2.transform.localPosition = Vector3.zero;
					power.transform.localPosition = Vector3.zero;

					_dogBall.addElementsToDictionary(Dog.dogStates.STATE1.ToString(), state1SpriteResolver);
					_dogBall.addElementsToDictionary(Dog.dogStates.STATE2.ToString(), state2SpriteResolver);
					_dogBall.addElementsToDictionary(Dog.dogStates.POWER.ToString(), powerSpriteResolver);
					
					break;
				}

				case Dog.dogTypes.HOUND:
				{
					_dogBall = dogBallGameObject.AddComponent<Hound>();
					
					GameObject state1 = Instantiate(Resources.Load(HOUND_DOG_STATE_1_PREFAB_PATH) as GameObject) as GameObject;
					GameObject state2 = Instantiate(Resources.Load(HOUND_DOG_STATE_2_PREFAB_PATH) as GameObject) as GameObject;
					GameObject power = Instantiate(Resources.Load(HOUND_DOG_POWER_PREFAB_PATH) as GameObject) as GameObject;
					
					state1.transform.localScale = new Vector3(.01f,.01f,1f);
					state2.transform.localScale = new Vector3(.01f,.01f,1f);
					power.transform.localScale = new Vector3(.01f,.01f,1f);
					
					SpriteResolver state1SpriteResolver = state1.GetComponent<SpriteResolver>();
					SpriteResolver state2SpriteResolver = state2.GetComponent<SpriteResolver>();
					SpriteResolver powerSpriteResolver = power.GetComponent<SpriteResolver>();
					
					state1.transform.parent = dogBallGameObject.transform;
					state2.transform.parent = dogBallGameObject.transform;
					power.transform.parent = dogBallGameObject.transform;

					state1.transform.localPosition = Vector3.zero;
					state2.transform.localPosition = Vector3.zero;
					power.transform.localPosition = Vector3.zero;

					_dogBall.addElementsToDictionary(Dog.dogStates.STATE1.ToString(), state1SpriteResolver);
					_dogBall.addElementsToDictionary(Dog.dogStates.STATE2.ToString(), state2SpriteResolver);
					_dogBall.addElementsToDictionary(Dog.dogStates.POWER.ToString(), powerSpriteResolver);

					break;
				}

				case Dog.dogTypes.PINCHER:
				{
					_dogBall = dogBallGameObject.AddComponent<Pincher>();
					
					GameObject state1 = Instantiate(Resources.Load(PINCHER_DOG_STATE_1_PREFAB_PATH) as GameObject) as GameObject;
					GameObject state2 = Instantiate(Resources.Load(PINCHER_DOG_STATE_2_PREFAB_PATH) as GameObject) as GameObject;

					state1.transform.localScale = new Vector3(.01f,.01f,1f);
					state2.transform.localScale = new Vector3(.01f,.01f,1f);
					
					SpriteResolver state1SpriteResolver = state1.GetComponent<SpriteResolver>();
					SpriteResolver state2SpriteResolver = state2.GetComponent<SpriteResolver>();
					
					state1.transform.parent = dogBallGameObject.transform;
					state2.transform.parent = dogBallGameObject.transform;

					state1.transform.localPosition = Vector3.zero;
					state2.transform.localPosition = Vector3.zero;

					_dogBall.addElementsToDictionary(Dog.dogStates.STATE1.ToString(), state1SpriteResolver);
					_dogBall.addElementsToDictionary(Dog.dogStates.STATE2.ToString(), state2SpriteResolver);
					break;
				}
			}

			// Runs only after every sprite has been registered for the chosen type.
			_dogBall.init();

			assignAudioManager(_dogBall);

			// Subscribed last, so collisions are handled only once the dog, its sprites and its
			// audio are in place.
			_dogBall.ballCollisionEvent += ballCollisionHandler;
		}
		catch(System.Exception e)
		{
			Debug.Log("Level.assignDogBall: " + e);
		}
	}

	/// <summary>
	/// Reacts to the name reported by the dog's collision event. On a floor hit the ball's x picks
	/// the losing side. Past player two's left limit (1.5) player two loses, and below player one's
	/// right limit (-1.5) player one loses. For example, a landing at x 3 with player two at index
	/// 1 raises that index to 2 and reloads; the next landing there ends the match for player one.
	/// </summary>
	private void ballCollisionHandler(string name)
	{
		switch(name)
		{
		case FLOOR_NAME :
			Vector3 ballPosition = _dogBall.gameObject.transform.position;
			if(ballPosition.x > _playerTwo.playerLimits.leftLimit)
			{
				// Index 2 is "Dead2" in Sofa's state list, so a sofa already at that state loses
				// the match here rather than moving on to index 3.
				if(_playerTwo.currentSofaStatesIndex == 2)
				{
					_gameController.playerWinner = Sofa.PlayerId.PLAYER_ONE;
					Application.LoadLevel("GameOver");
				}
				else
				{
					// The index lives in GameController, so it outlasts the reload and Sofa.init
					// reads it back in the new scene.
					_gameController.playerTwoStateIdIndex++;
					Application.LoadLevel("Level");
				}
			}
			else if(ballPosition.x < _playerOne.playerLimits.rightLimit)
			{
				if(_playerOne.currentSofaStatesIndex == 2)
				{
					_gameController.playerWinner = Sofa.PlayerId.PLAYER_TWO;
					Application.LoadLevel("GameOver");
				}
				else
				{
					_gameController.playerOneStateIdIndex++;
					Application.LoadLevel("Level");
				}
			}
			else
			{
				// A landing between -1.5 and 1.5 reloads without changing either index.
				Application.LoadLevel("Level");
			}
			break;

		// Exactly one sofa is flagged as the last to touch the ball, and Sofa lets only that
		// player fire the dog's power.
		case "PLAYER_ONE":
			_playerOne.playsTheBallOff = true;
			_playerTwo.playsTheBallOff = false;
			_playerOne.setCollision();
			break;

		case "PLAYER_TWO":
			_playerOne.playsTheBallOff = false;
			_playerTwo.playsTheBallOff = true;
			_playerTwo.setCollision();
			break;
		}
	}

	private void Update()
	{

	}
}
