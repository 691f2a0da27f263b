using UnityEngine;

/// <summary>
/// Hero's behavior.
/// Holds the values for the hero
/// data for matching its animation.
/// </summary>
public class HeroBehavior
{
	/// <summary>
	/// These strings must match the clip names in the hero's sprite animation library.
	/// </summary>
	public const string DEAD 							= "hero_dead";
	public const string EAT 							= "hero_eat";
	public const string FALL 							= "hero_fall";
	public const string IDLE							= "hero_idle";
	public const string WALK 							= "hero_walk";
	public const string JUMPAFTER 						= "hero_jump_after";
}

/// <summary>
/// This is the core script that is attached per
/// Hero object in the scene.
/// </summary>
public class Hero : MonoBehaviour
{
	void Start ()
	{
	}
}
