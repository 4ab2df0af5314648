using UnityEngine;

/// <summary>
/// Gives the animator of its sprite object, which it adds on waking.
/// </summary>
public class SpriteResolver : MonoBehaviour {
	
	private SpriteAnimator _spriteAnimator;
	public SpriteAnimator spriteAnimator { get { return _spriteAnimator; } }
	
	void Awake ()
	{
		_spriteAnimator = gameObject.AddComponent<SpriteAnimator>();
	}
}
