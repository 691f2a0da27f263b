/*
 * Moves a summoned enemy toward the hero each frame and mirrors it to face the hero. It moves only
 * while startMoving is set and Enemy3View's currentBehavior is neither idle nor jump_after. It
 * also meters the pause before each walk: GetDelay returns a short wait most of the time and the
 * longer fatigueDelay on every jumpMaxCounter-th call, refilling the counter.
 */
using UnityEngine;

public class Enemy3Movement : MonoBehaviour
{
	public float				maxSpeed;
	float						speed;
	
	//This controls the fake jump of the enemy
	public int					maxJumpDelay;
	/// <summary>
	/// Set only in Initialize and ResetJumpDelay. It counts down one per moving frame, and
	/// MoveTowards runs only once it reaches zero.
	/// </summary>
	int 						jumpDelay;
	
	[HideInInspector]
	public Transform			initialTarget;
	
	[HideInInspector]
	public bool					startMoving;
	
	Vector3						targetPos;
	
	RaycastHit2D 				groundHit;
	bool						isGroundTouched;
	
	Enemy3View                  view;

	bool foundTarget;
	
	int jumpCounter;
	public int jumpMaxCounter;
	/// <summary>
	/// A whole number of seconds, returned by GetDelay as the rest time that Enemy3View passes to
	/// WaitForSeconds.
	/// </summary>
	public int fatigueDelay;
	
	void Start ()
	{
		Initialize();
	}
	
	public void Initialize()
	{
		speed							= maxSpeed;
		jumpDelay						= maxJumpDelay;
		
		jumpCounter						= jumpMaxCounter;
		
		startMoving						= false;
		
		// Only the hero's transform is stored; Follow re-reads its position every moving frame.
		initialTarget					= GameCore.Hero.transform;
		targetPos						= initialTarget.position;
		view							= GetComponent <Enemy3View>();
	}
	
	/// <summary>
	/// Counts down one per call. With jumpMaxCounter 3, calls return 0.01, 0.01, then fatigueDelay
	/// with the counter refilled, and the pattern repeats. A jumpMaxCounter of 0 or less gives
	/// fatigueDelay on every call.
	/// </summary>
	public float GetDelay()
	{
		jumpCounter --;
		
		if(jumpCounter <=0)
		{
			ResetJumpCounter();
			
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
		// Returning here also freezes the jumpDelay countdown while paused or after game over.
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

		// Unlike the candy-chasing enemy there is no eat check, so only idle and jump_after stop
		// movement here.
		if(view.currentBehavior			== "Enemy{0}_idle")
		{
			return;	
		}
		
		if(view.currentBehavior			== "Enemy{0}_jump_after")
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
			// speed times frame time, so it never overshoots.
			this.transform.position		= Vector3.MoveTowards(this.transform.position, new Vector3(targetPos.x, targetPos.y, this.transform.position.z), speed * Time.deltaTime);
		}
	}

	void UpdateTargetFacing()
	{
	    // Scale x is set to -1 when the hero is to the right, and 1 when level or to the left.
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
