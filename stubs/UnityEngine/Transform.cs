// Stand-in for Unity's Transform (the engine is not in this project): the scene tree and local placement.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		private Transform parentTransform;
		private List<Transform> children = new List<Transform>();
		
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if(parentTransform != null)
				{
					parentTransform.children.Remove(this);
				}
				parentTransform = value;
				if(value != null)
				{
					value.children.Add(this);
				}
			}
		}
		
		/// <summary>
		/// Unity also applies each parent's rotation and scale; this stub only sums local positions
		/// up the parents.
		/// </summary>
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
		}
		
		public void Rotate(Vector3 eulers)
		{
			localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers);
		}
		
		public Transform GetChild(int index)
		{
			return children[index];
		}
		
		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}
}
