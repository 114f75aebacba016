// Stand-in for Unity's Mathf (the engine is not in this project).
namespace UnityEngine
{
	public static class Mathf
	{
		public static float Max(float a, float b)
		{
			return System.Math.Max(a, b);
		}
	}
}
