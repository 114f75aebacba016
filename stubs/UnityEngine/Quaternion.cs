// Stand-in for Unity's Quaternion (the engine is not in this project): it keeps the euler angles.
namespace UnityEngine
{
	public struct Quaternion
	{
		public static readonly Quaternion identity = new Quaternion();
		
		public Vector3 eulerAngles;
		
		public static Quaternion Euler(Vector3 euler)
		{
			return new Quaternion { eulerAngles = euler };
		}
	}
}
