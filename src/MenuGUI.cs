using UnityEngine;

public class MenuGUI : MonoBehaviour {
	
	private const string BUTTON_BASIC_NORMAL_TEXTURE_PATH = "MenuTextures/BtnBasicNormal";
	private const string BUTTON_BASIC_HOVER_TEXTURE_PATH = "MenuTextures/BtnBasicHover";
	private const string BUTTON_GALGO_NORMAL_TEXTURE_PATH = "MenuTextures/BtnGalgoNormal";
	private const string BUTTON_GALGO_HOVER_TEXTURE_PATH = "MenuTextures/BtnGalgoHover";
	private const string BUTTON_HOUND_NORMAL_TEXTURE_PATH = "MenuTextures/BtnHoundNormal";
	private const string BUTTON_HOUND_HOVER_TEXTURE_PATH = "MenuTextures/BtnHoundHover";
	private const string BUTTON_PINCHER_NORMAL_TEXTURE_PATH = "MenuTextures/BtnPincherNormal";
	private const string BUTTON_PINCHER_HOVER_TEXTURE_PATH = "MenuTextures/BtnPincherHover";
	
	// One button for each value of Dog.dogTypes, in the same order.
	private GUIElementProperties[] _dogButtons;
	private GameController _gameController;
	
	void Awake ()
	{
		// Each button's index is cast to Dog.dogTypes when clicked, so this order must follow the
		// enum's order.
		_dogButtons = new GUIElementProperties[]{
			createDogButton(BUTTON_BASIC_NORMAL_TEXTURE_PATH, BUTTON_BASIC_HOVER_TEXTURE_PATH, 0),
			createDogButton(BUTTON_GALGO_NORMAL_TEXTURE_PATH, BUTTON_GALGO_HOVER_TEXTURE_PATH, 1),
			createDogButton(BUTTON_HOUND_NORMAL_TEXTURE_PATH, BUTTON_HOUND_HOVER_TEXTURE_PATH, 2),
			createDogButton(BUTTON_PINCHER_NORMAL_TEXTURE_PATH, BUTTON_PINCHER_HOVER_TEXTURE_PATH, 3)
		};
		
		_gameController = GameController.getInstance();
	}
	
	/// <summary>
	/// The four buttons stand in a row across the middle of the screen, a fifth of its width apart.
	/// </summary>
	private GUIElementProperties createDogButton(string normalTexturePath, string hoverTexturePath, int buttonIndex)
	{
		GUIElementProperties dogButton = new GUIElementProperties(normalTexturePath);
		dogButton.setHoverTexture(hoverTexturePath);
		// The x position is width times (index + 1) / 5. On a 1000 pixel wide screen that gives
		// 200, 400, 600 and 800. Screen size is read only here in Awake, so a later resize does
		// not move the buttons.
		dogButton.setInScreenElementPosition(new Vector2(Screen.width * (buttonIndex + 1) / 5f, Screen.height / 2f));
		return dogButton;
	}
	
	void OnGUI ()
	{
		for(int i = 0; i < _dogButtons.Length; i++)
		{
			// The empty label leaves the button's look to elementStyle alone.
			if(GUI.Button(_dogButtons[i].elementRect, string.Empty, _dogButtons[i].elementStyle))
			{
				// The dog type is set before the level loads.
				_gameController.selectedDogType = (Dog.dogTypes)i;
				_gameController.initializeVariables();
				Application.LoadLevel("Level");
			}
		}
	}
}
