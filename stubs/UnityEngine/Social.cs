// Stand-in for Unity's Social: hands on to the active platform (set by PlayGamesPlatform.Activate); none active, nothing is recorded.
using GooglePlayGames;

namespace UnityEngine;

public static class Social
{
	public static PlayGamesPlatform Active;

	public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
	{
		if (Active == null)
			callback(false);
		else
			Active.ReportProgress(achievementID, progress, callback);
	}

	public static void ShowAchievementsUI() { Active?.ShowAchievementsUI(); }
	public static void ShowLeaderboardUI() { Active?.ShowLeaderboardUI(); }
}
