/*
 * Keeps a rocket inside a rectangle. On Start it records its start position and registers with the
 * game. Each frame it checks whether it has left scrollBounds on either axis; if so, it stops its
 * movement, puts it back at the start and deactivates it. The bounds are drawn as cyan gizmos.
 */
using UnityEngine;

public class RocketView : MonoBehaviour {

	public bool isHardRendered;
    public Rect scrollBounds;

    private Vector3 initialPosition;

	void Start () {
		   
        initialPosition = transform.position;

        GameCore.Game.AddRocket(gameObject);
	}
	
	void Update () {
        CheckRocketPosition();
	}

    void CheckRocketPosition()
    {
        bool reset = false;

        if (transform.position.x < scrollBounds.xMin)
        {
            reset = true;
        }
        else if (transform.position.x > scrollBounds.xMax)
        {
            reset = true;
        }

        if (transform.position.y < scrollBounds.yMin)
        {
            reset = true;
        }
        else if (transform.position.y > scrollBounds.yMax)
        {
            reset = true;
        }

        // Leaving on any one side is enough; sitting exactly on a bound does not count as outside.
        if (reset)
        {
            Reset();
        }

    }

    public void Reset()
    {
         //Resets the movement  
        GetComponent<RocketMovement>().isStop = true;
        ResetPosition();

		// Deactivating stops Update, so the bounds check stays idle until something reactivates
		// the rocket.
		gameObject.SetActive(false);
    }

    void ResetPosition()
    {
		transform.position = initialPosition;
		isHardRendered = true;
    }


    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMin), new Vector3(scrollBounds.xMax, scrollBounds.yMin));
        Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMin), new Vector3(scrollBounds.xMin, scrollBounds.yMax));
        Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMax), new Vector3(scrollBounds.xMax, scrollBounds.yMax));
        Gizmos.DrawLine(new Vector3(scrollBounds.xMax, scrollBounds.yMin), new Vector3(scrollBounds.xMax, scrollBounds.yMax));
    }

}
