/*
 * Plays the intro movie with its soundtrack and goes to the Menu scene when the movie stops or
 * when the skip button is pressed. _video must have a renderer whose main texture is a
 * MovieTexture; otherwise the casts throw InvalidCastException.
 */
using UnityEngine;

public class IntroController : MonoBehaviour {
	
	private const string SKIP_BUTTON_NORMAL_TEXTURE_PATH = "IntroTextures/SkipNormal";
	private const string SKIP_BUTTON_HOVER_TEXTURE_PATH = "IntroTextures/SkipHover";
	
	private Texture2D _skipButtonNormalTexture;
	private Texture2D _skipButtonHoverTexture;
	private GUIStyle _skipButtonStyle;
    public GameObject _video;
	
	void Awake ()
	{
		
		_skipButtonNormalTexture = Resources.Load(SKIP_BUTTON_NORMAL_TEXTURE_PATH) as Texture2D;
		_skipButtonHoverTexture = Resources.Load (SKIP_BUTTON_HOVER_TEXTURE_PATH) as Texture2D;
		
		_skipButtonStyle = new GUIStyle();
		_skipButtonStyle.normal.background = _skipButtonNormalTexture;
	    _skipButtonStyle.hover.background = _skipButtonHoverTexture;
        
        // Routes the movie's own audio clip through this object's AudioSource so that the sound
        // plays with the picture.
        audio.clip = ((MovieTexture)_video.renderer.material.mainTexture).audioClip;
        audio.Play();

        ((MovieTexture)_video.renderer.material.mainTexture).Play();   
	}
	
	void OnGUI ()
	{
		// The button takes 20% by 10% of the screen, with its top-left corner at 75% across and
		// 85% down.
		if(GUI.Button ( new Rect(Screen.width * 0.75f, Screen.height * 0.85f, Screen.width * 0.20f, Screen.height * 0.1f), string.Empty, _skipButtonStyle))
		{
			Application.LoadLevel("Menu");
		}
	}
	
	void Update()
    {
        // Goes to the menu on any frame when the movie is not playing.
        if (!((MovieTexture)_video.renderer.material.mainTexture).isPlaying)
        {
            Application.LoadLevel("Menu");
        }
    }

}
