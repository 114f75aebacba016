// Replacement for 2D Toolkit's text mesh (tk2d is not in this project), written from the menu's calls.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	public string text;
	public Vector3 scale = Vector3.one;
}
