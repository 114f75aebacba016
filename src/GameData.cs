/// <summary>
/// The running totals of the game in play.
/// </summary>
public static class GameData
{
	public static int CoinsToSpend;
	public static int GemsToSpend;
	public static int HelmetQuantity;
	public static int CurrentBikeCostume;
	public static int CurrentGliderCostume;
}
