// Replacement for 2D Toolkit's UI toggle (tk2d is not in this project), written from the menu's calls.
// SetOn raises nothing, as the menu's toggle handlers set the toggles themselves; a tap flips and raises.
using System;
using UnityEngine;

public class tk2dUIToggleButton : MonoBehaviour
{
	public event Action<tk2dUIToggleButton> OnToggle;
	
	public bool IsOn { get; private set; }
	
	public void SetOn(bool value)
	{
		IsOn = value;
	}
	
	public void Tap()
	{
		IsOn = !IsOn;
		if(OnToggle != null)
		{
			OnToggle(this);
		}
	}
}
