using UnityEngine;
using Prime31;

/// <summary>
/// Google Play Games ids and calls: the leaderboard, and an achievement for each ten levels cleared.
/// </summary>
public static class GSConfig
{
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	public static string[] AchievementIDs = new string[] {
		"YOUR_ACHIEVEMENT_10_LEVELS_ID",
		"YOUR_ACHIEVEMENT_20_LEVELS_ID",
		"YOUR_ACHIEVEMENT_30_LEVELS_ID",
		"YOUR_ACHIEVEMENT_40_LEVELS_ID"
	};

	public static void ShowLeaderBoard ()
	{
		PlayGameServices.showLeaderboard (LeaderBoardID);
	}

	public static void ShowAchievements ()
	{
		PlayGameServices.showAchievements ();
	}

	public static void CheckAchievments ()
	{
		// UnlockTheme1 is the next level to play, so one less is the number cleared.
		int cleared = PlayerPrefs.GetInt ("UnlockTheme1") - 1;
		for (int i = 0; i < AchievementIDs.Length; i++) {
			if (cleared >= (i + 1) * 10)
				PlayGameServices.unlockAchievement (AchievementIDs [i]);
		}
	}
}
