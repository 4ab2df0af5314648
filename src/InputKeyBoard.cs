/*
 * Keyboard input for two players sharing one keyboard: player one uses A, D and Space, and player
 * two uses the left and right arrows and keypad 0.
 */
using UnityEngine;

public class InputKeyBoard : InputManager {
	
	public InputKeyBoard () 
	{
	}

	protected override void verifyInput()
	{
		switch (_playerId)
		{
				case Sofa.PlayerId.PLAYER_ONE :
	                // GetKey stays true while a key is held, so each event repeats every frame;
	                // left and right can both fire in the same frame.
	                if (Input.GetKey(KeyCode.A))
	                {
	                    inputEventDispatcher(InputManager.inputTypes.INPUT_LEFT);
	                }
	                
	                if (Input.GetKey(KeyCode.D))
	                {
                		inputEventDispatcher(InputManager.inputTypes.INPUT_RIGHT);
	                }
	                
	                if (Input.GetKey(KeyCode.Space))
	                {
	                    inputEventDispatcher(InputManager.inputTypes.INPUT_POWER_BUTTON);
	                }
				break;
				
				case Sofa.PlayerId.PLAYER_TWO :
	                if (Input.GetKey(KeyCode.LeftArrow))
	                {
	                    inputEventDispatcher(InputManager.inputTypes.INPUT_LEFT);
	                }
	                
	                if (Input.GetKey(KeyCode.RightArrow))
	                {
                		inputEventDispatcher(InputManager.inputTypes.INPUT_RIGHT);
	                }
	                
	                if (Input.GetKey(KeyCode.Keypad0))
	                {
	                    inputEventDispatcher(InputManager.inputTypes.INPUT_POWER_BUTTON);
	                }
				break;
		}
	}
}
