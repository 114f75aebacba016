using UnityEngine;

/// <summary>
/// Plays the game's sounds through the AudioSource beside it.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;
	
	void Awake()
	{
		Manager = this;
	}
	
	public void PlaySound(AudioClip clip)
	{
		gameObject.GetComponent<AudioSource>().PlayOneShot(clip);
	}
}
