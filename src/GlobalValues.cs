/// <summary>
/// Values shared across the game.
/// </summary>
public class GlobalValues
{
	public const int MonsterOneExperience 		= 10;
	public const int MonsterTwoExperience 		= 20;
	public const int MonsterThreeExperience 	= 30;
	public const int MonsterFourExperience 		= 40;
}
