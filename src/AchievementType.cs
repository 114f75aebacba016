/// <summary>
/// The achievements whose running counts Achievements keeps in PlayerPrefs, keyed by name.
/// </summary>
public enum AchievementType
{
	BuyBike,
	PurchaseASkin
}
