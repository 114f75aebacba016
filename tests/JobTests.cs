/*
 * Runs xUnit tests that each open the character select menu through the host with given coins and
 * gems, tap items by name, and check the printed screen, the captured log lines and the statics of
 * PlayerData, GameData and PlayerPrefs. The base class clears those statics and PlayerPrefs before
 * every test, so anything set before Open, such as a selection or an unlock, is the saved state
 * the menu starts from.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job of the menu.
/// </summary>
public class JobTests : MenuTest
{
	/// <summary>
	/// Corey's second costume is priced -40, so it shows as a locked gem outfit even though the
	/// saved selection marks it equipped; 6000 coins prints with a thousands separator.
	/// </summary>
	[Fact]
	public void OpeningShowsBalancesTheSavedCostumeAndScrollsToTheSelection()
	{
		PlayerData.CharacterSelected = 2;
		PlayerData.CharacterCostumeSelected = 1;
		PlayerData.BikeSelected = 2;
		Open(6000, 40);
		
		Assert.Contains("Ads: banner shown", Log);
		Assert.Equal("== Select your character ==\nCorey: Equipped\nCoins 6,000, gems 40\n"
			+ "Outfits: Outfit1 off, Outfit2 on locked\nItems: Bubbles owned, Erica, Corey equipped\n"
			+ "Preview: Characters/Corey_1 playing Character_Picked", Screen);
		Assert.True(host.Menu.CharacterBikeManager.GetCharacter(2, 1).IsLoaded());
		Assert.Equal(0.3f, host.Menu.ScrollAreaCharacter.Value, 4);
		Assert.Equal(0.3f, host.Menu.ScrollAreaBike.Value, 4);
	}
	
	[Fact]
	public void PickingACharacterShowsItsPriceAndResetsTheOutfitRow()
	{
		Open(6000);
		// Outfit2 is picked first to show that choosing Erica returns the row to Outfit1; her
		// Outfit2, priced -15, stays locked.
		Tap("Outfit2", "Erica");
		
		Assert.Contains("Erica: 6,000 coins\n", Screen);
		Assert.Contains("Outfits: Outfit1 on, Outfit2 off locked\n", Screen);
		Assert.Contains("Preview: Characters/Erica_0", Screen);
	}
	
	[Fact]
	public void PickingACostumeShowsItsPreviewAndPrice()
	{
		Open();
		Tap("Outfit2");
		
		Assert.Contains("Bubbles: 2,500 coins\n", Screen);
		Assert.Contains("Outfits: Outfit1 off, Outfit2 on locked\n", Screen);
		Assert.Contains("Preview: Characters/Bubbles_1", Screen);
	}
	
	[Fact]
	public void BikesTabShowsTheBikeScrollWithTheEquippedBike()
	{
		Open();
		Tap("Bikes");
		
		Assert.Contains("== Select your bike ==\nBubbles' Bike: Equipped\n", Screen);
		Assert.Contains("Outfits: \nItems: BubblesBike owned equipped, EricaBike, CoreyBike\n", Screen);
		Assert.Contains("Preview: Bikes/BubblesBike_0", Screen);
		Assert.False(host.Menu.CharacterScroll.activeSelf);
	}
	
	[Fact]
	public void PickingABikeShowsItWithoutItsFirstTwoParts()
	{
		Open();
		Tap("Bikes", "CoreyBike");
		
		// Corey's Bike is priced -25, a gem price shown without its sign.
		Assert.Contains("Corey's Bike: 25 gems\n", Screen);
		Assert.Contains("Preview: Bikes/CoreyBike_0", Screen);
		// Children 0 and 1 of the placeholder model are Part1 and Part2 from the Resources stub.
		Assert.False(Preview.transform.GetChild(0).gameObject.activeSelf);
		Assert.False(Preview.transform.GetChild(1).gameObject.activeSelf);
	}
	
	[Fact]
	public void CharactersTabGoesBackToTheCharacters()
	{
		Open();
		Tap("Bikes", "Characters");
		
		Assert.Contains("== Select your character ==\nBubbles: Equipped\n", Screen);
		Assert.Contains("Preview: Characters/Bubbles_0", Screen);
		Assert.False(host.Menu.BikeScroll.activeSelf);
	}
	
	[Fact]
	public void OwnedItemsAreEquippedBySecondTapOrEquipButton()
	{
		// These unlocks select Erica and her bike, so Bubbles and her bike, priced 0, are owned
		// but not equipped.
		CharacterData.GetDataForID(1).UnlockAndSelect(0);
		WingsData.GetDataForID(1).UnlockAndSelect();
		Open();
		
		// The first tap on an owned item only picks it and offers Equip; the second equips it.
		Tap("Bubbles");
		Assert.Contains("Bubbles: Equip\n", Screen);
		Tap("Bubbles");
		Assert.Equal(0, PlayerData.CharacterSelected);
		Assert.Contains("Bubbles: Equipped\n", Screen);
		Assert.Contains("Items: Bubbles owned equipped, Erica owned, Corey\n", Screen);
		
		Tap("Bikes", "BubblesBike", "EquipButton");
		Assert.Equal(0, PlayerData.BikeSelected);
		Assert.Contains("Items: BubblesBike owned equipped, EricaBike owned, CoreyBike\n", Screen);
	}
	
	[Fact]
	public void BuyingTakesCoinsOrGemsUnlocksEquipsAndCounts()
	{
		// Traced: 7000 - 6000 leaves 1000 coins; Erica's second costume at -15 takes 40 gems to
		// 25; Corey's Bike at -25 takes 25 to 0. The skin achievement is still 0 after the first
		// costume and reaches 1 after the second.
		Open(7000, 40);
		Tap("Erica", "EquipButton");
		Assert.Contains("Erica: Equipped\nCoins 1,000, gems 40\n", Screen);
		Assert.Contains("Items: Bubbles owned, Erica owned equipped, Corey\n", Screen);
		Assert.Contains("Analytics: Purchase / Character / Erica Costume: 0 / 1", Log);
		Assert.Equal(0, PlayerPrefs.GetInt("AchievementPurchaseASkin"));
		
		Tap("Outfit2", "EquipButton");
		Assert.Equal((1000, 25, 1, 1), (PlayerData.Coins, PlayerData.Gems, PlayerData.CharacterCostumeSelected, PlayerPrefs.GetInt("AchievementPurchaseASkin")));
		Assert.Contains("Outfits: Outfit1 off, Outfit2 on\n", Screen);
		
		Tap("Bikes", "CoreyBike", "EquipButton");
		Assert.Equal((0, 2, 1), (GameData.GemsToSpend, PlayerData.BikeSelected, PlayerPrefs.GetInt("AchievementBuyBike")));
		Assert.Contains("Analytics: Purchase / Bike / Corey's Bike / 1", Log);
	}
	
	[Fact]
	public void TooFewCoinsBuysNothingAndOpensTheCoinPage()
	{
		// 100 coins falls short of 6000, so the coin page, page 2, opens instead; the gem page is
		// page 1.
		Open(100);
		Tap("Erica", "EquipButton");
		
		Assert.Contains("Menus: shop page 2 from Character Select", Log);
		Assert.Contains("Erica: 6,000 coins\nCoins 100,", Screen);
		Assert.False(CharacterData.GetDataForID(1).IsUnlocked(0));
	}
	
	[Fact]
	public void CoinsAndGemsButtonsOpenTheirShopPages()
	{
		Open();
		Tap("Coins", "Gems");
		
		Assert.Contains("Menus: shop page 2 from Character Select\nMenus: shop page 1 from Character Select", Log);
	}
	
	[Fact]
	public void ScrollArrowsMoveTheVisibleBar()
	{
		Open();
		// Two rights and a left end at the starting 0.3; the arrow on the bike tab leaves the
		// character bar as it was.
		Tap("ScrollRight", "ScrollRight", "ScrollLeft");
		Assert.Equal(0.3f, host.Menu.ScrollAreaCharacter.Value, 4);
		
		Tap("Bikes", "ScrollRight");
		Assert.Equal(0.3f, host.Menu.ScrollAreaBike.Value, 4);
		Assert.Equal(0.3f, host.Menu.ScrollAreaCharacter.Value, 4);
	}
	
	[Theory]
	[InlineData("BackButton")]
	[InlineData("escape")]
	public void BackReleasesTheModelsAndGoesToTheMainMenu(string key)
	{
		Open();
		Tap(key);
		
		// Both the back button and the device key play the back sound, hide the banner, go to the
		// main menu and release the cached models.
		Assert.Contains("Sound: MenuBack\nAds: banner hidden\nMenus: main menu", Log);
		Assert.Equal("[menu closed]", Screen);
		Assert.Null(Preview);
		Assert.False(host.Menu.CharacterBikeManager.GetCharacter(0, 0).IsLoaded());
	}
	
	[Fact]
	public void PlayRestartsTheGameAndShowsThePlayMenu()
	{
		Open();
		Tap("Play");
		
		Assert.Contains("Sound: MenuBongoTry\nAds: banner hidden\nGame: restarted\nMenus: play menu", Log);
		Assert.False(host.Menu.IsPanelShowing());
	}
	
	[Fact]
	public void EachFrameAnimatesTheCharacterOrTurnsTheBike()
	{
		Open();
		// The Animation stub never reports playing, so one frame later the pick clip has given way
		// to the select clip.
		Assert.Equal("Character_Picked", Preview.animation.lastPlayed);
		host.Frame();
		Assert.Equal("Character_Select_Screen", Preview.animation.lastPlayed);
		
		Tap("Bikes");
		host.Frame();
		Assert.Equal(182f, Preview.transform.localRotation.eulerAngles.y);
	}
	
	[Fact]
	public void FacebookRewardIsGrantedOnce()
	{
		Open(100);
		// The second tap adds nothing: 100 + 5000 gives 5100 coins and 5 helmets once, with the
		// flag set and the coins saved to PlayerPrefs.
		Tap("FacebookButton", "FacebookButton");
		
		Assert.Equal((5100, 5100, 5, 5, 1), (GameData.CoinsToSpend, PlayerData.Coins, GameData.HelmetQuantity, PlayerData.Helmet, PlayerData.SignedInToFacebook));
		Assert.Equal(5100, PlayerPrefs.GetInt("Coins"));
	}
}
