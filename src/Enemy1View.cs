/*
 * Runs the enemy's animation cycle on one tk2d sprite animator and hands movement to
 * Enemy1Movement. Summon places the enemy at a point from EnemySummoner and plays poof. When poof
 * completes, StartMoving shows idle, enables movement and, after 1.5 seconds, shows walk, which
 * picks a new target. When walk completes, jump_after plays with a smoke puff, and its completion
 * calls StartMoving again, so idle, walk and jump_after repeat while the enemy is summoned.
 * currentBehavior holds the behavior key that Enemy1Movement checks to hold still.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
Name 		: Enemy1View
Class 		: MonoBehaviour
Purpose 	: Handles Enemy1 View...Shows what animation will be played depending on state...

--->The word Enemy on the animations is formatted since it has a behavior of having different variants

*/

public class Enemy1View : MonoBehaviour
{
	//you should initialize the sprite in the editor
	public tk2dSpriteAnimator			idleSpriteAnimation;
	public GameObject					smokeEffectPrefab;

	/// <summary>
	/// While false, ShowBehavior ignores every request and Enemy1Movement does not move the enemy.
	/// </summary>
	public bool 						isSummoned;
	private Vector3						initialPosition;
	
	[HideInInspector]
	public string 						currentBehavior;
	
	private Enemy1Movement				movement;
	
	
	private void Start()
	{
		isSummoned = false;
		// Parking spot for UnSummon: x = -14, with the y and z the object had at Start.
		initialPosition = new Vector3(-14.0f, transform.position.y, transform.position.z);
		GameCore.Game.OnGameOverChanged += HandleOnGameOverChanged;
		movement = GetComponent<Enemy1Movement>();
		StartUp();
	}
	
	private IEnumerator HideEssentialObjects()
	{
		yield return new WaitForSeconds(3.0f);
		idleSpriteAnimation.gameObject.SetActive(false);
	}
	
	private void StartUp()
	{
		GameCore.Game.AddEnemy(gameObject);
		GameCore.Game.AddGameplayObjects(gameObject);
	}
	
	public void Summon()
	{
		isSummoned = true;
		transform.position = EnemySummoner.GetPosition();
		ShowBehavior("Enemy{0}_poof");
	}
	
	
	public void UnSummon()
	{
		isSummoned = false;
		transform.position = initialPosition;
	}
	
	private void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= HandleOnGameOverChanged;
	}
	
	private void HandleOnGameOverChanged (bool isGameOver)
	{
		if (isGameOver == false)
		{
			
			return;
		}
	}
	
	public void ShowBehavior(string behavior)
	{
		if (false == isSummoned)
		{
			return;
		}
		
		// Keys carry a {0} placeholder that is filled with 1 to form the clip name, so
		// "Enemy{0}_walk" plays "Enemy1_walk"; unknown keys do nothing.
		switch (behavior)
		{
			case "Enemy{0}_poof":
				// Each case hides the animator, sets that clip's own local offset, reactivates it
				// and plays the clip.
				HideAllSpriteAnimations();
				
				currentBehavior = behavior;
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0.001220703f, 0.1256841f, 0);
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 1));
				
				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;
			case "Enemy{0}_jump_after":
				HideAllSpriteAnimations();
					
				CreateSmoke();
				
				currentBehavior = behavior;
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0.003661156f, 0.01464283f, 0);
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 1));
				
				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;
			// Idle leaves AnimationCompleted as the previous behavior set it.
			case "Enemy{0}_idle":
				HideAllSpriteAnimations();
				
				currentBehavior = behavior;
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0, 0, 0);
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 1));
				break;
			case "Enemy{0}_walk":
				HideAllSpriteAnimations();
				
				currentBehavior = behavior;
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0.001220703f, 0.09639859f, 0);
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 1));
				// This assignment replaces the handler set by poof or jump_after, so walk
				// completion leads to jump_after instead of StartMoving.
				idleSpriteAnimation.AnimationCompleted = StartJumpAfter;
				movement.RandomizeMovement();
				break;
			default:
				break;
		}
	}


	private void StartMoving(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior("Enemy{0}_idle");
		// The flag is set after idle starts, and Enemy1Movement still waits while currentBehavior
		// is idle, so the enemy moves only once Walk switches to walk.
		StartCoroutine(Walk());
		movement.startMoving = true;
	}

	private IEnumerator Walk()
	{
		yield return new WaitForSeconds(1.5f);
		ShowBehavior("Enemy{0}_walk");
		movement.ResetJumpDelay();
	}	

	private void StartJumpAfter(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior("Enemy{0}_jump_after");
	}
	
	public void ShowAllAnimations()
	{
		idleSpriteAnimation.gameObject.SetActive(true);
	}
	
	private void HideAllSpriteAnimations()
	{
		idleSpriteAnimation.gameObject.SetActive(false);
	}
	
	private void PauseAllAnimations()
	{
		idleSpriteAnimation.Pause();
	}
	
	public void CreateSmoke()
	{
		// The smoke object is placed 0.25 units below the enemy, parented under GameCore.GamePlay,
		// and not removed here.
		GameObject smokeEffectObject = Instantiate(smokeEffectPrefab) as GameObject;
		smokeEffectObject.transform.position = new Vector3(gameObject.transform.position.x, 
		                                                             gameObject.transform.position.y - 0.25f, 
		                                                             gameObject.transform.position.z);
		smokeEffectObject.transform.parent = GameCore.GamePlay.transform;
	}
}
