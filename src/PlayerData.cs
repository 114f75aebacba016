/*
 * Keeps the player's selections, balances and flags in static fields that other code reads and
 * writes directly. SaveAll copies each one into PlayerPrefs under its own field name and then
 * saves; nothing in this class reads them back.
 */
using UnityEngine;

/// <summary>
/// The player's saved state.
/// </summary>
public static class PlayerData
{
	public static int CharacterSelected;
	public static int CharacterCostumeSelected;
	public static int BikeSelected;
	public static int GliderSelected;
	public static int SignedInToFacebook;
	public static int Coins;
	public static int Gems;
	public static int Helmet;
	
	public static void SaveAll()
	{
		PlayerPrefs.SetInt("CharacterSelected", CharacterSelected);
		PlayerPrefs.SetInt("CharacterCostumeSelected", CharacterCostumeSelected);
		PlayerPrefs.SetInt("BikeSelected", BikeSelected);
		PlayerPrefs.SetInt("GliderSelected", GliderSelected);
		PlayerPrefs.SetInt("SignedInToFacebook", SignedInToFacebook);
		PlayerPrefs.SetInt("Coins", Coins);
		PlayerPrefs.SetInt("Gems", Gems);
		PlayerPrefs.SetInt("Helmet", Helmet);
		PlayerPrefs.Save();
	}
}
