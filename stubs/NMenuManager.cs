// Stand-in for the game's menu flow (the main, play and shop menus and the game itself are not in this
// project): it keeps the open menus as a stack, and logs what the game would show.
using System.Collections.Generic;
using UnityEngine;

public class NMenuManager : MonoBehaviour
{
	public static NMenuManager Manager;
	
	private Stack<IMenu> menus = new Stack<IMenu>();
	
	void Awake()
	{
		Manager = this;
	}
	
	public void PushMenu(IMenu menu)
	{
		menus.Push(menu);
		menu.Show();
	}
	
	// Hides the top menu; showPrevious shows the one beneath it again.
	public void PopMenu(bool showPrevious = true)
	{
		menus.Pop().Hide();
		if(showPrevious && menus.Count > 0)
		{
			menus.Peek().Show();
		}
	}
	
	public void RestartGame()
	{
		Debug.Log("Game: restarted");
	}
	
	public void DisplayPlayMenu()
	{
		Debug.Log("Menus: play menu");
	}
	
	public void DisplayShopMenu(int page, string from)
	{
		Debug.Log("Menus: shop page " + page + " from " + from);
	}
	
	public void ClearToMainMenu()
	{
		Debug.Log("Menus: main menu");
	}
}
