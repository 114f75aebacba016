// Stand-in for Unity's GameObject (the engine is not in this project): active state, layer, components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		
		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}
		
		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}
		
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		
		/// <summary>
		/// Unity runs a new behaviour's Awake inside AddComponent; this stub only creates and
		/// attaches the component.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}
		
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
	}
}
