using UnityEngine;

/// <summary>
/// The achievements' progress, kept in PlayerPrefs.
/// </summary>
public static class Achievements
{
	public static void AddProgressToAchievements(AchievementType type, int amount)
	{
		PlayerPrefs.SetInt("Achievement" + type, PlayerPrefs.GetInt("Achievement" + type) + amount);
	}
}
