/*
 * Moves a summoned enemy toward the candy each frame and mirrors its sprite to face it. It only
 * moves once the companion Enemy2View has set startMoving and its currentBehavior is not idle, eat
 * or jump_after. Each walk starts with a countdown of maxJumpDelay frames during which the enemy
 * stands still, and Enemy2View restarts that countdown through ResetJumpDelay.
 */
using UnityEngine;

public class Enemy2Movement : MonoBehaviour
{
	public float				maxSpeed;
	float						speed;
	
	//This controls the fake jump of the enemy
	public int					maxJumpDelay;
	/// <summary>
	/// Frames left before movement starts. It drops by one per moving frame, so a maxJumpDelay of 5
	/// holds the enemy still for five frames after each reset.
	/// </summary>
	int 						jumpDelay; 
	
	[HideInInspector]
	public Transform			initialTarget;
	
	[HideInInspector]
	public bool					startMoving;
	
	Vector3						targetPos;
	
	Enemy2View                  view;

	bool foundTarget;
	
	
	void Start ()
	{
		Initialize();
	}
	
	public void Initialize()
	{
		speed							= maxSpeed;
		jumpDelay						= maxJumpDelay;
		
		startMoving						= false;
		
		// Only the transform is stored; Follow re-reads its position every moving frame, so the
		// chase tracks a candy that moves.
		initialTarget					= GameCore.Candy.transform;
		targetPos						= initialTarget.position;
		view							= GetComponent <Enemy2View>();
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
		// Every guard returns before Follow, so while paused or after game over the jump countdown
		// is frozen too.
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

		// Movement happens only in states other than these three, such as walk; the strings must
		// match Enemy2View's unformatted case keys exactly.
		if(view.currentBehavior			== "Enemy{0}_idle")
		{
			return;	
		}

		if(view.currentBehavior			== "Enemy{0}_eat")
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
			// Only x and y chase the target, and z stays the enemy's own. MoveTowards never
			// overshoots: at speed 2 and deltaTime 0.02 it steps at most 0.04 units.
			this.transform.position		= Vector3.MoveTowards(this.transform.position, new Vector3(targetPos.x, targetPos.y, this.transform.position.z), speed * Time.deltaTime);
		}
	}

	void UpdateTargetFacing()
	{
	    // Scale x becomes -1 when the target lies to the right, and 1 when it is level or to the
	    // left.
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
	    // The x component is replaced with a unit value rather than negated, so any other x
	    // magnitude is not kept.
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
