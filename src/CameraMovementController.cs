/*
 * Makes the camera chase a target object each frame and, once it is near enough or moving at full
 * speed, pushes the main camera back so its view stays inside scrollBounds. Disabling the
 * component drops the chase speed and snaps the camera to a start spot, so the next chase is slow
 * and unclamped until the camera comes within 0.2 units of its target. The gizmo method draws the
 * bounds in cyan and the current view in red.
 */
using UnityEngine;

public class CameraMovementController : MonoBehaviour {


    /// <summary>
    /// World-space rectangle that the visible area is kept inside.
    /// </summary>
    public Rect scrollBounds;
    public GameObject cameraTarget; 

    float followSpeed;

    Camera toolkit2dCamera;
    Vector3  targetPos;

    Vector3 initialPosition;
    Vector3 startPosition;

	void Start () {
		
        toolkit2dCamera = GetComponent<Camera>();
        // initialPosition is still zero at this point, so this yields (0, 12, -500).
        initialPosition = new Vector3(initialPosition.x, 12, -500);

        followSpeed = 20;
    }

    public void StartResetCameraPosition()
    {
        transform.position = new Vector3(initialPosition.x, 12, -500);
    }
    public void StartResetPlayAgainCameraPosition()
    {
        transform.position = new Vector3(initialPosition.x, 0, -500);
    }

    public void ResetCameraPosition()
    {
        transform.position = initialPosition;
    }

    void OnDisable()
    {
        // The slow speed also turns off clamping in Update until the camera is close to its
        // target, and that moment restores speed 20.
        followSpeed = 5;
        StartResetCameraPosition();
    }
    void Update()
    {
        targetPos = new Vector3(cameraTarget.transform.position.x, cameraTarget.transform.position.y, transform.position.z);
        // At speed 20 and a 0.02 s frame the camera moves at most 0.4 units; z is kept from the
        // camera itself, so only x and y follow the target.
        transform.position = Vector3.MoveTowards(transform.position, targetPos, followSpeed * Time.deltaTime);

        if(followSpeed >= 20 || IsCloseToTarget())
        {
            followSpeed = 20;
            LimitCameraPositioning();
        }
    }

    public bool IsCloseToTarget()
    {
        return (Vector3.Distance(transform.position, targetPos) <= .2f) ;
    }

    void LimitCameraPositioning()
    {
        Camera cameraMain = Camera.main;
        Vector3 minWorldPos = cameraMain.ScreenToWorldPoint(new Vector3(0, 0, -500));
        Vector3 maxWorldPos = cameraMain.ScreenToWorldPoint(new Vector3(cameraMain.pixelWidth, cameraMain.pixelHeight));
        
        // Each axis corrects only one side; for example, with xMin at -10 and the left view edge
        // at -12, the camera shifts right by 2.
        if (minWorldPos.x < scrollBounds.xMin) 
        {
            cameraMain.transform.position += new Vector3(scrollBounds.xMin - minWorldPos.x, 0);
        }
        else if (maxWorldPos.x > scrollBounds.xMax) 
        {
			cameraMain.transform.position -= new Vector3(maxWorldPos.x - scrollBounds.xMax, 0);
        }

        if (minWorldPos.y < scrollBounds.yMin) 
        {
			cameraMain.transform.position += new Vector3(0, scrollBounds.yMin - minWorldPos.y);
        }
        else if (maxWorldPos.y > scrollBounds.yMax) 
        {
			cameraMain.transform.position -= new Vector3( 0, maxWorldPos.y - scrollBounds.yMax);
        }

    }


    void OnDrawGizmos()
    {
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMin), new Vector3(scrollBounds.xMax, scrollBounds.yMin));
        Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMin), new Vector3(scrollBounds.xMin, scrollBounds.yMax));
        Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMax), new Vector3(scrollBounds.xMax, scrollBounds.yMax));
        Gizmos.DrawLine(new Vector3(scrollBounds.xMax, scrollBounds.yMin), new Vector3(scrollBounds.xMax, scrollBounds.yMax));


		Camera cameraMain = Camera.main;
		Vector3 minWorldPos = cameraMain.ScreenToWorldPoint(new Vector3(0, 0));
		Vector3 maxWorldPos = cameraMain.ScreenToWorldPoint(new Vector3(cameraMain.pixelWidth, cameraMain.pixelHeight));

		Gizmos.color = Color.red;
		Gizmos.DrawLine(new Vector3(minWorldPos.x, minWorldPos.y), new Vector3(maxWorldPos.x, minWorldPos.y));
		Gizmos.DrawLine(new Vector3(minWorldPos.x, minWorldPos.y), new Vector3(minWorldPos.x, maxWorldPos.y));
		Gizmos.DrawLine(new Vector3(minWorldPos.x, maxWorldPos.y), new Vector3(maxWorldPos.x, maxWorldPos.y));
		Gizmos.DrawLine(new Vector3(maxWorldPos.x, minWorldPos.y), new Vector3(maxWorldPos.x, maxWorldPos.y));
    }
}
