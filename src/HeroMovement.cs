using UnityEngine;

/// <summary>
/// Walks the hero toward the held finger while a round runs, with a glow under the finger; the hero
/// stops and stands when the finger lifts.
/// </summary>
public class HeroMovement : MonoBehaviour
{
	public float				maxSpeed;
	public float				superSpeed;
	public GameObject			fingerGlow;

	[HideInInspector]
	public bool					isFast;

	[HideInInspector]
	public bool					isWalking;

	HeroView					view;

	void Start()
	{
		view					= GetComponent<HeroView>();
	}

	void Update()
	{
		if (GameCore.Game.IsGameOver || GameCore.Game.IsPaused || !GameCore.Game.IsDoneRendering)
		{
			return;
		}

		if (!Input.GetMouseButton(0))
		{
			if (isWalking)
			{
				isWalking		= false;
				fingerGlow.SetActive(false);
				view.ShowBehavior(HeroBehavior.IDLE);
			}
			return;
		}

		Vector3 finger			= Camera.main.ScreenToWorldPoint(Input.mousePosition);
		Vector3 targetPos		= new Vector3(finger.x, finger.y, transform.position.z);

		fingerGlow.SetActive(true);
		fingerGlow.transform.position = new Vector3(finger.x, finger.y, fingerGlow.transform.position.z);

		if (!isWalking)
		{
			isWalking			= true;
			view.ShowBehavior(HeroBehavior.WALK);
		}

		transform.position		= Vector3.MoveTowards(transform.position, targetPos, (isFast ? superSpeed : maxSpeed) * Time.deltaTime);
		UpdateTargetFacing(targetPos);
	}

	void UpdateTargetFacing(Vector3 targetPos)
	{
		// As the enemies do: a target to the right gives scale x -1.
		Vector3 newScale		= transform.localScale;
		newScale.x				= transform.position.x < targetPos.x ? -1 : 1;
		transform.localScale	= newScale;
	}
}
