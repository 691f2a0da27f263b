/*
 * Moves a summoned enemy toward the hero, gated both by Enemy4View's state and by range flags that
 * Enemy4Range sets from trigger events. Movement runs only while startMoving is set,
 * currentBehavior is neither idle nor jump_after, and either the hero is in range or isOkToFollow
 * is true. GetDelay meters the pause between jumps. On every jumpMaxCounter-th call it either
 * clears isOkToFollow or sends the enemy to idle, depending on range.
 */
using UnityEngine;

public class Enemy4Movement : MonoBehaviour
{
	public float				maxSpeed;
	float						speed;
	
	//This controls the fake jump of the enemy
	public int					maxJumpDelay;
	int 						jumpDelay;
	
	[HideInInspector]
	public Transform			initialTarget;
	
	[HideInInspector]
	public bool					startMoving;
	
	[HideInInspector]
	public bool					isTargetInRange;
	
	[HideInInspector]
	public bool					isOkToFollow;
	
	Vector3						targetPos;
	
	RaycastHit2D 				groundHit;
	bool						isGroundTouched;
	
	Enemy4View                  view;

	bool foundTarget;
	
	int jumpCounter;
	public int jumpMaxCounter;
	public int fatigueDelay;
	
	void Start ()
	{
		Initialize();
	}
	
	public void Initialize()
	{
		speed							= maxSpeed;
		// The inspector value is overwritten here, so jumpDelay starts at 30 frames regardless of
		// what was set.
		maxJumpDelay					= 30;
		jumpDelay						= maxJumpDelay;
		
		jumpCounter						= jumpMaxCounter;
		
		isTargetInRange					= false;
		startMoving						= false;
		
		initialTarget					= GameCore.Hero.transform;
		targetPos						= initialTarget.position;
		view							= GetComponent <Enemy4View>();
	}
	
	/// <summary>
	/// With jumpMaxCounter 4, three calls return 0.01 and the fourth refills the counter and
	/// returns fatigueDelay. On that fourth call, an in-range hero clears isOkToFollow, while an
	/// out-of-range hero makes the enemy show idle at once, which stops movement during the fatigue
	/// wait.
	/// </summary>
	public float GetDelay()
	{
		jumpCounter --;
		
		if(jumpCounter <=0)
		{
			ResetJumpCounter();
			
			if(isTargetInRange)
			{
				isOkToFollow			= false;
			}
			else
			{
				// Showing idle here sets currentBehavior to idle, which is one of the states
				// Update refuses to move in.
				view.ShowBehavior		("Enemy{0}_idle");
			}
			
			
			
			return fatigueDelay;
		}
		
		return 0.01f;
	}
	
	public void ResetJumpCounter()
	{
		jumpCounter						= jumpMaxCounter;
	}
	
	public void NormalizeSpeed()
	{
		speed 							= maxSpeed;
	}
	
	public void ResetJumpDelay()
	{
		jumpDelay						= maxJumpDelay;
	}

	void Update ()
	{
		if(GameCore.Game.IsGameOver || GameCore.Game.IsPaused)
		{
			return;
		}
		
		if(!view.isSummoned)
		{
			return;
		}
		
		if(!startMoving)
		{
			return;	
		}

		if(view.currentBehavior			== "Enemy{0}_idle")
		{
			return;	
		}
		
		if(view.currentBehavior			== "Enemy{0}_jump_after")
		{
			return;	
		}
		
		// This is the last gate: an out-of-range hero stops the chase unless isOkToFollow is still
		// set.
		if((!isTargetInRange) && (!isOkToFollow))
		{
			return;	
		}

		Follow();
	}

	void Follow()
	{
		targetPos						= initialTarget.position;
		
		FollowTarget();		
		UpdateTargetFacing();				
	}
	
	void FollowTarget()
	{
		if(jumpDelay > 0)
		{
			jumpDelay					-= 1;	
		}
		else
		{
			// Only x and y chase the hero, and z stays the enemy's own. The step is capped at
			// speed times frame time.
			this.transform.position		= Vector3.MoveTowards(this.transform.position, new Vector3(targetPos.x, targetPos.y, this.transform.position.z), speed * Time.deltaTime);
		}
	}

	void UpdateTargetFacing()
	{
	    // Scale x is set to -1 when the hero is to the right, and 1 otherwise.
	    if (this.transform.position.x < targetPos.x)
	    {
	        Flip(DirectionScript.Left);
	    }
	    else
	    {
	        Flip(DirectionScript.Right);
	    }
	}
	
	void Flip(DirectionScript direction)
	{
	    Vector3 newScale				= this.transform.localScale;
	
	    if (direction == DirectionScript.Left)
	    {
	        newScale.x					= -1;
	    }
	    else
	    {
	        newScale.x					= 1;
	    }
	
	    transform.localScale			= newScale;
	}
}
