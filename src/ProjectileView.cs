using UnityEngine;

/// <summary>
/// This is the view that the Projectile object should
/// have in the game.
/// </summary>
public class ProjectileView : MonoBehaviour
{
	// public data members
	public Rect scrollBounds;
	
	void Update ()
	{
		CheckProjectilePosition();
	}
	
	/// <summary>
	/// Checks the current position of the projectile.
	/// This determines whether the projectile is still
	/// inside the scroll bounds.
	/// </summary>
	void CheckProjectilePosition()
	{
		bool shouldRecycle = false;
		
		// The x and y tests are separate, so leaving the rectangle on either axis is enough to
		// remove the projectile.
		if(transform.position.x < scrollBounds.xMin)
		{
			shouldRecycle = true;
		}else if(transform.position.x > scrollBounds.xMax)
		{
			shouldRecycle = true;
		}
		
		if(transform.position.y < scrollBounds.yMin)
		{
			shouldRecycle = true;
		}else if(transform.position.y > scrollBounds.yMax)
		{
			shouldRecycle = true;
		}
		
		
		if(shouldRecycle)
		{
			GameCore.Game.RemoveGameplayObject(gameObject);
			// OnDestroy removes the object from the gameplay list again, so RemoveGameplayObject
			// is called twice for the same object.
			Destroy(this.gameObject);
		}
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.cyan;
		Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMin), new Vector3(scrollBounds.xMax, scrollBounds.yMin));
		Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMin), new Vector3(scrollBounds.xMin, scrollBounds.yMax));
		Gizmos.DrawLine(new Vector3(scrollBounds.xMin, scrollBounds.yMax), new Vector3(scrollBounds.xMax, scrollBounds.yMax));
		Gizmos.DrawLine(new Vector3(scrollBounds.xMax, scrollBounds.yMin), new Vector3(scrollBounds.xMax, scrollBounds.yMax));
		
		Camera cam = Camera.main;
		
		// In screen space (0,0) is the bottom-left corner, so this outlines the camera's view in
		// red next to the cyan bounds.
		Vector3 minWorldPos = cam.ScreenToWorldPoint(new Vector3(0, 0));
		Vector3 maxWorldPos = cam.ScreenToWorldPoint(new Vector3(cam.pixelWidth, cam.pixelHeight));
		
		Gizmos.color = Color.red;
		Gizmos.DrawLine(new Vector3(minWorldPos.x, minWorldPos.y), new Vector3(maxWorldPos.x, minWorldPos.y));
		Gizmos.DrawLine(new Vector3(minWorldPos.x, minWorldPos.y), new Vector3(minWorldPos.x, maxWorldPos.y));
		Gizmos.DrawLine(new Vector3(minWorldPos.x, maxWorldPos.y), new Vector3(maxWorldPos.x, maxWorldPos.y));
		Gizmos.DrawLine(new Vector3(maxWorldPos.x, minWorldPos.y), new Vector3(maxWorldPos.x, maxWorldPos.y));
	}

	/// <summary>
	/// Raises the destroy event.
	/// This removes the gameObject from the collection of gameobjects, if
	/// the gameobject is destroyed already.
	/// </summary>
	void OnDestroy()
	{
		GameCore.Game.RemoveGameplayObject(this.gameObject);
	}
}
