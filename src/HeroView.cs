using UnityEngine;

/// <summary>
/// The hero's look and state: plays its clips, holds the power-ups, and ends the round when it
/// touches a summoned enemy, a projectile or a rocket while not in ghost mode.
/// </summary>
public class HeroView : MonoBehaviour
{
	public tk2dSpriteAnimator	heroSprite;
	public HeroMovement			heroMovement;
	public GameObject			candyParticle;
	public ParticleSystem[]		chompParticles;
	public DeathFlashController	deathFlash;

	//power-up lengths in seconds
	public float				superSpeedDuration;
	public float				ghostModeDuration;

	[HideInInspector]
	public bool					isInGhostMode;

	Vector3						startPosition;
	float						superSpeedTime;
	float						ghostModeTime;

	void Start()
	{
		startPosition			= transform.position;
	}

	/// <summary>
	/// Power-ups run out only while a round runs.
	/// </summary>
	void Update()
	{
		if (GameCore.Game.IsGameOver || GameCore.Game.IsPaused)
		{
			return;
		}

		if (superSpeedTime > 0)
		{
			superSpeedTime		-= Time.deltaTime;
			heroMovement.isFast	= superSpeedTime > 0;
		}

		if (ghostModeTime > 0)
		{
			ghostModeTime		-= Time.deltaTime;
			isInGhostMode		= ghostModeTime > 0;
		}
	}

	/// <summary>
	/// Plays the hero clip of that name (see HeroBehavior). Only eating ends by itself, going back to
	/// walking or standing as the finger says.
	/// </summary>
	public void ShowBehavior(string behavior)
	{
		heroSprite.Play(behavior);
		heroSprite.AnimationCompleted		= behavior == HeroBehavior.EAT ? FinishEating : null;
	}

	void FinishEating(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		if (GameCore.Game.IsGameOver)
		{
			return;
		}

		ShowBehavior(heroMovement.isWalking ? HeroBehavior.WALK : HeroBehavior.IDLE);
	}

	public void ShowParticle()
	{
		chompParticles[0].gameObject.SetActive(false);
		chompParticles[1].gameObject.SetActive(false);

		int index						= Random.Range(0, 2);
		chompParticles[index].gameObject.SetActive(true);

		chompParticles[index].renderer.sortingOrder = 3;
	}

	public void ActivateSuperSpeed()
	{
		heroMovement.isFast		= true;
		superSpeedTime			= superSpeedDuration;
	}

	public void ActivateGhostMode()
	{
		isInGhostMode			= true;
		ghostModeTime			= ghostModeDuration;
	}

	/// <summary>
	/// Back to the start spot, standing, with no power-up and no glow.
	/// </summary>
	public void Reset()
	{
		transform.position			= startPosition;
		heroMovement.isFast			= false;
		heroMovement.isWalking		= false;
		isInGhostMode				= false;
		superSpeedTime				= 0;
		ghostModeTime				= 0;
		heroMovement.fingerGlow.SetActive(false);
		ShowBehavior(HeroBehavior.IDLE);
	}

	/// <summary>
	/// Called when the main menu shows: the hero stands idle behind it.
	/// </summary>
	public void ResetMainMenu()
	{
		ShowBehavior(HeroBehavior.IDLE);
	}

	void OnTriggerEnter2D(Collider2D collidedObject)
	{
		if (GameCore.Game.IsGameOver || isInGhostMode)
		{
			return;
		}

		GameObject other = collidedObject.gameObject;
		if (IsSummonedEnemy(other) || other.GetComponent<ProjectileView>() != null || other.GetComponent<RocketView>() != null)
		{
			GameCore.Game.IsGameOver = true;
			Tk2dCameraController.Instance.ShakeCamera();
			deathFlash.gameObject.SetActive(true);
			deathFlash.TweenBack();
		}
	}

	bool IsSummonedEnemy(GameObject other)
	{
		Enemy1View enemy1 = other.GetComponent<Enemy1View>();
		Enemy2View enemy2 = other.GetComponent<Enemy2View>();
		Enemy3View enemy3 = other.GetComponent<Enemy3View>();
		Enemy4View enemy4 = other.GetComponent<Enemy4View>();
		Enemy5View enemy5 = other.GetComponent<Enemy5View>();

		return (enemy1 != null && enemy1.isSummoned) || (enemy2 != null && enemy2.isSummoned) || (enemy3 != null && enemy3.isSummoned)
			|| (enemy4 != null && enemy4.isSummoned) || (enemy5 != null && enemy5.isSummoned);
	}
}
