// Stand-in for Unity's MonoBehaviour (the engine is not in this project).
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Component
	{
		// Runs the routine to its end at once: every routine of this project ends without waiting.
		public void StartCoroutine(IEnumerator routine)
		{
			while(routine.MoveNext())
			{
			}
		}
	}
}
