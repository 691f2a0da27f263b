/*
 * Relays the hero entering or leaving this trigger to Enemy4Movement's range flag, and startles
 * the enemy on entry.
 */
using UnityEngine;

public class Enemy4Range : MonoBehaviour
{
	public Enemy4View view;
	public Enemy4Movement movement;
	
	void OnTriggerEnter2D(Collider2D collidedObject)
	{
		// Matching is by object name, so only a collider on an object named exactly "Hero" counts.
		if(collidedObject.name == "Hero")
		{
			movement.isTargetInRange	= true;
			
			view.ShowBehavior			("Enemy{0}_startle");
		}
	}
	
	void OnTriggerExit2D(Collider2D collidedObject)
	{
		if(collidedObject.name == "Hero")
		{
			movement.isTargetInRange	= false;
		}
		
	}
}
