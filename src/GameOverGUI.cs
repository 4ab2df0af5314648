/*
 * Shows the game over screen. It loads the winner's banner and the button textures once, in Awake,
 * from the winner stored in GameController. Each OnGUI pass draws the banner and a revenge button
 * that loads the Menu scene.
 */
using UnityEngine;

public class GameOverGUI : MonoBehaviour {
	
	private const string PLAYER_ONE_WIN_TEXTURE_PATH = "GameOverTextures/Player 1 Win";
	private const string PLAYER_TWO_WIN_TEXTURE_PATH = "GameOverTextures/Player 2 Win";
	private const string BUTTON_REVENGE_NORMAL_TEXTURE_PATH = "GameOverTextures/BtnRevengeNormal";
	private const string BUTTON_REVENGE_HOVER_TEXTURE_PATH = "GameOverTextures/BtnRevengeHover";
	
	private GUIStyle _buttonStyle;
	private Texture2D _playerWinnerTexture;
    private GameController _gameController;
	
	void Awake ()
	{
		_buttonStyle = new GUIStyle();
        _buttonStyle.normal.background = Resources.Load (BUTTON_REVENGE_NORMAL_TEXTURE_PATH) as Texture2D;
        _buttonStyle.hover.background = Resources.Load (BUTTON_REVENGE_HOVER_TEXTURE_PATH) as Texture2D;
        // The pressed state reuses the normal texture, so no third image is needed.
        _buttonStyle.active.background = Resources.Load (BUTTON_REVENGE_NORMAL_TEXTURE_PATH) as Texture2D;
        
        _gameController = GameController.getInstance();
        
		// If playerWinner is neither player, _playerWinnerTexture stays null.
		if(_gameController.playerWinner == Sofa.PlayerId.PLAYER_ONE)
		{
			_playerWinnerTexture = Resources.Load (PLAYER_ONE_WIN_TEXTURE_PATH) as Texture2D;
		}
		
		if(_gameController.playerWinner == Sofa.PlayerId.PLAYER_TWO)
		{
			_playerWinnerTexture = Resources.Load (PLAYER_TWO_WIN_TEXTURE_PATH) as Texture2D;
		}
	}
	
	void OnGUI ()
	{		
		// The vertical position 154 and height 292 are in fixed pixels, while the width follows
		// the screen.
		GUI.DrawTexture(new Rect(0, 154, Screen.width, 292), _playerWinnerTexture);
        
        // The button starts at 42% of the screen width and spans 20% of it; an empty label lets
        // the style's textures fill it.
        if(GUI.Button(new Rect(Screen.width * 0.42f, 475, Screen.width * 0.20f, 90), string.Empty, _buttonStyle))
        {
            Application.LoadLevel("Menu");
        }
	}
}
