// Stand-in for Unity's AudioClip (the engine is not in this project): a named placeholder, no sound data.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}
}
