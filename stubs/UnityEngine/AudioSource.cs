// Stand-in for Unity's AudioSource (the engine and the sound device are not in this project): logs the clip.
namespace UnityEngine
{
	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip)
		{
			Debug.Log("Sound: " + clip.name);
		}
	}
}
