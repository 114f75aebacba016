/*
 * Tests open the menu with a coin and gem balance, tap named controls in order, then check the
 * rendered Screen text, the Log and the stored character and bike data.
 */
using Xunit;

/// <summary>
/// The rules that the jobs rest on, where breaking one would leave the job's own test passing.
/// </summary>
public class RuleTests : MenuTest
{
	[Fact]
	public void NegativePriceIsPaidInGemsAndTooFewGemsOpensTheGemPage()
	{
		Open(100000, 10);
		Tap("Corey");
		// Corey's price shows in gems, 40, more than the 10 held.
		Assert.Contains("Corey: 40 gems\n", Screen);
		
		Tap("EquipButton");
		// With 40 gems needed and 10 held, equipping opens shop page 1 only, and character 2 stays
		// locked with both balances unchanged.
		Assert.Contains("Menus: shop page 1 from Character Select", Log);
		Assert.DoesNotContain("shop page 2", Log);
		Assert.Contains("Coins 100,000, gems 10\n", Screen);
		Assert.False(CharacterData.GetDataForID(2).IsUnlocked(0));
	}
	
	[Fact]
	public void CostumeOfACharacterNotOwnedCannotBeBought()
	{
		Open(100000, 100);
		Tap("Erica", "Outfit2", "EquipButton");
		
		// Erica is not owned, so the costume shows the unlock prompt and nothing reaches the
		// Analytics log.
		Assert.Contains("Erica: Get Erica to unlock costumes!\nCoins 100,000, gems 100\n", Screen);
		Assert.False(CharacterData.GetDataForID(1).IsUnlocked(1));
		Assert.DoesNotContain("Analytics", Log);
	}
	
	[Fact]
	public void SecondTapOnALockedItemNeverBuysIt()
	{
		Open(100000, 100);
		Tap("Erica", "Erica", "Bikes", "EricaBike", "EricaBike");
		
		// Two taps each on Erica and EricaBike leave both balances and both selections at their
		// starting values.
		Assert.Equal((100000, 100, 0, 0), (GameData.CoinsToSpend, GameData.GemsToSpend, PlayerData.CharacterSelected, PlayerData.BikeSelected));
		Assert.False(WingsData.GetDataForID(1).IsUnlocked);
		Assert.DoesNotContain("Analytics", Log);
	}
	
	[Fact]
	public void SwitchingTabsShowsTheEquippedItemInsteadOfALockedOne()
	{
		Open();
		// Browsing locked Erica and EricaBike, then switching tabs, makes each tab show the
		// equipped Bubbles item again.
		Tap("Erica", "Bikes", "EricaBike", "Characters");
		Assert.Contains("Bubbles: Equipped\n", Screen);
		Tap("Bikes");
		Assert.Contains("Bubbles' Bike: Equipped\n", Screen);
	}
	
	[Fact]
	public void SwitchingTabsShowsABrowsedItemThatIsOwnedWithoutEquippingIt()
	{
		// With ID 1 of each kind owned and selected before Open, browsed Bubbles items show Equip
		// and a preview, while both selections stay at 1.
		CharacterData.GetDataForID(1).UnlockAndSelect(0);
		WingsData.GetDataForID(1).UnlockAndSelect();
		Open();
		Tap("Bubbles", "Bikes", "BubblesBike", "Characters");
		Assert.Contains("Bubbles: Equip\n", Screen);
		Assert.Contains("Preview: Characters/Bubbles_0", Screen);
		Tap("Bikes");
		
		Assert.Contains("Bubbles' Bike: Equip\n", Screen);
		Assert.Contains("Preview: Bikes/BubblesBike_0", Screen);
		Assert.Equal((1, 1), (PlayerData.CharacterSelected, PlayerData.BikeSelected));
	}
}
