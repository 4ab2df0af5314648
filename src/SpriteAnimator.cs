using UnityEngine;

/// <summary>
/// Plays the clip named after its sprite object's prefab (the name less "(Clone)"), frame by frame
/// at a fixed rate.
/// </summary>
public class SpriteAnimator : MonoBehaviour {
	
	private const int CLIP_FRAMES = 8;
	private const float FRAME_TIME = 0.05f;
	
	/// <summary>
	/// Called when a clip started with play has shown its last frame.
	/// </summary>
	public System.Action animationCompleteDelegate;
	
	private string _clipName;
	private bool _playing;
	private bool _loop;
	private bool _backwards;
	private int _currentFrame;
	private float _frameTimer;
	
	/// <summary>
	/// Plays the clip once; backwards runs it from its last frame to its first.
	/// </summary>
	public void play(bool backwards)
	{
		startClip(backwards, false);
	}
	
	/// <summary>
	/// Plays the clip over and over.
	/// </summary>
	public void playLoop(bool backwards)
	{
		startClip(backwards, true);
	}
	
	public bool isPlaying(string clipName)
	{
		return _playing && _clipName == clipName;
	}
	
	private void startClip(bool backwards, bool loop)
	{
		_clipName = gameObject.name.Replace("(Clone)", string.Empty);
		_backwards = backwards;
		_loop = loop;
		_playing = true;
		_currentFrame = firstFrame();
		_frameTimer = 0f;
	}
	
	private int firstFrame()
	{
		return _backwards ? CLIP_FRAMES - 1 : 0;
	}
	
	void Update ()
	{
		if(!_playing)
		{
			return;
		}
		
		_frameTimer += Time.deltaTime;
		if(_frameTimer < FRAME_TIME - 0.001f)
		{
			return;
		}
		_frameTimer -= FRAME_TIME;
		
		int nextFrame = _currentFrame + (_backwards ? -1 : 1);
		if(nextFrame >= 0 && nextFrame < CLIP_FRAMES)
		{
			_currentFrame = nextFrame;
		}
		else if(_loop)
		{
			_currentFrame = firstFrame();
		}
		else
		{
			_playing = false;
			if(animationCompleteDelegate != null)
			{
				animationCompleteDelegate();
			}
		}
	}
}
