// Replacement for 2D Toolkit's UI button (tk2d is not in this project), written from the menu's calls.
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;
	
	public void Tap()
	{
		if(OnClick != null)
		{
			OnClick();
		}
	}
}
