// Replacement for 2D Toolkit's scrollable area (tk2d is not in this project), written from the menu's calls.
using System;
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	public float ContentLength;
	public float VisibleAreaLength;
	
	private float value;
	
	// The scroll position, 0 at the start of the content and 1 at its end.
	public float Value
	{
		get { return value; }
		set { this.value = Math.Clamp(value, 0f, 1f); }
	}
}
