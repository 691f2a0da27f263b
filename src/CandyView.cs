/*
 * Candy pickup that places itself at random on the field, more than 2 units from the hero and from
 * every enemy, and reacts to 2D trigger contacts. When the hero touches it, shared eat effects
 * play and candyType decides the rest. A point candy scores, respawns and summons an enemy, while
 * a super-speed or ghost candy grants its power and parks itself outside the spawn area. When an
 * object tagged EnemyCandyEater touches it, the score drops by one, a minus effect shows and the
 * candy respawns. It registers as a gameplay object at Start and parks itself whenever a game-over
 * state ends.
 */
using UnityEngine;

public class CandyView : MonoBehaviour
{
	public CandyType candyType;
	
	//Effects
	public ParticleSystem plusOne;
	public ParticleSystem minusOne;
	
	private void Start()
	{
		GameCore.Game.AddGameplayObjects(gameObject);
		GameCore.Game.OnGameOverChanged += OnGameOver;
	}
	
	private void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= OnGameOver;
	}

	private void OnGameOver(bool isGameOver)
	{
		// Only leaving game over (isGameOver false) parks the candy; entering game over leaves it
		// where it is.
		if (isGameOver == true)
		{
			return;
		}
		ResetPosition();
	}
	
	public void RandomizePosition()
	{
		transform.position = GetPosition();
		// Rewinding before Play makes the scale tween restart from its first value on each
		// respawn.
		GetComponent<TweenScale>().ResetToBeginning();
		GetComponent<TweenScale>().Play();
	}
	
	public void ResetPosition()
	{
		// y = -10 lies outside the y range GetRandomizedPosition draws from (about -2.97 to 2.97),
		// so a parked candy is never inside the spawn area.
		transform.position = new Vector3(0, -10, transform.position.z);
	}
	
	private Vector3 GetPosition()
	{
		// Keeps drawing until the point is more than 2 units from the hero and from every enemy;
		// for example, a draw 1.5 units from the hero is discarded, while one 2.5 units from all
		// of them is kept.
		Vector3 newPosition = GetRandomizedPosition();
		
		
		//never spawn near the hero...
		while (Vector3.Distance(newPosition, GameCore.Hero.gameObject.transform.position) <= 2.0f || true == IsNearEnemies(newPosition))
		{
			newPosition = GetRandomizedPosition();
		}
		
		return newPosition;
	}
	
	/// <summary>
	/// Returns true at the first enemy within 2 units, inclusive; an empty Enemies collection gives
	/// false.
	/// </summary>
	private bool IsNearEnemies(Vector3 newPosition)
	{
		var enemies = GameCore.Game.Enemies;
		
		foreach (GameObject enemy in enemies)
		{
			if (Vector3.Distance(newPosition, enemy.transform.position) <= 2.0f)
			{
				return true;
			}
		}
		
		return false;
	}
	
	private Vector3 GetRandomizedPosition()
	{
		float leftEdge = -5.1158f;
		float rightEdge = 5.1232f;
		float bottomEdge = -2.9726f;
		float topEdge = 2.9682f;
		
		float x = Random.Range(leftEdge, rightEdge);
		float y = Random.Range(bottomEdge, topEdge);

		return new Vector3(x, y, 0);
	}
	
	private void OnTriggerEnter2D(Collider2D collidedObject)
	{	
		if (collidedObject.name == "Hero")
		{
			collidedObject.gameObject.GetComponent<HeroView>().ShowBehavior(HeroBehavior.EAT);
			// Deactivating then reactivating, followed by Clear and Play, restarts the particle
			// from the beginning even if a previous burst is still running; sortingOrder 30 draws
			// it in front of renderers with a lower order.
			GameCore.Hero.candyParticle.SetActive(false);
			GameCore.Hero.candyParticle.SetActive(true);
			GameCore.Hero.candyParticle.GetComponent<ParticleSystem>().Clear();
			GameCore.Hero.candyParticle.GetComponent<ParticleSystem>().Play();
			GameCore.Hero.candyParticle.GetComponent<ParticleSystem>().renderer.sortingOrder = 30;
			GameCore.Hero.ShowParticle();
			
			switch (candyType)
			{
			case CandyType.POINT:
				RandomizePosition();
				ShowPoint(true, collidedObject.transform.position);
				GameCore.Game.Score++;
				EnemySummoner.SummonEnemy(EnemyType.None);
				GooglePlayGamesController.UnlockAchievement(AchievementType.FIRST_CANDY);
				GooglePlayGamesController.IncrementAchievement(AchievementType.SWEET_TOOTH);
				GooglePlayGamesController.IncrementAchievement(AchievementType.GLUTTON);
				GooglePlayGamesController.IncrementAchievement(AchievementType.CHOMPER);
				break;
			case CandyType.SUPERSPEED:
				GameCore.Hero.ActivateSuperSpeed();
				// Power-up candies are parked rather than respawned; PowerUpTimer moves them back
				// onto the field.
				ResetPosition();
				if (GameCore.Game.IsDoneRendering == true)
				{
					SoundAndMusicController.PlaySFX(SFX.powerup);
				}
				break;
			case CandyType.GHOST:
				GameCore.Hero.ActivateGhostMode();
				ResetPosition();
				if (GameCore.Game.IsDoneRendering == true)
				{
					SoundAndMusicController.PlaySFX(SFX.powerup);
				}
				break;
			default:
				break;
			}
			
			if (GameCore.Game.IsDoneRendering == true)
			{
				SoundAndMusicController.PlaySFX(SFX.chomp);
			}
		} else if (true == collidedObject.tag.Equals("EnemyCandyEater")) {
			if (collidedObject.gameObject.GetComponent<Enemy2View>() != null)
			{
				collidedObject.gameObject.GetComponent<Enemy2View>().ShowBehavior("Enemy{0}_eat");
			}
			
			collidedObject.gameObject.GetComponent<Enemy2View>().candyParticle.SetActive(false);
			collidedObject.gameObject.GetComponent<Enemy2View>().candyParticle.SetActive(true);
			collidedObject.gameObject.GetComponent<Enemy2View>().candyParticle.GetComponent<ParticleSystem>().Stop();
			collidedObject.gameObject.GetComponent<Enemy2View>().candyParticle.GetComponent<ParticleSystem>().Play();
			collidedObject.gameObject.GetComponent<Enemy2View>().candyParticle.GetComponent<ParticleSystem>().renderer.sortingOrder = 30;
			ShowPoint(false, collidedObject.transform.position);
			// Game clamps the score at 0, so this never takes it below zero.
			GameCore.Game.Score--;
			RandomizePosition();
			EnemySummoner.SummonEnemy(EnemyType.None);
		}
	}
	
	/// <summary>
	/// Restarts the plus or minus effect and places it 0.7 units above the given position, so a
	/// contact at (1, 2, 0) shows it at (1, 2.7, 0).
	/// </summary>
	private void ShowPoint(bool isAdding, Vector3 position)
	{
		if (isAdding == true)
		{
			plusOne.gameObject.SetActive(false);
			plusOne.gameObject.SetActive(true);
			plusOne.Clear();
			plusOne.Play();
			plusOne.renderer.sortingOrder = 5;
			plusOne.gameObject.transform.position = new Vector3(position.x, position.y + 0.7f, position.z);			
		} else {
			minusOne.gameObject.SetActive(false);
			minusOne.gameObject.SetActive(true);
			minusOne.Clear();
			minusOne.Play();
			minusOne.renderer.sortingOrder = 5;
			minusOne.gameObject.transform.position = new Vector3(position.x, position.y + 0.7f, position.z);			
		}
	}
}
