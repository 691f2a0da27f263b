using GooglePlayGames;

/// <summary>
/// Posts to the Google Play Games leaderboard and achievements; an achievement's id is its name.
/// </summary>
public static class GooglePlayGamesController
{
	public const string LeaderboardId = "leaderboard_best_score";

	public static void PostScoreToLeaderboard(int score)
	{
		PlayGamesPlatform.Instance.ReportScore(score, LeaderboardId);
	}

	public static void UnlockAchievement(AchievementType achievement)
	{
		PlayGamesPlatform.Instance.ReportProgress(achievement.ToString(), 100.0);
	}

	public static void IncrementAchievement(AchievementType achievement)
	{
		PlayGamesPlatform.Instance.IncrementAchievement(achievement.ToString(), 1);
	}
}
