using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Enemy5's view.
/// Contains the details on how the Enemy5 object should look
/// like in the game.
/// </summary>
public class Enemy5View : MonoBehaviour
{
	// public data members
	public tk2dSpriteAnimator idleSpriteAnimation;
	public GameObject smokeEffectPrefab;
	public bool isSummoned;
	private Vector3 initialPosition;
	
	// hidden data members
	[HideInInspector] public string currentBehavior;
	[HideInInspector] public Enemy5AttackController enemy5AttackController;
	
	/// <summary>
	/// Invoked after the gameobject is instantiated.
	/// </summary>
	void Start ()
	{
		isSummoned = false;
		// The x of -14 is the parking spot used by UnSummon; y and z keep the values the object
		// had at start.
		initialPosition = new Vector3(-14, transform.position.y, transform.position.z);
		enemy5AttackController = GetComponent<Enemy5AttackController>();
		
		// This subscription is paired with the removal in OnDestroy; removing either one breaks
		// the pairing.
		GameCore.Game.OnGameOverChanged += HandleOnGameOverChanged;
		
		StartUp();
	}
	
	IEnumerator HideEssentialObjects()
	{
		yield return new WaitForSeconds(3f);
		idleSpriteAnimation.gameObject.SetActive(false);
	}

	/// <summary>
	/// Registers this enemy in the game's enemy
	/// and gameplay object collections.
	/// </summary>
	void StartUp()
	{
		GameCore.Game.AddEnemy(this.gameObject);
		GameCore.Game.AddGameplayObjects(this.gameObject);
	}
	
	/// <summary>
	/// Summon this instance.
	/// </summary>
	public void Summon()
	{
		isSummoned = true;
		// GetPosition keeps picking points until one is more than 2 units from the hero.
		this.transform.position = EnemySummoner.GetPosition();	
		// This call must come after isSummoned is set to true, because ShowBehavior ignores every
		// request while the enemy is not summoned.
		ShowBehavior("Enemy{0}_poof");
	}
	
	/// <summary>
	/// Unsummons the current Enemy.
	/// This method sets the initial position of the gameobject to the
	/// left (unreachable part) part of the play field and indicates
	/// that the object is no longer in the game field.
	/// </summary>
	public void UnSummon()
	{
		isSummoned = false;
		this.transform.position = initialPosition;
		// The attack loop runs on this view and on the attack controller; a parked enemy keeps none.
		StopAllCoroutines();
		enemy5AttackController.StopAllCoroutines();
	}

	/// <summary>
	/// Raises the destroy event.
	/// This removes the game over callback when the component
	/// is destroyed.
	/// </summary>
	void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= HandleOnGameOverChanged;
	}

	/// <summary>
	/// Raises the game over changed event.
	/// </summary>
	void HandleOnGameOverChanged(bool isGameOver)
	{
	}

	/// <summary>
	/// Shows the specified behavior.
	/// </summary>
	/// <param name="behavior">Behavior.</param>
	public void ShowBehavior(string behavior)
	{
		// if the the current gameobject should not be rendered yet, exit this function.
		if(!isSummoned)
		{
			return;
		}

		// Behavior names are format strings; the {0} is filled with 5 when the clip is played, so
		// "Enemy{0}_idle" plays "Enemy5_idle".
		if(behavior == "Enemy{0}_poof")
		{
			HideAllSpriteAnimations();
			currentBehavior = behavior;
			// Each clip uses its own local offset so that the differently framed animations line
			// up on the same spot.
			idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0, 0.05792952f, 0);
			idleSpriteAnimation.gameObject.SetActive(true);
			idleSpriteAnimation.Play(String.Format(behavior, 5));
			// AnimationCompleted is replaced, not added to, so only the latest clip's callback
			// runs; the idle branch leaves the previous callback in place.
			idleSpriteAnimation.AnimationCompleted = StartMoving;
		}else if(behavior == "Enemy{0}_idle")
		{
			HideAllSpriteAnimations();
			currentBehavior = behavior;
			idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0, 0, 0);
			idleSpriteAnimation.gameObject.SetActive(true);
			idleSpriteAnimation.Play(String.Format(behavior, 5));
		}else if(behavior == "Enemy{0}_attack")
		{
			HideAllSpriteAnimations();
			currentBehavior = behavior;
			idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.007064819f, 0.04238749f, 0);
			idleSpriteAnimation.gameObject.SetActive(true);
			idleSpriteAnimation.Play(String.Format(behavior, 5));
			idleSpriteAnimation.AnimationCompleted = StartIdling;
		}
	}

	/// <summary>
	/// Starts the moving of the Enemy.
	/// The enemy idles and attacks to
	/// inflict damage to the Hero.
	/// </summary>
	void StartMoving(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior("Enemy{0}_idle");
		// The enemy may be unsummoned while the poof clip is still playing; the check stops an
		// attack loop from starting for a parked enemy.
		if(isSummoned)
		{
			StartCoroutine(enemy5AttackController.Attack());
		}
	}

	/// <summary>
	/// Starts the idling of the current enemy.
	/// This is invoked when the enemy has just
	/// attack, now, the enemy stops
	/// somewhat briefly.
	/// </summary>
	void StartIdling(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		StartCoroutine(ShowDelayIdle());
	}

	/// <summary>
	/// Waits for a few moments before the enemy
	/// continues to be idled.
	/// </summary>
	IEnumerator ShowDelayIdle()
	{
		// This keeps the attack pose on screen for 0.35 seconds after the attack clip ends, before
		// the idle clip starts.
		yield return new WaitForSeconds(0.35f);
		ShowBehavior("Enemy{0}_idle");
	}

	/// <summary>
	/// Shows all the gameobject's sprite animator.
	/// </summary>
	public void ShowAllAnimations()
	{
		idleSpriteAnimation.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Hides all sprite animations.
	/// </summary>
	void HideAllSpriteAnimations()
	{
		idleSpriteAnimation.gameObject.SetActive(false);
	}

	/// <summary>
	/// Pauses all sprite animations.
	/// </summary>
	void PauseAllAnimations()
	{
		idleSpriteAnimation.Pause();
	}

	/// <summary>
	/// Plays all sprite animations.
	/// </summary>
	void PlayAllAnimations()
	{
		idleSpriteAnimation.Play();
	}

}
