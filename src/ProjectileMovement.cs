using UnityEngine;

/// <summary>
/// This is the controller that the projectile
/// objects require. This determines how these objects
/// should be moved in the game.
/// </summary>
public class ProjectileMovement : MonoBehaviour
{
	// public data members
	public float maxSpeed;
	
	// private data member
	private float 	speed;
	
	// hidden public data members
	public Transform target;
	[HideInInspector] public Transform initialTarget;
	
	private Vector3 targetPos;
	private Vector3 vectorToTarget;
	private float angle;
	private Quaternion rotation;
	
	private float posX;
	private float posY;
	
	private Vector2 velocity;
	
	private float movementAngle;
	
	public float rotateSpeed = 45;

	/// <summary>
	/// Invoked after this object's been created.
	/// </summary>
	void Start ()
	{
		Initialize();	
	}

	/// <summary>
	/// Initializes the position of the projectile to come from the
	/// initial target by calculating the distance of the current
	/// target and the projectile and the angle used by the projectile
	/// to point directly to the target.
	/// 
	/// This determines the direction of the projectile as well as 
	/// its initial position and target.
	/// </summary>
	public void Initialize()
	{
		speed = maxSpeed;
		// The aim is taken once, here; the projectile never turns toward the target afterwards.
		targetPos = initialTarget.position;
		vectorToTarget = initialTarget.position - transform.position;
		// Atan2 gives the angle of the vector in degrees; for example, a target straight above
		// gives 90, so local right then points up.
		angle = Mathf.Atan2 (vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
		rotation = Quaternion.AngleAxis (angle, Vector3.forward);
		// FollowTarget moves along local right, so this rotation alone sets the direction of
		// flight.
		transform.rotation = rotation;
	}

	/// <summary>
	/// Updates the must be followed
	/// by this projectile by calling the
	/// Follow method.
	/// </summary>
	void Update ()
	{
		if(GameCore.Game.IsGameOver || GameCore.Game.IsPaused)
		{
			return;
		}

		Follow();
	}
	
	/// <summary>
	/// Updates the position of the current Projectile
	/// to follow the target.
	/// </summary>
	void Follow()
	{
		FollowTarget();
	}

	/// <summary>
	/// Follows its target.
	/// </summary>
	void FollowTarget()
	{
		// When paused or over, Update skips this call, so the projectile stays still.
		transform.Translate(Vector3.right * speed * Time.deltaTime);
	}
}
