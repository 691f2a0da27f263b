/*
 * Runs the enemy's single tk2d animator through poof, idle, walk and jump_after, with
 * currentBehavior as the state Enemy3Movement reads. After poof or jump_after completes, idle is
 * shown, movement is enabled and a coroutine waits for Enemy3Movement.GetDelay before switching to
 * walk. When walk completes, jump_after plays with smoke, which closes the loop. Every few jumps
 * GetDelay returns the longer fatigue wait, so the enemy rests in idle for that time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy3View : MonoBehaviour
{
	//IDLE OBJECT / LEVEL 2
	public tk2dSpriteAnimator	idleSpriteAnimation;
	
	public GameObject			smokeEffectPrefab;

	public bool					isSummoned;
	
	Vector3						initialPosition;
	
	[HideInInspector]
	public string				currentBehavior;
	
	Enemy3Movement				movement;
	
	static Dictionary<string, int>	xpRatings						= new Dictionary<string, int>()
	{
		{"Enemy1", GlobalValues.MonsterOneExperience},
		{"Enemy2", GlobalValues.MonsterTwoExperience},
		{"Enemy3", GlobalValues.MonsterThreeExperience},
		{"Enemy4", GlobalValues.MonsterFourExperience}
	};
	
	void Start ()
	{
		isSummoned						= false;
		// UnSummon moves the enemy back here: a fixed x of -14 with the starting y and z.
		initialPosition					= new Vector3(-14f, transform.position.y, transform.position.z);
		
		GameCore.Game.OnGameOverChanged	+= HandleOnGameOverChanged;
		
		movement						= GetComponent <Enemy3Movement>();
		
		StartUp();
	}
	
	IEnumerator HideEssentialObjects()
	{
		yield return new WaitForSeconds(3f);
		
		//Idle object / Level 2
		idleSpriteAnimation.gameObject.SetActive(false);
	}
	
	void StartUp()
	{
		GameCore.Game.AddEnemy					(gameObject);
		GameCore.Game.AddGameplayObjects		(gameObject);
	}
	
	public void Summon()
	{
		isSummoned						= true;
		// isSummoned is set before the poof request because ShowBehavior ignores requests while
		// unsummoned.
		transform.position				= EnemySummoner.GetPosition();
		
		ShowBehavior					("Enemy{0}_poof");
	}
	
	public void UnSummon()
	{
		isSummoned						= false;
		transform.position				= initialPosition;
	}
	
	void OnDestroy()
	{
		GameCore.Game.OnGameOverChanged -= HandleOnGameOverChanged;
	}
	
	void HandleOnGameOverChanged(bool isGameOver)
	{
		if(isGameOver)
		{
			return;	
		}
	}

	public void ShowBehavior(string behavior)
	{
		// Requests made while unsummoned are dropped, and unknown names leave state and animation
		// untouched.
		if(!isSummoned)
		{
			return;	
		}
		
		switch(behavior)
		{
			case "Enemy{0}_poof":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				// Every case resets the sprite scale to 0.4 and sets a per-clip local offset
				// before reactivating and playing.
				idleSpriteAnimation.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.4f, 0.4f, 0.4f);
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.01209641f, 0.251384f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				// The {0} is filled with 2, so "Enemy{0}_poof" plays the clip "Enemy2_poof".
				idleSpriteAnimation.Play(string.Format(behavior, 2));
				
				// The handler is assigned rather than added, so only this state's callback runs
				// when the clip ends.
				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;

			case "Enemy{0}_jump_after":
				HideAllSpriteAnimations();
				// Smoke is spawned at each landing, before the jump_after clip starts.
				CreateSmoke();

				currentBehavior					= behavior;

				idleSpriteAnimation.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.4f, 0.4f, 0.4f);
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.007257462f, 0.02880144f, 0f);

				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 2));

				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;
			
			// Idle attaches no handler. Because StartMoving shows idle, the StartMoving handler
			// left by poof or jump_after stays attached while idle plays.
			case "Enemy{0}_idle":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.4f, 0.4f, 0.4f);
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0, 0f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 2));
				
				break;
			
			case "Enemy{0}_walk":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.4f, 0.4f, 0.4f);
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.007257462f, 0.1884804f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 2));
				
				idleSpriteAnimation.AnimationCompleted = StartJumpAfter;
				break;
		}
	}
	
	/// <summary>
	/// Called when poof or jump_after completes. startMoving becomes true now, but currentBehavior
	/// is idle, so the enemy stays still until Walk switches to walk.
	/// </summary>
	void StartMoving(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior				("Enemy{0}_idle");
		StartCoroutine				(Walk());
		movement.startMoving		= true;
	}
	
	IEnumerator Walk()
	{
		// GetDelay is called once per cycle, so each wait also advances the fatigue counter.
		yield return new WaitForSeconds(movement.GetDelay());
		// Switching to walk lets Enemy3Movement move again until the walk clip ends.
		ShowBehavior				("Enemy{0}_walk");
	}
	
	void StartJumpAfter(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior			("Enemy{0}_jump_after");
	}

	public void ShowAllAnimations()
	{
		idleSpriteAnimation.gameObject.SetActive(true);
	}

	void HideAllSpriteAnimations()
	{
		idleSpriteAnimation.gameObject.SetActive(false);
	}

	void PauseAllAnimations()
	{
		idleSpriteAnimation.Pause();
	}

	void PlayAllAnimations()
	{
		idleSpriteAnimation.Play();
	}

	public void CreateSmoke()
	{
		GameObject smoke				= Instantiate(smokeEffectPrefab) as GameObject;
		// Smoke is placed 0.25 units below the enemy, then parented to the gameplay root, which
		// keeps its world position.
		smoke.transform.position		= new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.25f, gameObject.transform.position.z);
		smoke.transform.parent			= GameCore.GamePlay.transform;
	}
}
