using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Enemy summon percentage.
/// This class holds the chance, in percent, of
/// each enemy type being picked when an enemy is
/// summoned at random.
/// </summary>
public class EnemySummonPercentage
{
	public static int Enemy1SummonPercentage 	= 30;
	public static int Enemy2SummonPercentage 	= 20;
	public static int Enemy3SummonPercentage 	= 20;
	public static int Enemy4SummonPercentage 	= 15;
	public static int Enemy5SummonPercentage 	= 15;
}

/// <summary>
/// Enemy summoner.
/// This class is used to summon the enemies to fly-in the
/// game stage.
/// </summary>
public class EnemySummoner : MonoBehaviour
{
	public GameObject enemy1Prefab;
	public GameObject enemy2Prefab;
	public GameObject enemy3Prefab;
	public GameObject enemy4Prefab;
	public GameObject enemy5Prefab;

	public MainMenuController mainMenuController;
	
	public RocketTimer rocketTimer;
	
	public static EnemySummoner instance = null;

	public static RocketTimer RocketTimer
	{
		get{ return instance.rocketTimer; }
	}

	void Awake ()
	{
		instance = this;
	}

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		StartHardRender();
	}

	/// <summary>
	/// Summons the enemy.
	/// This summons the enemy to the game field.
	/// The enemies are summoned randomly or depending on the needed
	/// summoned enemy. If there is no more enemies available
	/// for summoning, nothing is summoned.
	/// </summary>
	public static void SummonEnemy(EnemyType enemyType=EnemyType.None)
	{
		// since there is no parameter summoned into the method, randomized
		// the type of enemy to be summoned.
		if(enemyType == EnemyType.None)
		{
			// The picked type may have no free enemy; in that case nothing is summoned on this
			// call.
			enemyType = instance.RandomizeEnemy();
		}
		
		// this summons the enemy of the chosen type.
		if(enemyType == EnemyType.Enemy1 && GameCore.Game.Enemy1Collection.Count > 0 && instance.GetUnsummonedCount(EnemyType.Enemy1) > 0)
		{
			instance.Summon(GameCore.Game.Enemy1Collection);

		}else if(enemyType == EnemyType.Enemy2 && GameCore.Game.Enemy2Collection.Count > 0 && instance.GetUnsummonedCount(EnemyType.Enemy2) > 0)
		{
			instance.Summon(GameCore.Game.Enemy2Collection);

		}else if(enemyType == EnemyType.Enemy3 && GameCore.Game.Enemy3Collection.Count > 0 && instance.GetUnsummonedCount(EnemyType.Enemy3) > 0)
		{
			instance.Summon(GameCore.Game.Enemy3Collection);

		}else if(enemyType == EnemyType.Enemy4 && GameCore.Game.Enemy4Collection.Count > 0 && instance.GetUnsummonedCount(EnemyType.Enemy4) > 0)
		{
			instance.Summon(GameCore.Game.Enemy4Collection);
			
		}else if(enemyType == EnemyType.Enemy5 && GameCore.Game.Enemy5Collection.Count > 0 && instance.GetUnsummonedCount(EnemyType.Enemy5) > 0)
		{
			instance.Summon(GameCore.Game.Enemy5Collection);
			
		}
	}

	/// <summary>
	/// Summons the first unsummoned enemy of the given
	/// collection. If none of them can be summoned,
	/// another enemy type is picked at random.
	/// </summary>
	/// <param name="enemyCollection">Enemy collection.</param>
	void Summon (List<GameObject> enemyCollection)
	{
		// cntr indexes a list that is picked by the view type found, not necessarily
		// enemyCollection itself, so the lists' orders must match.
		int cntr = 0;
		foreach(GameObject obj in enemyCollection)
		{
			if(obj.GetComponent<Enemy1View>() != null)
			{
				if(GameCore.Game.Enemy1Collection[cntr].GetComponent<Enemy1View>().isSummoned == false)
				{
					GameCore.Game.Enemy1Collection[cntr].GetComponent<Enemy1View>().Summon();
					SoundAndMusicController.PlaySFX(SFX.bottle);
					return;
				}
			}else if(obj.GetComponent<Enemy3View>() != null)
			{
				if(GameCore.Game.Enemy2Collection[cntr].GetComponent<Enemy3View>().isSummoned == false)
				{
					GameCore.Game.Enemy2Collection[cntr].GetComponent<Enemy3View>().Summon();
					SoundAndMusicController.PlaySFX(SFX.bottle);
					return;
				}
				
			}else if(obj.GetComponent<Enemy2View>() != null)
			{
				if(GameCore.Game.Enemy3Collection[cntr].GetComponent<Enemy2View>().isSummoned == false)
				{
					GameCore.Game.Enemy3Collection[cntr].GetComponent<Enemy2View>().Summon();
					SoundAndMusicController.PlaySFX(SFX.bottle);
					return;
				}
			}else if(obj.GetComponent<Enemy4View>() != null)
			{
				if(GameCore.Game.Enemy4Collection[cntr].GetComponent<Enemy4View>().isSummoned == false)
				{
					GameCore.Game.Enemy4Collection[cntr].GetComponent<Enemy4View>().Summon();
					SoundAndMusicController.PlaySFX(SFX.bottle);
					return;
				}
			}else if(obj.GetComponent<Enemy5View>() != null)
			{
				if(GameCore.Game.Enemy5Collection[cntr].GetComponent<Enemy5View>().isSummoned == false)
				{
					GameCore.Game.Enemy5Collection[cntr].GetComponent<Enemy5View>().Summon();
					SoundAndMusicController.PlaySFX(SFX.bottle);
					return;
				}
			}
			cntr++;
		}
		// This re-rolls a random type when every enemy in the list is already summoned; the guard
		// in SummonEnemy keeps this from recursing without end.
		SummonEnemy(EnemyType.None);
	}

	/// <summary>
	/// Gets the unsummoned count.
	/// This counts the unsummoned enemies of every
	/// collection up to and including the one denoted
	/// by the parameter of the method.
	/// </summary>
	/// <returns>The unsummoned count.</returns>
	int GetUnsummonedCount(EnemyType enemyType)
	{
		// The count is cumulative: the tally for a type also includes every free enemy of the
		// types before it.
		int cnt = 0;
		foreach(GameObject obj in GameCore.Game.Enemy1Collection)
		{
			if(obj.GetComponent<Enemy1View>().isSummoned == false)
			{
				cnt++;
			}
		}

		if(enemyType == EnemyType.Enemy1)
		{
			return cnt;
		}

		foreach(GameObject obj in GameCore.Game.Enemy2Collection)
		{
			if(obj.GetComponent<Enemy3View>().isSummoned == false)
			{
				cnt++;
			}
		}

		if(enemyType == EnemyType.Enemy2)
		{
			return cnt;
		}

		foreach(GameObject obj in GameCore.Game.Enemy3Collection)
		{
			if(obj.GetComponent<Enemy2View>().isSummoned == false)
			{
				cnt++;
			}
		}

		if(enemyType == EnemyType.Enemy3)
		{
			return cnt;
		}

		foreach(GameObject obj in GameCore.Game.Enemy4Collection)
		{
			if(obj.GetComponent<Enemy4View>().isSummoned == false)
			{
				cnt++;
			}
		}

		if(enemyType == EnemyType.Enemy4)
		{
			return cnt;
		}

		foreach(GameObject obj in GameCore.Game.Enemy5Collection)
		{
			if(obj.GetComponent<Enemy5View>().isSummoned == false)
			{
				cnt++;
			}
		}

		return cnt;
	}

	/// <summary>
	/// Randomizes the type of enemy to be summoned,
	/// using the percentages held in EnemySummonPercentage.
	/// </summary>
	EnemyType RandomizeEnemy()
	{
		// The int Range excludes its maximum, so this gives 1 to 100, one chance per percent.
		int randomizedInt = UnityEngine.Random.Range(1, 101);
		
		// Each band ends at the running sum of the percentages, for example Enemy2 covers 31 to
		// 50.
		if(randomizedInt >= 1 && randomizedInt <= EnemySummonPercentage.Enemy1SummonPercentage)
		{
			return EnemyType.Enemy1;
		}else if(randomizedInt > EnemySummonPercentage.Enemy1SummonPercentage && randomizedInt <= (EnemySummonPercentage.Enemy2SummonPercentage + EnemySummonPercentage.Enemy1SummonPercentage))
		{
			return EnemyType.Enemy2;
			
		}else if(randomizedInt > (EnemySummonPercentage.Enemy1SummonPercentage + EnemySummonPercentage.Enemy2SummonPercentage) && randomizedInt <= (EnemySummonPercentage.Enemy3SummonPercentage + EnemySummonPercentage.Enemy1SummonPercentage + EnemySummonPercentage.Enemy2SummonPercentage))
		{
			return EnemyType.Enemy3;
			
		}else if(randomizedInt > (EnemySummonPercentage.Enemy1SummonPercentage + EnemySummonPercentage.Enemy2SummonPercentage + EnemySummonPercentage.Enemy3SummonPercentage) && randomizedInt <= (EnemySummonPercentage.Enemy4SummonPercentage + EnemySummonPercentage.Enemy1SummonPercentage + EnemySummonPercentage.Enemy2SummonPercentage + EnemySummonPercentage.Enemy3SummonPercentage))
		{
			return EnemyType.Enemy4;
		}else if(randomizedInt > (EnemySummonPercentage.Enemy1SummonPercentage + EnemySummonPercentage.Enemy2SummonPercentage + EnemySummonPercentage.Enemy3SummonPercentage + EnemySummonPercentage.Enemy4SummonPercentage) && randomizedInt <= (EnemySummonPercentage.Enemy5SummonPercentage + EnemySummonPercentage.Enemy1SummonPercentage + EnemySummonPercentage.Enemy2SummonPercentage + EnemySummonPercentage.Enemy3SummonPercentage + EnemySummonPercentage.Enemy4SummonPercentage))
		{
			return EnemyType.Enemy5;
		}

		// This is reached only when the percentages add up to less than the value that was rolled.
		return EnemyType.Enemy1;
	}

	public static Vector3 GetPosition()
	{
		Vector3 randomizedPosition = instance.GetRandomizedPosition();
		// If the hero stands where no point in the box is more than 2 units away, this loop never
		// ends.
		while(Vector3.Distance(randomizedPosition, GameCore.Hero.gameObject.transform.position) <= 2)
		{
			randomizedPosition = instance.GetRandomizedPosition();
		}
		return randomizedPosition;
	}

	/// <summary>
	/// Gets the randomized position.
	/// </summary>
	Vector3 GetRandomizedPosition()
	{
		float minRandomX = -5.5f;
		float maxRandomX = 5.5f;
		
		float minRandomY = -2.9f;
		float maxRandomY = 3.3f;
		
		// The float Range includes both ends, so the box is x from -5.5 to 5.5 and y from -2.9 to
		// 3.3.
		float randomX = UnityEngine.Random.Range(minRandomX, maxRandomX);
		float randomY = UnityEngine.Random.Range(minRandomY, maxRandomY);
		
		return new Vector3(randomX, randomY, 0);
	}
	
	/// <summary>
	/// Starts the coroutine that waits a few seconds
	/// and then resets the game to the main menu.
	/// </summary>
	void StartHardRender()
	{
		// Start runs after every Awake, so instance is already set here.
		StartCoroutine(instance.HardRenderEnemy());
	}
	
	IEnumerator HardRenderEnemy()
	{
		yield return new WaitForSeconds(3f);
		instance.Reset();
	}
	
	public void Reset()
	{
		GameCore.RemoveAllProjectiles();
		GameCore.UnSummonAllEnemies();
		mainMenuController.blackPreloadSprite.enabled = true;
		ScreenController.GetScreen(ScreenKey.ScoreHUD).SetActive(false);
		GameCore.Hero.Reset();
		ScreenController.ShowScreen(ScreenKey.MainMenu, GameCore.Hero.ResetMainMenu);
		SoundAndMusicController.PlayBGM(BGM.run_amok, true);
	}

	/// <summary>
	/// Start the rocket's processing timer.
	/// When the timer is stopped, this invokes
	/// the missile launch in the scene.
	/// </summary>
	public static void StartRocketEngines()
	{
		instance.StartProcessRocketEngine();
	}

	/// <summary>
	/// Starts the process the rocket engine.
	/// This triggers the rocket to countdown
	/// with the rocket's processing timer.
	/// </summary>
	void StartProcessRocketEngine()
	{
		instance.rocketTimer.StartRocket();
	}
}
