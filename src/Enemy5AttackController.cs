using UnityEngine;
using System.Collections;

/// <summary>
/// This is the controller that a Enemy5 object requires.
/// It handles the animations, movements and sound that the Enemy
/// should do in the game.
/// </summary>
public class Enemy5AttackController : MonoBehaviour
{
	// public data members
	public float attackDelay;
	public GameObject projectilePrefab;

	// hidden public data members
	[HideInInspector] public GameObject 					target;
	[HideInInspector] public bool 							isOkToAttack;
	
	// private data members
	private Vector3 											targetPos;
	private Enemy5View 									enemy5View;

	/// <summary>
	/// After the gameobject is instantiated, this method is invoked.
	/// </summary>
	void Start ()
	{
		isOkToAttack = false;
		targetPos = GameCore.Hero.transform.position;
		enemy5View = GetComponent<Enemy5View>();
	}

	/// <summary>
	/// Invoked every frame, this makes the enemy look at the
	/// target. This determines whether the current rotation of the enemy
	/// is to the left or to the right.
	/// </summary>
	void Update()
	{
		UpdateTargetFacing();
	}

	/// <summary>
	/// Waits for the enemies to be summoned before they attack
	/// the Hero.
	/// </summary>
	public IEnumerator Attack()
	{
		// Attack is started from the view's poof callback and again after every shot, so each
		// summon begins one repeating attack loop; polling here lets a loop that was started early
		// wait until the enemy is on the field.
		while(!enemy5View.isSummoned)
			yield return null;
		
		// With attackDelay at zero the loop still yields once, so at most one shot is fired per
		// frame.
		yield return new WaitForSeconds(attackDelay);
		
		// A pause holds the loop, so the shot is fired once the game resumes.
		while(GameCore.Game.IsPaused)
			yield return null;
		
		ExecuteAttack();
	}
	
	/// <summary>
	/// Executes the attack towards the target.
	/// The current Animation of the Enemy is his attacking
	/// animation, the enemy then fires their projectile.
	/// </summary>
	void ExecuteAttack()
	{
		// the game is over or paused, so the enemy should not attack.
		if(GameCore.Game.IsGameOver || GameCore.Game.IsPaused)
		{
			// Returning here ends the loop for good, because only ExecuteAttack restarts Attack; the
			// next summon starts a new one.
			return;
		}

		enemy5View.ShowBehavior("Enemy{0}_attack");
		FireProjectile();

		// The next attack goes through Attack again, so it waits out the summon check and
		// attackDelay before firing.
		StartCoroutine(Attack());
	}
	
	/// <summary>
	/// Fires the projectile.
	/// This method creates a projectile object that the
	/// enemy fires at the target.
	/// </summary>
	void FireProjectile()
	{
		GameObject obj = Instantiate(projectilePrefab) as GameObject;
		obj.transform.position = this.transform.position;
		obj.transform.parent = GameCore.GamePlay.transform;
		// The projectile reads initialTarget in its Start, which runs after this method returns,
		// so it must be set here before the frame ends.
		obj.GetComponent<ProjectileMovement>().initialTarget = GameCore.Hero.transform;
		GameCore.Game.AddGameplayObjects(obj);
		
		SoundAndMusicController.PlaySFX(SFX.pop);
	}

	/// <summary>
	/// Updates the position the character faces,
	/// if the target is at the left, the enemy
	/// should look at the left, otherwise, it should
	/// look to its right.
	/// </summary>
	void UpdateTargetFacing()
	{
		targetPos = GameCore.Hero.transform.position;
		// A hero to the right gets Left, which sets the x scale to -1; this assumes the sprite art
		// faces left at scale 1.
		if(transform.position.x < targetPos.x)
		{
			Flip(DirectionScript.Left);
		}else
		{
			Flip(DirectionScript.Right);
		}
	}

	/// <summary>
	/// Flips the views of the gameobject.
	/// This makes the gameobject's transform rotation
	/// towards to the specified direction.
	/// </summary>
	void Flip(DirectionScript direction)
	{
		Vector3 vector = transform.localScale;
		
		if(direction == DirectionScript.Right)
		{
			vector.x = 1;
		}else
		{
			vector.x = -1;
		}
		
		// The scale is only written when x changes, so a facing that is already right causes no
		// transform change each frame.
		if(transform.localScale.x != vector.x)
		{
			transform.localScale = vector;
		}
	}

}
