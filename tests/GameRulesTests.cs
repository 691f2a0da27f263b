using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Rules of Game and EnemySummoner that the jobs rest on.
/// </summary>
public class GameRulesTests : SceneTest
{
	[Fact]
	public void NegativeScoreIsClampedAndListenersGetTheClampedValue()
	{
		Game game = new Game();
		List<int> heard = new List<int>();
		game.OnScoreChanged += heard.Add;

		game.Score = 1;
		game.Score--;
		game.Score--;

		Assert.Equal(0, game.Score);
		Assert.Equal(new[] { 1, 0, 0 }, heard);
	}

	[Fact]
	public void BestScoreIsSavedToTheFileAndReadByANewGame()
	{
		new Game().BestScore = 12;

		PlayerPrefs.path = prefsFile;
		Assert.Equal(12, new Game().BestScore);
		Assert.Contains("BestScore=12", System.IO.File.ReadAllText(prefsFile));
	}

	[Fact]
	public void EnemyTypeBandsFollowTheSummonPercentagesOverOneToHundred()
	{
		MethodInfo randomize = typeof(EnemySummoner).GetMethod("RandomizeEnemy", BindingFlags.Instance | BindingFlags.NonPublic);
		EnemySummoner summoner = new EnemySummoner();
		Dictionary<EnemyType, int> counts = new Dictionary<EnemyType, int>();
		const int draws = 200000;
		for (int i = 0; i < draws; i++)
		{
			EnemyType type = (EnemyType)randomize.Invoke(summoner, null);
			counts[type] = counts.GetValueOrDefault(type) + 1;
		}

		int[] percentages = { EnemySummonPercentage.Enemy1SummonPercentage, EnemySummonPercentage.Enemy2SummonPercentage,
			EnemySummonPercentage.Enemy3SummonPercentage, EnemySummonPercentage.Enemy4SummonPercentage, EnemySummonPercentage.Enemy5SummonPercentage };
		for (int n = 0; n < 5; n++)
		{
			Assert.InRange(100.0 * counts[EnemyType.Enemy1 + n] / draws, percentages[n] - 0.5, percentages[n] + 0.5);
		}
	}
}
