/*
 * Walks a summoned enemy toward a random target point and flips it to face that point. Enemy1View
 * drives it: it sets startMoving, and at the start of each walk it calls RandomizeMovement and
 * ResetJumpDelay. Its currentBehavior string halts movement during idle and jump_after. Update
 * also stops while the game is over or paused.
 */
using UnityEngine;

public class Enemy1Movement : MonoBehaviour
{
	//speed related
	public float 							maxSpeed;
	private float							speed;
	
	private Vector3 						targetPos;	
	private Enemy1View						view;
	
	[HideInInspector]
	public Transform 						initialTarget;
	
	public int								maxJumpDelay;
	private int								jumpDelay;
	
	[HideInInspector]
	public	bool							startMoving;
	
	private bool							foundTarget;
	
	
	private void Start()
	{
		Initialize();
	}
	
	public void Initialize()
	{
		speed = maxSpeed;
		// Overwrites any inspector value, so every Initialize uses a 30-frame delay.
		maxJumpDelay = 30;
		jumpDelay = maxJumpDelay;
		startMoving = false;
		targetPos = new Vector3(Random.Range(-7.8f, 7.8f), Random.Range(-4.5f, 4.5f), transform.position.z);
		view = GetComponent<Enemy1View>();
	}
	
	public void NormalizeSpeed()
	{
		speed = maxSpeed;
	}
	
	public void ResetJumpDelay()
	{
		jumpDelay = maxJumpDelay;
	}
	
	public void RandomizeMovement()
	{
		targetPos = new Vector3(Random.Range(-7.0f, 7.0f), Random.Range(-4.0f, 4.0f), transform.position.z);
	}
	
	private void Update()
	{
		if (GameCore.Game.IsGameOver == true || GameCore.Game.IsPaused == true)
		{
			return;
		}
		
		
		if (false == view.isSummoned)
		{
			return;
		}
		
		if (false == startMoving)
		{
			return;
		}
		
		if (view.currentBehavior == "Enemy{0}_idle")
		{
			return;
		}
		
		if (view.currentBehavior == "Enemy{0}_jump_after")
		{
			return;
		}
		
		Follow();
	}
	
	
	private void Follow()
	{
		FollowTarget();
		UpdateTargetFacing();
	}
	
	
	private void FollowTarget()
	{
		// jumpDelay counts Update calls: after ResetJumpDelay the enemy waits 30 frames.
		// MoveTowards then advances speed times deltaTime per frame and stops exactly on the
		// target without overshooting.
		if (jumpDelay > 0)
		{
			jumpDelay--;
		} else {
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(targetPos.x, targetPos.y, transform.position.z), speed*Time.deltaTime);
		}
	}
	
	
	private void UpdateTargetFacing()
	{
		// A target to the right gives Flip(Left), which sets x scale to -1.
		if (transform.position.x < targetPos.x) {
			Flip(DirectionScript.Left);
		} else {
			Flip(DirectionScript.Right);
		}
	}
	
	
		
	private void Flip(DirectionScript direction)
	{
		Vector3 newScale = transform.localScale;
		
		if (direction == DirectionScript.Left)
		{
			newScale.x = -1;
		} else {
			newScale.x = 1;
		}
		
		transform.localScale = newScale;
	}
}
