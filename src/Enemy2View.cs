/*
 * Drives the enemy's single tk2d animator through a cycle of named behaviours and hands control to
 * Enemy2Movement at set points. Summon places the enemy and plays poof. When poof or jump_after
 * finishes, StartMoving shows idle and enables movement, then after half a second switches to walk
 * and restarts the movement's jump countdown. When walk or eat finishes, jump_after plays with a
 * puff of smoke and the loop repeats. currentBehavior is the shared state Enemy2Movement reads to
 * decide whether to move, and UnSummon parks the enemy so that further ShowBehavior requests are
 * ignored.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Enemy2View : MonoBehaviour
{
	//IDLE OBJECT / LEVEL 2
	public tk2dSpriteAnimator	idleSpriteAnimation;
	
	//MOVEMENT OBJECTS
	public GameObject			candyParticle;
	public ParticleSystem[]     chompParticles;
	
	public GameObject			smokeEffectPrefab;

	public bool					isSummoned;
	
	Vector3						initialPosition;
	
	[HideInInspector]
	public string				currentBehavior;
	
	Enemy2Movement				movement;
	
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
		// Parking spot used by UnSummon: a fixed x of -14 with the y and z the object had at
		// start.
		initialPosition					= new Vector3(-14f, transform.position.y, transform.position.z);
		
		GameCore.Game.OnGameOverChanged	+= HandleOnGameOverChanged;
		
		movement						= GetComponent <Enemy2Movement>();
		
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
		// Registers with GameCore.Game once at start, before any summon happens.
		GameCore.Game.AddEnemy					(gameObject);
		GameCore.Game.AddGameplayObjects		(gameObject);

		candyParticle.SetActive(false);
	}
	
	public void Summon()
	{
		isSummoned						= true;
		// isSummoned is set first because ShowBehavior drops requests while unsummoned, and the
		// poof request below would otherwise be lost.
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
		// Requests made while unsummoned are dropped. Names matching no case leave currentBehavior
		// and the animation unchanged.
		if(!isSummoned)
		{
			return;	
		}
		
		switch(behavior)
		{
			// Case keys are format strings, and the clip played has {0} replaced by 3, so
			// "Enemy{0}_poof" plays "Enemy3_poof". Each case hides the animator object, records
			// the state, sets a per-clip local offset, reactivates it and plays.
			case "Enemy{0}_poof":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0.00642395f, 0.2768536f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 3));
				
				// The completion handler is assigned rather than added, so only the latest state's
				// callback is attached.
				idleSpriteAnimation.AnimationCompleted = StartMoving;
				
				break;

			case "Enemy{0}_jump_after":
				HideAllSpriteAnimations();
				// Smoke is spawned at each landing, before the jump_after clip starts.
				CreateSmoke();
				currentBehavior					= behavior;

				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(0.00642395f, 0.0609827f, 0f);

				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 3));

				idleSpriteAnimation.AnimationCompleted = StartMoving;
				break;
			
			// Idle assigns no completion handler, so whatever the previous state attached stays in
			// place.
			case "Enemy{0}_idle":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.005664825f, 0.026443f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 3));
				
				break;
			
			case "Enemy{0}_walk":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.01947975f, 0.212956f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 3));
				
				idleSpriteAnimation.AnimationCompleted = StartJumpAfter;
				break;

			// Eat is never requested inside this class; when its clip ends it leads into
			// jump_after, just as walk does.
			case "Enemy{0}_eat":
				HideAllSpriteAnimations();
				currentBehavior					= behavior;
				
				idleSpriteAnimation.gameObject.transform.localPosition = new Vector3(-0.01602554f, 0.06443644f, 0f);
				
				idleSpriteAnimation.gameObject.SetActive(true);
				idleSpriteAnimation.Play(string.Format(behavior, 3));
				
				idleSpriteAnimation.AnimationCompleted = StartJumpAfter;
				break;
		}
	}
	
	/// <summary>
	/// Called when poof or jump_after completes. Idle is shown first, so Enemy2Movement stays still
	/// during the 0.5 s wait even though startMoving becomes true here.
	/// </summary>
	void StartMoving(tk2dSpriteAnimator sprite, tk2dSpriteAnimationClip clip)
	{
		ShowBehavior				("Enemy{0}_idle");
		StartCoroutine				(Walk());
		movement.startMoving		= true;
	}
	
	IEnumerator Walk()
	{
		yield return new WaitForSeconds(0.5f);
		ShowBehavior				("Enemy{0}_walk");
		// Walk begins with a fresh jump countdown, so the enemy holds position for maxJumpDelay
		// frames before moving.
		movement.ResetJumpDelay		();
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

	public void CreateSmoke()
	{
		GameObject smoke				= Instantiate(smokeEffectPrefab) as GameObject;
		// Smoke is placed 0.25 units below the enemy and then parented to the gameplay root;
		// setting parent keeps its world position.
		smoke.transform.position		= new Vector3(gameObject.transform.position.x, gameObject.transform.position.y - 0.25f, gameObject.transform.position.z);
		smoke.transform.parent			= GameCore.GamePlay.transform;
	}

	public void ShowParticle()
	{
		// Both particle objects are switched off and then one is switched on at random.
		// Random.Range with ints excludes its upper bound, so index is 0 or 1, and the array needs
		// at least two entries.
		chompParticles[0].gameObject.SetActive(false);
		chompParticles[1].gameObject.SetActive(false);	
		
		int index						= Random.Range(0, 2);
		chompParticles[index].gameObject.SetActive(true);

		chompParticles[index].renderer.sortingOrder = 3;
	}
}
