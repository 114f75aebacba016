// Stand-in for Unity's Animation (the engine is not in this project). No art ships, so every clip is a
// blank placeholder that ends at once: isPlaying is false by the next frame.
namespace UnityEngine
{
	public class Animation : Component
	{
		public string lastPlayed;
		
		public bool isPlaying
		{
			get { return false; }
		}
		
		public void Play(string animation)
		{
			lastPlayed = animation;
		}
	}
}
