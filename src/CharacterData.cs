using UnityEngine;

/// <summary>
/// The characters, one price a costume: a negative price is in gems, and a price of 0 is owned from
/// the start. Bought costumes are kept in PlayerPrefs.
/// </summary>
public class CharacterData
{
	private static CharacterData[] table =
	{
		new CharacterData(0, "Bubbles", 1, 0, 2500),
		new CharacterData(1, "Erica", 2, 6000, -15),
		new CharacterData(2, "Corey", 3, -40, 3000)
	};
	
	public int ID;
	public string Name;
	public int PosOnBar;
	public int[] Price;
	
	private CharacterData(int id, string name, int posOnBar, params int[] price)
	{
		ID = id;
		Name = name;
		PosOnBar = posOnBar;
		Price = price;
	}
	
	public static CharacterData GetDataForID(int id)
	{
		return table[id];
	}
	
	public bool IsUnlocked(int costume)
	{
		return PlayerPrefs.GetInt("Character" + ID + "Costume" + costume, Price[costume] == 0 ? 1 : 0) == 1;
	}
	
	public bool IsEquipped(int costume)
	{
		return PlayerData.CharacterSelected == ID && PlayerData.CharacterCostumeSelected == costume;
	}
	
	public void UnlockAndSelect(int costume)
	{
		PlayerPrefs.SetInt("Character" + ID + "Costume" + costume, 1);
		PlayerData.CharacterSelected = ID;
		PlayerData.CharacterCostumeSelected = costume;
	}
}
