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

	[Fact]
	public void TheCandyIsNeverPlacedWithinTwoUnitsOfTheHeroOrAnEnemy()
	{
		StartRound();
		for (int i = 0; i < 6; i++)
		{
			EnemySummoner.SummonEnemy(EnemyType.None);
		}

		for (int i = 0; i < 300; i++)
		{
			GameCore.Candy.RandomizePosition();
			Vector3 candy = GameCore.Candy.transform.position;
			Assert.True(Vector3.Distance(candy, Hero.transform.position) > 2);
			Assert.All(GameCore.Game.Enemies, enemy => Assert.True(Vector3.Distance(candy, enemy.transform.position) > 2));
		}
	}

	[Fact]
	public void AnExhaustedTypeDrawsAnotherUnlessTheTallyUpToItIsEmpty()
	{
		StartRound();
		for (int i = 0; i < 3; i++)
		{
			Assert.NotNull(Summon<Enemy3View>(EnemyType.Enemy2));
		}
		EnemySummoner.SummonEnemy(EnemyType.Enemy2);
		Assert.Equal(4, Summoned().Count);

		while (GameCore.Game.Enemy1Collection.Exists(enemy => !enemy.GetComponent<Enemy1View>().isSummoned))
		{
			GameCore.Game.Enemy1Collection.Find(enemy => !enemy.GetComponent<Enemy1View>().isSummoned).GetComponent<Enemy1View>().Summon();
		}
		int summoned = Summoned().Count;
		EnemySummoner.SummonEnemy(EnemyType.Enemy1);
		Assert.Equal(summoned, Summoned().Count);
	}

	[Fact]
	public void AScoreThatOnlyEqualsTheBestIsNoNewRecord()
	{
		PlayerPrefs.SetInt("BestScore", 3);
		PlayerPrefs.Save();
		StartRound();
		GameCore.Game.Score = 3;
		GameCore.Game.IsGameOver = true;
		Commands.Wait(4);

		Assert.Contains("label GameOverScore: 3", Commands.Look());
		Assert.False(Scenes.GameOver.newRecord.activeInHierarchy);
		Assert.DoesNotContain("newrecord", Printed());
	}

	[Fact]
	public void AnInterstitialIsRequestedAtLeastEveryFourthGameOver()
	{
		StartRound();
		int sinceRequest = 0;
		int requests = 0;
		for (int round = 0; round < 12; round++)
		{
			Printed();
			GameCore.StartGame();
			GameCore.Game.IsGameOver = true;
			bool requested = Printed().Contains("ad: interstitial requested");
			sinceRequest = requested ? 0 : sinceRequest + 1;
			requests += requested ? 1 : 0;
			Assert.True(sinceRequest < 4);
		}
		Assert.True(requests < 12);
	}

	[Fact]
	public void GhostModeSparesTheHeroUntilItEnds()
	{
		StartRound();
		GameCore.Candy.ResetPosition();
		Hero.ActivateGhostMode();
		Enemy1View enemy = Summon<Enemy1View>(EnemyType.Enemy1);
		Commands.Touch(enemy.transform.position.x, enemy.transform.position.y);
		Assert.True(WaitUntil(() => Vector3.Distance(enemy.transform.position, Hero.transform.position) < 0.5f, 3));
		Commands.Wait(0.2f);
		Assert.False(GameCore.Game.IsGameOver);

		Commands.Release();
		Commands.Wait(Hero.ghostModeDuration);
		Assert.False(Hero.isInGhostMode);
		Commands.Touch(-6, 0);
		Commands.Wait(1.5f);
		Commands.Touch(enemy.transform.position.x, enemy.transform.position.y);
		Assert.True(WaitUntil(() => GameCore.Game.IsGameOver, 5));
	}

	[Fact]
	public void ADesktopPlayerDoesNotPostTheBestScore()
	{
		Application.platform = RuntimePlatform.WindowsPlayer;
		new Game().BestScore = 5;

		Assert.DoesNotContain("leaderboard", Printed());
	}
}
