using UnityEngine;

/// <summary>
/// First script of the Main scene to wake. Holds the game state and the scene's key objects behind
/// static accessors, and starts each round.
/// </summary>
public class GameCore : MonoBehaviour
{
	public HeroView				hero;
	public CandyView			candy;
	public CandyView			candySuperSpeed;
	public CandyView			candyGhost;
	public GameObject			gamePlay;

	static GameCore				instance;
	static IGame				game;

	public static IGame Game
	{
		get { return game; }
	}

	public static HeroView Hero
	{
		get { return instance.hero; }
	}

	public static CandyView Candy
	{
		get { return instance.candy; }
	}

	public static CandyView CandySuperSpeed
	{
		get { return instance.candySuperSpeed; }
	}

	public static CandyView CandyGhost
	{
		get { return instance.candyGhost; }
	}

	/// <summary>
	/// Effects and projectiles are parented to this object.
	/// </summary>
	public static GameObject GamePlay
	{
		get { return instance.gamePlay; }
	}

	void Awake()
	{
		instance	= this;
		game		= new Game();
	}

	/// <summary>
	/// Destroys every gameplay object that is a projectile.
	/// </summary>
	public static void RemoveAllProjectiles()
	{
		foreach (GameObject obj in game.GameplayObjects.ToArray())
		{
			if (obj.GetComponent<ProjectileView>() != null)
			{
				Destroy(obj);
			}
		}
	}

	/// <summary>
	/// Sends every enemy, whatever its view, back to its parking spot.
	/// </summary>
	public static void UnSummonAllEnemies()
	{
		foreach (GameObject enemy in game.Enemies)
		{
			enemy.SendMessage("UnSummon");
		}
	}

	/// <summary>
	/// Begins a round. Rendering is marked done before the game-over flag drops, so the listeners
	/// of that flag (candies, score HUD, power-up timer) see a running game.
	/// </summary>
	public static void StartGame()
	{
		RemoveAllProjectiles();
		UnSummonAllEnemies();
		Hero.Reset();

		game.Score				= 0;
		game.IsDoneRendering	= true;
		game.IsGameOver			= false;

		Candy.RandomizePosition();
		EnemySummoner.StartRocketEngines();
	}
}
