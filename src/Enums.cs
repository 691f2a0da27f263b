/// <summary>
/// The kinds of enemy that EnemySummoner can summon; None lets it pick one at random.
/// </summary>
public enum EnemyType
{
	None,
	Enemy1,
	Enemy2,
	Enemy3,
	Enemy4,
	Enemy5
}

/// <summary>
/// The way a character is flipped to face.
/// </summary>
public enum DirectionScript
{
	Left,
	Right
}

/// <summary>
/// What eating a candy gives: a point or a power-up.
/// </summary>
public enum CandyType
{
	POINT,
	SUPERSPEED,
	GHOST
}

/// <summary>
/// The tutorial's pages, in the order they are shown.
/// </summary>
public enum TutorialType
{
	DRAG,
	POINT,
	SUPERSPEED,
	GHOST,
	ENEMY1,
	ENEMY2,
	ENEMY3,
	ENEMY4,
	ENEMY5
}

/// <summary>
/// The edge of the field a rocket flies in from.
/// </summary>
public enum RocketLocation
{
	TOP,
	BOTTOM,
	LEFT,
	RIGHT
}

/// <summary>
/// The screens that ScreenController shows and hides.
/// </summary>
public enum ScreenKey
{
	MainMenu,
	ScoreHUD,
	GameOver
}

/// <summary>
/// Sound effects, one clip each in SoundAndMusicController.
/// </summary>
public enum SFX
{
	button,
	bottle,
	pop,
	chomp,
	powerup,
	newrecord
}

/// <summary>
/// Music tracks, one clip each in SoundAndMusicController.
/// </summary>
public enum BGM
{
	run_amok,
	gameover
}

/// <summary>
/// The game's achievements on Google Play Games.
/// </summary>
public enum AchievementType
{
	FIRST_CANDY,
	SWEET_TOOTH,
	GLUTTON,
	CHOMPER,
	NO_CANDY
}

/// <summary>
/// Whether an enemy was added to or removed from the game's enemy list.
/// </summary>
public enum EnemyCollectionUpdateType
{
	Add,
	Remove
}
