// Stand-in for Unity's Resources (the engine is not in this project). No art ships: each load gives a
// blank placeholder model named after the path, with an Animation and two empty child parts.
namespace UnityEngine
{
	public static class Resources
	{
		public static Object Load(string path)
		{
			GameObject model = new GameObject(path);
			model.AddComponent<Animation>();
			new GameObject("Part1").transform.parent = model.transform;
			new GameObject("Part2").transform.parent = model.transform;
			return model;
		}
	}
}
