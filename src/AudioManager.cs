using UnityEngine;

/// <summary>
/// Plays the collision sound each time the dog it was given touches something.
/// </summary>
public class AudioManager : MonoBehaviour {
	
	private const string COLLISION_SOUND_PATH = "Sounds/DogCollision";
	
	public void init(Dog dogBall)
	{
		AudioSource audioSource = gameObject.AddComponent<AudioSource>();
		audioSource.clip = Resources.Load(COLLISION_SOUND_PATH) as AudioClip;
		
		dogBall.ballCollisionEvent += ballCollisionHandler;
	}
	
	private void ballCollisionHandler(string name)
	{
		audio.Play();
	}
}
