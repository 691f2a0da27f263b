// Stand-in for the Google Play Games service (leaderboard and achievements, not rebuilt): keeps each
// leaderboard's best score and each achievement's progress in memory and prints what it receives.
using System;
using System.Collections.Generic;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> progress = new Dictionary<string, double>();

		public void ReportScore(long score, string leaderboardId)
		{
			scores.TryGetValue(leaderboardId, out long best);
			scores[leaderboardId] = Math.Max(best, score);
			Console.WriteLine("leaderboard " + leaderboardId + ": " + score);
		}

		/// <summary>Progress in percent; 100 unlocks.</summary>
		public void ReportProgress(string achievementId, double percent)
		{
			progress[achievementId] = percent;
			Console.WriteLine("achievement " + achievementId + (percent >= 100 ? " unlocked" : ": " + percent + "%"));
		}

		public void IncrementAchievement(string achievementId, int steps)
		{
			progress.TryGetValue(achievementId, out double done);
			progress[achievementId] = done + steps;
			Console.WriteLine("achievement " + achievementId + " +" + steps + " (" + (done + steps) + ")");
		}
	}
}
