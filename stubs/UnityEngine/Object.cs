// Stand-in for Unity's UnityEngine.Object (the engine is not in this project): a name, Instantiate and Destroy.
namespace UnityEngine
{
	public class Object
	{
		public string name;
		
		// A deep copy of a GameObject: its children, components, active state, layer and local transform.
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			copy.layer = source.layer;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			
			foreach(Component component in source.components)
			{
				if(!(component is Transform))
				{
					Component clone = (Component)component.MemberwiseClone();
					clone.gameObject = copy;
					copy.components.Add(clone);
				}
			}
			
			foreach(Transform child in source.transform)
			{
				((GameObject)Instantiate(child.gameObject)).transform.parent = copy.transform;
			}
			
			return copy;
		}
		
		// Takes a GameObject out of the scene.
		public static void Destroy(Object obj)
		{
			((GameObject)obj).transform.parent = null;
		}
	}
}
