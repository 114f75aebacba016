using UnityEngine;

/// <summary>
/// The base of the game's menus: a panel that the menu manager shows and hides, and the device's back key.
/// </summary>
public abstract class IMenu : MonoBehaviour
{
	public GameObject Panel;
	
	public virtual void Show()
	{
		Panel.SetActive(true);
	}
	
	public virtual void Hide()
	{
		Panel.SetActive(false);
	}
	
	public abstract void OnBackButtonPressed();
	
	public bool IsPanelShowing()
	{
		return Panel.activeSelf;
	}
}
