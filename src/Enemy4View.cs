/*
 * Runs the enemy's single tk2d animator through poof, idle, walk, jump_after and startle, with
 * currentBehavior as the state Enemy4Movement reads. Summon plays poof; on completion StartMoving
 * shows idle, enables movement and starts Walk. After GetDelay's wait, Walk switches to walk only
 * if the hero is in range and otherwise keeps the enemy idle. Walk completion leads to jump_after
 * with smoke, which leads back to StartMoving. A hero entering the range trigger forces startle,
 * which shows the startle object and, when done, enters the same StartMoving path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy4View : MonoBehaviour
{
	//IDLE OBJECT / LEVEL 2
	public tk2dSpriteAnimator	idleSpriteAnimation;
	
	public GameObject			smokeEffectPrefab;
	
	public StartleController	startle;

	public bool					isSummoned;
	
	Vector3						initialPosition;
	
	[HideInInspector]
	public string				currentBehavior;
	
	Enemy4Movement				movement;
	
	/// <summary>
	/// Static, so one map is shared by every instance; it maps enemy name keys to experience values
	/// from GlobalValues.
	/// </summary>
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
		
		movement						= GetComponent <Enemy4Movement>();
		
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
		// isSummoned is set before the poof request because ShowBehavior drops requests while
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
				
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0.01144409f, 0.3389312f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				// The {0} is filled with 4, so "Enemy{0}_poof" plays "Enemy4_poof". The handler
				// below is assigned rather than added, so only the latest state's callback is
				// attached.
				idleSpriteAnimation.Play(string.Format(behavior, 4));
				
				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;

			case "Enemy{0}_jump_after":
				HideAllSpriteAnimations();
				// Smoke is spawned at each landing, before the jump_after clip starts.
				CreateSmoke();

				currentBehavior					= behavior;

				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0f, 0.03494213f, 0f);

				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 4));

				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;
			
			// Idle attaches no completion handler, so the one left by the previous state stays
			// attached.
			case "Enemy{0}_idle":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.005518595f, 0.1379598f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 4));
				
				break;
			
			case "Enemy{0}_walk":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				// Walk and startle share the same local offset, including a local z of 0.7.
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0f, 0.2155734f, 0.7f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 4));
				
				idleSpriteAnimation.AnimationCompleted = StartJumpAfter;
				break;
			
			// Enemy4Range requests this on hero entry, so it can replace any current state. It
			// sets the sprite scale to 0.7, and since no other case sets scale, the sprite stays
			// at that size afterwards.
			case "Enemy{0}_startle":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.GetComponent<tk2dSprite>().scale = new Vector3(0.7f,  0.7f,  0.7f);
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0f, 0.2155734f, 0.7f);
				startle.gameObject.SetActive(true);
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 4));
				
				idleSpriteAnimation.AnimationCompleted = StartStartle;
				break;
		}
	}
	
	/// <summary>
	/// Shared by poof, jump_after and startle completion. Idle is shown first, so movement stays
	/// frozen until Walk changes state, even though startMoving is set here.
	/// </summary>
	void StartMoving(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior				("Enemy{0}_idle");
		
		StartCoroutine				(Walk());
		movement.startMoving		= true;
	}
	
	IEnumerator Walk()
	{
		// GetDelay may itself show idle or clear isOkToFollow before the wait begins.
		yield return new WaitForSeconds(movement.GetDelay());
		
		// Range is checked after the wait, so if the hero left during it, the enemy stays idle
		// instead of walking.
		if(movement.isTargetInRange)
		{
			ShowBehavior				("Enemy{0}_walk");
			
		}
		else
		{
			ShowBehavior				("Enemy{0}_idle");
		}
		
	}
	
	void StartJumpAfter(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior			("Enemy{0}_jump_after");
	}
	
	/// <summary>
	/// Startle completion reuses StartMoving, so the enemy goes idle and waits before walking.
	/// </summary>
	void StartStartle(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		StartMoving(sprite, clip);	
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
