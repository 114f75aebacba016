using UnityEngine;

/// <summary>
/// The bikes: a negative price is in gems, and a price of 0 is owned from the start. Bought bikes are
/// kept in PlayerPrefs.
/// </summary>
public class WingsData
{
	private static WingsData[] table =
	{
		new WingsData(0, "Bubbles' Bike", 1, 0),
		new WingsData(1, "Erica's Bike", 2, 3500),
		new WingsData(2, "Corey's Bike", 3, -25)
	};
	
	public int ID;
	public string Name;
	public int PosOnBar;
	public int Price;
	
	private WingsData(int id, string name, int posOnBar, int price)
	{
		ID = id;
		Name = name;
		PosOnBar = posOnBar;
		Price = price;
	}
	
	public static WingsData GetDataForID(int id)
	{
		return table[id];
	}
	
	public bool IsUnlocked
	{
		get { return PlayerPrefs.GetInt("Bike" + ID, Price == 0 ? 1 : 0) == 1; }
	}
	
	public bool IsEquipped
	{
		get { return PlayerData.BikeSelected == ID; }
	}
	
	public void UnlockAndSelect()
	{
		PlayerPrefs.SetInt("Bike" + ID, 1);
		PlayerData.BikeSelected = ID;
	}
}
