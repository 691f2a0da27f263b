using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a gameplay job, driven through the host's scene, frames, the finger and the buttons.
/// </summary>
public class PlayJobTests : SceneTest
{
	[Fact]
	public void MainMenuShowsThreeSecondsAfterLoading()
	{
		Engine.LoadLevel("Main");
		Commands.Wait(2.9f);
		Assert.DoesNotContain("run_amok", Printed());
		Assert.True(ScreenController.GetScreen(ScreenKey.ScoreHUD).activeSelf);

		Commands.Wait(0.2f);
		Assert.Contains("music: run_amok (looping)", Printed());
		Assert.True(ScreenController.GetScreen(ScreenKey.MainMenu).activeSelf);
		Assert.False(ScreenController.GetScreen(ScreenKey.ScoreHUD).activeSelf);
		Assert.Empty(Summoned());
	}

	[Fact]
	public void PlayStartsARoundWithTheScoreAndABannerAndAPlacedCandy()
	{
		LoadMain();
		Printed();
		Click("Play");

		Assert.False(ScreenController.GetScreen(ScreenKey.MainMenu).activeSelf);
		Assert.Equal(0, GameCore.Game.Score);
		Assert.Contains("label Score: 0", Commands.Look());
		Assert.Contains("ad: banner shown", Printed());
		Assert.Equal(0f, ScreenController.GetScreen(ScreenKey.ScoreHUD).transform.position.x);
		Assert.True(Vector3.Distance(GameCore.Candy.transform.position, Hero.transform.position) > 2);
	}

	[Fact]
	public void DragWalksTheHeroFasterWithSuperSpeedAndReleaseStopsIt()
	{
		StartRound();
		GameCore.Candy.ResetPosition();
		Commands.Touch(0, 3);
		Commands.Wait(0.25f);
		float walked = Hero.transform.position.y;
		Assert.InRange(walked, 0.9f, 1.1f);
		Assert.Equal(HeroBehavior.WALK, Hero.heroSprite.CurrentClip.name);
		Assert.True(Vector3.Distance(new Vector3(0, 3, 0), Hero.heroMovement.fingerGlow.transform.position) < 0.1f);

		Commands.Release();
		Commands.Wait(0.25f);
		Assert.Equal(walked, Hero.transform.position.y);
		Assert.Equal(HeroBehavior.IDLE, Hero.heroSprite.CurrentClip.name);
		Assert.False(Hero.heroMovement.fingerGlow.activeSelf);

		Hero.ActivateSuperSpeed();
		Commands.Touch(0, 6);
		Commands.Wait(0.25f);
		Assert.True(Hero.transform.position.y - walked > 1.5f);
	}

	[Fact]
	public void EatingAPointCandyScoresAndSummonsAnEnemy()
	{
		StartRound();
		Vector3 candy = GameCore.Candy.transform.position;
		Printed();
		Commands.Touch(candy.x, candy.y);

		Assert.True(WaitUntil(() => GameCore.Game.Score == 1, 4));
		string printed = Printed();
		Assert.Contains("label Score: 1", Commands.Look());
		Assert.NotEqual(candy.ToString(), GameCore.Candy.transform.position.ToString());
		Assert.Single(Summoned());
		Assert.True(GameCore.Candy.plusOne.IsAlive());
		foreach (string line in new[] { "sound: bottle", "sound: chomp", "achievement FIRST_CANDY unlocked", "achievement SWEET_TOOTH +1", "achievement GLUTTON +1", "achievement CHOMPER +1" })
		{
			Assert.Contains(line, printed);
		}
	}

	[Fact]
	public void ASummonedEnemyAppearsAwayFromTheHeroPoofsThenRunsItsCycle()
	{
		StartRound();
		EnemySummoner.SummonEnemy(EnemyType.None);

		MonoBehaviour enemy = Assert.Single(Summoned());
		Assert.True(Vector3.Distance(enemy.transform.position, Hero.transform.position) > 2);
		Assert.Equal("Enemy{0}_poof", enemy.GetType().GetField("currentBehavior").GetValue(enemy));
		Commands.Wait(0.6f);
		Assert.NotEqual("Enemy{0}_poof", enemy.GetType().GetField("currentBehavior").GetValue(enemy));
	}

	[Fact]
	public void Enemy1JumpsAboutAtRandom()
	{
		StartRound();
		Hero.ActivateGhostMode();
		Enemy1View enemy = Summon<Enemy1View>(EnemyType.Enemy1);
		Vector3 start = enemy.transform.position;
		HashSet<string> seen = new HashSet<string>();

		WaitUntil(() => { seen.Add(enemy.currentBehavior); return false; }, 7);

		Assert.Contains("Enemy{0}_walk", seen);
		Assert.Contains("Enemy{0}_jump_after", seen);
		Assert.True(Vector3.Distance(start, enemy.transform.position) > 0.5f);
	}

	[Fact]
	public void TheCandyEaterHopsToTheCandyAndEatsIt()
	{
		StartRound();
		Hero.ActivateGhostMode();
		GameCore.Game.Score = 1;
		Vector3 candy = GameCore.Candy.transform.position;
		Enemy2View eater = Summon<Enemy2View>(EnemyType.Enemy3);

		Assert.True(WaitUntil(() => GameCore.Game.Score == 0, 8));
		Assert.Equal("Enemy{0}_eat", eater.currentBehavior);
		Assert.True(GameCore.Candy.minusOne.IsAlive());
		Assert.NotEqual(candy.ToString(), GameCore.Candy.transform.position.ToString());
		Assert.Equal(2, Summoned().Count);
	}

	[Fact]
	public void TheFollowerHopsAfterTheHeroAndRestsAfterItsHops()
	{
		StartRound();
		Hero.ActivateGhostMode();
		Enemy3View follower = Summon<Enemy3View>(EnemyType.Enemy2);
		Enemy3Movement movement = follower.GetComponent<Enemy3Movement>();
		float before = Vector3.Distance(follower.transform.position, Hero.transform.position);
		int hops = 0;
		string last = follower.currentBehavior;

		// Counts hops until the first rest, an idle that lasts most of fatigueDelay.
		float idleFor = 0;
		WaitUntil(() =>
		{
			if (follower.currentBehavior != last && follower.currentBehavior == "Enemy{0}_walk")
			{
				hops++;
			}
			idleFor = follower.currentBehavior == "Enemy{0}_idle" ? idleFor + Engine.FrameTime : 0;
			last = follower.currentBehavior;
			return idleFor > movement.fatigueDelay - 0.2f;
		}, 10);

		Assert.InRange(hops, 1, movement.jumpMaxCounter);
		Assert.True(idleFor > movement.fatigueDelay - 0.2f);
		Assert.True(Vector3.Distance(follower.transform.position, Hero.transform.position) < before - 1);
	}

	[Fact]
	public void Enemy4StartlesInRangeFollowsAndIdlesOutOfRange()
	{
		StartRound();
		Hero.ActivateGhostMode();
		GameCore.Candy.ResetPosition();
		Enemy4View enemy = Summon<Enemy4View>(EnemyType.Enemy4);
		Enemy4Movement movement = enemy.GetComponent<Enemy4Movement>();
		Commands.Wait(2);
		Assert.Equal("Enemy{0}_idle", enemy.currentBehavior);

		Commands.Touch(enemy.transform.position.x, enemy.transform.position.y);
		Assert.True(WaitUntil(() => enemy.currentBehavior == "Enemy{0}_startle", 3));
		Assert.True(enemy.startle.gameObject.activeSelf);
		Commands.Release();
		Vector3 startled = enemy.transform.position;
		Assert.True(WaitUntil(() => enemy.currentBehavior == "Enemy{0}_walk", 3));
		Assert.True(WaitUntil(() => Vector3.Distance(startled, enemy.transform.position) > 0.3f, 2));

		Vector3 away = enemy.transform.position.x > 0 ? new Vector3(-7, 0) : new Vector3(7, 0);
		Commands.Touch(away.x, away.y);
		Assert.True(WaitUntil(() => !movement.isTargetInRange, 4));
		Commands.Wait(movement.fatigueDelay + 2);
		Vector3 resting = enemy.transform.position;
		Commands.Wait(2);
		Assert.Equal("Enemy{0}_idle", enemy.currentBehavior);
		Assert.Equal(resting.ToString(), enemy.transform.position.ToString());
	}

	[Fact]
	public void Enemy5FacesTheHeroAndFiresProjectilesThatGoWhenOutOfBounds()
	{
		StartRound();
		Hero.ActivateGhostMode();
		GameCore.Candy.ResetPosition();
		Enemy5View enemy = Summon<Enemy5View>(EnemyType.Enemy5);
		Printed();
		Commands.Wait(0.1f);
		Assert.Equal(enemy.transform.position.x < Hero.transform.position.x ? -1 : 1, enemy.transform.localScale.x);

		Assert.True(WaitUntil(() => Projectiles().Count > 0, enemy.enemy5AttackController.attackDelay + 1));
		Assert.Contains("sound: pop", Printed());
		Assert.Equal("Enemy{0}_attack", enemy.currentBehavior);
		GameObject first = Projectiles()[0];
		Assert.True(WaitUntil(() => !Projectiles().Contains(first), 8));
		Assert.DoesNotContain(first, GameCore.Game.GameplayObjects);

		float delay = enemy.enemy5AttackController.attackDelay;
		GameCore.Game.IsPaused = true;
		Commands.Wait(delay + 0.5f);
		Printed();
		GameCore.Game.IsPaused = false;
		Assert.True(WaitUntil(() => Printed().Contains("sound: pop"), delay + 0.5f));

		Hero.ActivateGhostMode();
		GameCore.UnSummonAllEnemies();
		Commands.Wait(1);
		Summon<Enemy5View>(EnemyType.Enemy5);
		Printed();
		Commands.Wait(3 * delay);
		Assert.InRange(Printed().Split("sound: pop").Length - 1, 2, 3);
	}

	static List<GameObject> Projectiles()
	{
		return new List<GameObject>(System.Array.FindAll(Engine.Objects, gameObject => gameObject.GetComponent<ProjectileView>() != null));
	}

	[Fact]
	public void APowerUpCandyIsPlacedAndEatingItGivesItsPower()
	{
		StartRound();
		GameCore.Candy.ResetPosition();
		CandyView placed = null;
		Assert.True(WaitUntil(() => (placed = System.Array.Find(new[] { GameCore.CandySuperSpeed, GameCore.CandyGhost }, candy => candy.transform.position.y > -9)) != null, 34));
		Printed();

		Commands.Touch(placed.transform.position.x, placed.transform.position.y);
		Assert.True(WaitUntil(() => Hero.heroMovement.isFast || Hero.isInGhostMode, 4));
		Assert.Contains("sound: powerup", Printed());
		Assert.Equal(placed.candyType == CandyType.SUPERSPEED, Hero.heroMovement.isFast);
		Assert.Equal(placed.candyType == CandyType.GHOST, Hero.isInGhostMode);
		Assert.True(placed.transform.position.y < -9);
		Commands.Release();
		Commands.Wait(Hero.superSpeedDuration + 0.1f);
		Assert.False(Hero.heroMovement.isFast || Hero.isInGhostMode);
	}

	[Fact]
	public void RocketsFlyInOneAtATimeAndEndTheRoundOnTheHero()
	{
		StartRound();
		GameCore.Candy.ResetPosition();
		RocketMovement rocket = null;
		Assert.True(WaitUntil(() => (rocket = Scenes.Rockets.Find(r => r.gameObject.activeSelf)) != null, 11));
		Vector3 edge = rocket.transform.position;
		Assert.True(Vector3.Distance(edge, Vector3.zero) > 5);
		foreach (RocketMovement each in Scenes.Rockets)
		{
			Vector3 from = each.transform.position;
			Vector3 heading = each.transform.rotation * Vector3.left;
			Assert.True(Vector3.Distance(from + heading, Vector3.zero) < Vector3.Distance(from, Vector3.zero) - 0.9f);
		}

		int mostFlying = 0;
		WaitUntil(() => (mostFlying = System.Math.Max(mostFlying, Scenes.Rockets.FindAll(r => r.gameObject.activeSelf).Count)) > 0 && !rocket.gameObject.activeSelf, 8);
		Assert.False(rocket.gameObject.activeSelf);
		Assert.True(Vector3.Distance(edge, rocket.transform.position) < 0.1f);
		Assert.Equal(1, mostFlying);

		Assert.True(WaitUntil(() => (rocket = Scenes.Rockets.Find(r => r.gameObject.activeSelf)) != null, 11));
		GameCore.Game.IsPaused = true;
		Commands.Wait(0.1f);
		GameCore.Game.IsPaused = false;
		Commands.Wait(0.1f);
		Assert.True(rocket.particle.isPlaying);
		Vector3 meet = rocket.transform.position + rocket.transform.rotation * Vector3.left * 6;
		Commands.Touch(meet.x, meet.y);
		Assert.True(WaitUntil(() => GameCore.Game.IsGameOver, 4));
	}

	[Fact]
	public void TouchingAnEnemyEndsTheRoundAndTheGameOverScreenCountsUp()
	{
		StartRound();
		EatTheCandy();
		Printed();
		Enemy1View enemy = Summon<Enemy1View>(EnemyType.Enemy1);
		Commands.Touch(enemy.transform.position.x, enemy.transform.position.y);
		Assert.True(WaitUntil(() => GameCore.Game.IsGameOver, 3));
		Commands.Wait(0.1f);

		Assert.Equal(HeroBehavior.DEAD, Hero.heroSprite.CurrentClip.name);
		Assert.Equal(1f, Scenes.DeathFlash.value);
		List<Vector3> camera = new List<Vector3>();
		WaitUntil(() => { camera.Add(Scenes.MainCamera.transform.position); return false; }, 0.6f);
		Assert.All(camera, at => Assert.Equal(-500f, at.z));
		Assert.InRange(System.Linq.Enumerable.Max(camera, at => Vector3.Distance(at, camera[^1])), 0.2f, 1f);
		Assert.False(ScreenController.GetScreen(ScreenKey.ScoreHUD).activeSelf);
		string printed = Printed();
		Assert.Contains("ad: banner hidden", printed);
		Assert.Contains("music: gameover", printed);
		Assert.DoesNotContain("NO_CANDY", printed);

		List<string> shown = new List<string>();
		Assert.True(WaitUntil(() => { shown.Add(Scenes.GameOver.scoreLabel.text); return shown[^1] == "1"; }, 4));
		Assert.Contains("0", shown);
		Assert.True(ScreenController.GetScreen(ScreenKey.GameOver).activeSelf);
		Assert.False(Scenes.DeathFlash.gameObject.activeSelf);

		Click("PlayAgain");
		GameCore.Game.IsGameOver = true;
		Assert.Contains("achievement NO_CANDY unlocked", Printed());
	}

	[Fact]
	public void ANewRecordShowsTheBadgeAndIsSavedAndPosted()
	{
		StartRound();
		EatTheCandy();
		Printed();
		GameCore.Game.IsGameOver = true;
		Commands.Wait(3);

		Assert.True(Scenes.GameOver.newRecord.activeInHierarchy);
		Assert.True(Scenes.GameOver.newRecordParticleEffect.activeSelf);
		string printed = Printed();
		Assert.Contains("sound: newrecord", printed);
		Assert.Contains("leaderboard " + GooglePlayGamesController.LeaderboardId + ": 1", printed);
		Assert.Contains("label BestScore: 1", Commands.Look());
		PlayerPrefs.path = prefsFile;
		Assert.Equal(1, new Game().BestScore);
	}

	[Fact]
	public void PlayAgainStartsANewRoundAndHomeGoesBackToTheMenu()
	{
		StartRound();
		Commands.Touch(3, 3);
		Commands.Wait(0.3f);
		GameCore.Game.IsGameOver = true;
		Commands.Release();
		Commands.Wait(2.5f);
		Printed();

		Click("PlayAgain");
		Commands.Wait(0.1f);
		Assert.False(GameCore.Game.IsGameOver);
		Assert.Equal(0, GameCore.Game.Score);
		Assert.Equal(Vector3.zero.ToString(), Hero.transform.position.ToString());
		Assert.Equal(HeroBehavior.IDLE, Hero.heroSprite.CurrentClip.name);
		Assert.True(GameCore.Candy.transform.position.y > -9);
		Assert.Contains("music: run_amok (looping)", Printed());

		GameCore.Game.IsGameOver = true;
		Commands.Wait(2.5f);
		Click("Home");
		Assert.True(ScreenController.GetScreen(ScreenKey.MainMenu).activeSelf);
		Assert.False(ScreenController.GetScreen(ScreenKey.GameOver).activeSelf);
	}

	[Fact]
	public void TheCameraFollowsTheHeroInsideItsBounds()
	{
		StartRound();
		GameCore.Candy.ResetPosition();
		Commands.Touch(1, 1);
		Commands.Wait(1);
		Assert.Equal(Hero.transform.position.x, Scenes.MainCamera.transform.position.x, 0.1f);
		Assert.Equal(Hero.transform.position.y, Scenes.MainCamera.transform.position.y, 0.1f);

		Commands.Touch(7.5f, -4.5f);
		Commands.Wait(4);
		Rect bounds = Scenes.CameraMovement.scrollBounds;
		Vector3 low = Scenes.MainCamera.ScreenToWorldPoint(new Vector3(0, 0));
		Vector3 high = Scenes.MainCamera.ScreenToWorldPoint(new Vector3(Scenes.MainCamera.pixelWidth, Scenes.MainCamera.pixelHeight));
		Assert.True(high.x <= bounds.xMax + 0.01f && low.y >= bounds.yMin - 0.01f);
		Assert.True(high.x > bounds.xMax - 0.1f && low.y < bounds.yMin + 0.1f);
	}
}
