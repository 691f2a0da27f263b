/*
 * Builds the two levels as object trees and keeps the objects the host reads in static fields.
 * Register hands BuildSplash and BuildMain to the engine; each builder starts a new Buttons table,
 * so only the loaded level's buttons can be clicked. BuildMain calls the other builders in order:
 * hero, camera, candies, enemies, summoner and rockets, sound, then the interface, whose tutorial
 * step needs MainMenu already set. The Make, Animator, Collider, Tween and Button helpers create
 * objects and components with the values each builder passes, and every animator shares one clip
 * library.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the Splash and Main scenes in code, as Unity would load them from the scene files, and
/// wires their inspector fields. Sprites and clips are blank placeholders: names and lengths only.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by BuildSplash; the fields below, apart from Links, are set by BuildMain or its helpers.
	/// </summary>
	public static SplashScreenController Splash;
	/// <summary>
	/// Set by BuildSplash and replaced by the main menu's handler when Main is built.
	/// </summary>
	public static LinkHandler Links;
	public static GameCore Core;
	public static MainMenuController MainMenu;
	public static CreditsController Credits;
	public static TutorialController Tutorial;
	public static GameOverScreenController GameOver;
	public static FacebookShareController Share;
	public static EnemySummoner Summoner;
	public static Camera MainCamera;
	public static CameraMovementController CameraMovement;
	/// <summary>
	/// Alpha tween of the dark background; Look counts it as shown only while its value is above
	/// zero.
	/// </summary>
	public static TweenAlpha Overlay;
	/// <summary>
	/// Alpha tween of the death flash, running from 1 to 0.
	/// </summary>
	public static TweenAlpha DeathFlash;
	/// <summary>
	/// Filled in RocketLocation order: top, bottom, left, right.
	/// </summary>
	public static List<RocketMovement> Rockets;

	/// <summary>The buttons of the scene that runs: each one's object and what pressing it calls.</summary>
	public static Dictionary<string, (GameObject button, System.Action press)> Buttons;

	/// <summary>
	/// Built once, when the class is first used, and shared by every animator in both levels.
	/// </summary>
	static readonly tk2dSpriteAnimation clips = ClipData();

	/// <summary>Registers both scenes with the engine stand-in.</summary>
	public static void Register()
	{
		// The builders run only when the engine loads a level, not here.
		Engine.AddLevel("Splash", BuildSplash);
		Engine.AddLevel("Main", BuildMain);
	}

	static tk2dSpriteAnimation ClipData()
	{
		List<tk2dSpriteAnimationClip> list = new List<tk2dSpriteAnimationClip>();
		// Each view formats its own number into the clip names: Enemy2View plays Enemy3_*, Enemy3View plays Enemy2_*.
		string[][] enemyClips =
		{
			new[] { "poof", "idle", "walk", "jump_after" },
			new[] { "poof", "idle", "walk", "jump_after" },
			new[] { "poof", "idle", "walk", "jump_after", "eat" },
			new[] { "poof", "idle", "walk", "jump_after", "startle" },
			new[] { "poof", "idle", "attack" },
		};
		// Every clip name in enemyClips must be a key here, or the lookup throws.
		Dictionary<string, float> lengths = new Dictionary<string, float> { { "poof", 0.5f }, { "idle", 1f }, { "walk", 1f }, { "jump_after", 0.3f }, { "eat", 0.8f }, { "startle", 1f }, { "attack", 0.4f } };
		// n runs 1 to 5 and picks row n - 1, so n = 3 gives Enemy3_poof through Enemy3_eat, the
		// eat clip lasting 0.8 seconds.
		for (int n = 1; n <= 5; n++)
		{
			foreach (string clip in enemyClips[n - 1])
			{
				// The last argument is true only for idle.
				list.Add(new tk2dSpriteAnimationClip("Enemy" + n + "_" + clip, lengths[clip], clip == "idle"));
			}
		}
		// Hero clips take their names from HeroBehavior; idle, walk and the tutorial walk are the
		// only ones with the flag set.
		list.Add(new tk2dSpriteAnimationClip(HeroBehavior.DEAD, 1f, false));
		list.Add(new tk2dSpriteAnimationClip(HeroBehavior.EAT, 0.4f, false));
		list.Add(new tk2dSpriteAnimationClip(HeroBehavior.FALL, 0.5f, false));
		list.Add(new tk2dSpriteAnimationClip(HeroBehavior.IDLE, 1f, true));
		list.Add(new tk2dSpriteAnimationClip(HeroBehavior.WALK, 0.6f, true));
		list.Add(new tk2dSpriteAnimationClip(HeroBehavior.JUMPAFTER, 0.3f, false));
		list.Add(new tk2dSpriteAnimationClip("hero_walk_tutorial", 0.6f, true));
		list.Add(new tk2dSpriteAnimationClip("cat", 1f, false));
		return new tk2dSpriteAnimation { clips = list.ToArray() };
	}

	/// <summary>
	/// Parents before positioning, so x and y are relative to the parent, or world coordinates with
	/// no parent; activity is set last.
	/// </summary>
	static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject gameObject = new GameObject(name);
		if (parent != null)
		{
			gameObject.transform.parent = parent.transform;
		}
		gameObject.transform.localPosition = new Vector3(x, y, 0);
		gameObject.SetActive(active);
		return gameObject;
	}

	/// <summary>
	/// Same as Make, returning the one component added to the new object.
	/// </summary>
	static T Make<T>(string name, GameObject parent = null, float x = 0, float y = 0, bool active = true) where T : Component, new()
	{
		return Make(name, parent, x, y, active).AddComponent<T>();
	}

	/// <summary>
	/// Adds a child named Sprite holding both the animator and a sprite, using the shared library.
	/// </summary>
	static tk2dSpriteAnimator Animator(GameObject parent)
	{
		tk2dSpriteAnimator animator = Make<tk2dSpriteAnimator>("Sprite", parent);
		animator.Library = clips;
		animator.gameObject.AddComponent<tk2dSprite>();
		return animator;
	}

	static Collider2D Collider(GameObject gameObject, float radius)
	{
		Collider2D collider = gameObject.AddComponent<Collider2D>();
		collider.radius = radius;
		return collider;
	}

	/// <summary>
	/// The tween starts disabled, so it stays still until the code that owns it enables or plays
	/// it.
	/// </summary>
	static T Tween<T>(GameObject gameObject, float duration) where T : UITweener, new()
	{
		T tween = gameObject.AddComponent<T>();
		tween.duration = duration;
		tween.enabled = false;
		return tween;
	}

	/// <summary>
	/// A later button with the same name replaces the earlier entry.
	/// </summary>
	static void Button(string name, GameObject parent, System.Action press)
	{
		Buttons[name] = (Make(name, parent), press);
	}

	/// <summary>
	/// Tagged MainCamera so Camera.main finds it; an orthographic size of 3.2 shows 6.4 world units
	/// top to bottom, and z -500 keeps it in front of objects at z 0.
	/// </summary>
	static Camera MakeCamera()
	{
		GameObject cameraObject = Make("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0, 0, -500);
		Camera camera = cameraObject.AddComponent<Camera>();
		camera.orthographicSize = 3.2f;
		return camera;
	}

	static void BuildSplash()
	{
		// A new table, so Main's buttons are gone once Splash is built, and the reverse.
		Buttons = new Dictionary<string, (GameObject, System.Action)>();
		MakeCamera();
		Splash = Make<SplashScreenController>("Splash");
		Splash.catSprite = Animator(Splash.gameObject);
		Splash.catSprite.transform.localPosition = new Vector3(4f, -0.137f, 0);
		// The black sprite starts hidden and fully transparent; Look reports its alpha only while
		// it is active.
		Splash.black = Make<tk2dSprite>("Black", Splash.gameObject, active: false);
		Splash.black.color = new Color(1, 1, 1, 0);
		Links = Make<LinkHandler>("Links");
		Button("Skip", Splash.gameObject, Splash.GoToNextScene);
		Button("Logo", Splash.gameObject, Links.OnSplashScreenClick);
	}

	static void BuildMain()
	{
		Buttons = new Dictionary<string, (GameObject, System.Action)>();
		// GameCore comes first because the builders after it store into its fields, such as
		// Core.hero and the candies.
		Core = Make<GameCore>("GameCore");
		Core.gamePlay = Make("GamePlay");

		// The hero walks before the camera follows it, in the same frame.
		BuildHero();
		MainCamera = MakeCamera();
		CameraMovement = MainCamera.gameObject.AddComponent<CameraMovementController>();
		// Covers x -8 to 8 and y -4.8 to 4.8.
		CameraMovement.scrollBounds = new Rect(-8f, -4.8f, 16f, 9.6f);
		tk2dCamera toolkitCamera = MainCamera.gameObject.AddComponent<tk2dCamera>();
		Tk2dCameraController cameraController = MainCamera.gameObject.AddComponent<Tk2dCameraController>();
		// The controller's camera is the toolkit camera on the same object.
		cameraController.camera = toolkitCamera;

		// The hero exists by now, since BuildHero ran before the camera.
		CameraMovement.cameraTarget = Core.hero.gameObject;
		BuildCandies();
		BuildEnemies();

		Summoner = Make<EnemySummoner>("EnemySummoner");
		Summoner.rocketTimer = Make<RocketTimer>("RocketTimer");
		BuildRockets();
		Make<PowerUpTimer>("PowerUpTimer");

		SoundAndMusicController sound = Make<SoundAndMusicController>("SoundAndMusic");
		sound.sfxSource = sound.gameObject.AddComponent<AudioSource>();
		sound.bgmSource = sound.gameObject.AddComponent<AudioSource>();
		// One clip per enum value, named after it, in the enum's declared order.
		sound.sfxClips = System.Array.ConvertAll(System.Enum.GetNames(typeof(SFX)), name => new AudioClip(name));
		sound.bgmClips = System.Array.ConvertAll(System.Enum.GetNames(typeof(BGM)), name => new AudioClip(name));

		// Needs the camera controller to hand it the death flash sprite, and Core.hero and
		// Summoner already built.
		BuildInterface(cameraController);
	}

	static void BuildHero()
	{
		HeroView hero = Make<HeroView>("Hero");
		Core.hero = hero;
		hero.heroSprite = Animator(hero.gameObject);
		hero.heroMovement = hero.gameObject.AddComponent<HeroMovement>();
		// World units per second; HeroMovement uses 7 while isFast is set.
		hero.heroMovement.maxSpeed = 4f;
		hero.heroMovement.superSpeed = 7f;
		// FingerGlow has no parent, so HeroMovement places it in world coordinates.
		hero.heroMovement.fingerGlow = Make("FingerGlow", active: false);
		hero.gameObject.AddComponent<Hero>();
		Collider(hero.gameObject, 0.4f);
		hero.candyParticle = Make<ParticleSystem>("CandyParticle", hero.gameObject).gameObject;
		hero.chompParticles = new[] { Make<ParticleSystem>("Chomp1", hero.gameObject), Make<ParticleSystem>("Chomp2", hero.gameObject) };
		// Each power-up lasts 8 seconds of running game time.
		hero.superSpeedDuration = 8f;
		hero.ghostModeDuration = 8f;
	}

	static void BuildCandies()
	{
		// All three candies share one pair of plus and minus particle systems.
		ParticleSystem plusOne = Make<ParticleSystem>("PlusOne", Core.gamePlay);
		ParticleSystem minusOne = Make<ParticleSystem>("MinusOne", Core.gamePlay);
		CandyView[] candies = new CandyView[3];
		foreach (CandyType type in new[] { CandyType.POINT, CandyType.SUPERSPEED, CandyType.GHOST })
		{
			// Built at y -10, below the field.
			CandyView candy = Make<CandyView>("Candy" + type, Core.gamePlay, 0, -10);
			candy.candyType = type;
			candy.plusOne = plusOne;
			candy.minusOne = minusOne;
			// Pops from half size over 0.3 seconds.
			TweenScale pop = Tween<TweenScale>(candy.gameObject, 0.3f);
			pop.from = new Vector3(0.5f, 0.5f, 1);
			Collider(candy.gameObject, 0.35f);
			// The array index is the enum value, so POINT, SUPERSPEED and GHOST land at 0, 1 and
			// 2, matching the three assignments below.
			candies[(int)type] = candy;
		}
		Core.candy = candies[0];
		Core.candySuperSpeed = candies[1];
		Core.candyGhost = candies[2];
	}

	static void BuildEnemies()
	{
		GameObject smoke = Make("Smoke");
		SmokeController smokeController = smoke.AddComponent<SmokeController>();
		smokeController.cloud1 = Make<ParticleSystem>("Cloud1", smoke);
		smokeController.cloud2 = Make<ParticleSystem>("Cloud2", smoke);
		smokeController.cloud1.duration = smokeController.cloud2.duration = 0.5f;
		// Registered as a prefab and shared by all fifteen enemies.
		Engine.Prefab(smoke);

		GameObject projectile = Engine.Prefab(Make("Projectile"));
		// Projectile bounds run x -9 to 9 and y -6 to 6, wider than the camera's scroll bounds.
		projectile.AddComponent<ProjectileView>().scrollBounds = new Rect(-9f, -6f, 18f, 12f);
		projectile.AddComponent<ProjectileMovement>().maxSpeed = 3f;
		Collider(projectile, 0.2f);

		// Three of each kind, 15 in all, parked at x -14, left of the camera's bounds at -8.
		for (int i = 0; i < 3; i++)
		{
			// Rows by kind: i from 0 to 2 gives Enemy1 y -4 to -2, Enemy2 -1 to 1, Enemy3 2 to 4,
			// Enemy4 -7 to -5 and Enemy5 -10 to -8.
			float y = -4 + i;

			Enemy1View enemy1 = Make<Enemy1View>("Enemy1", Core.gamePlay, -14, y);
			enemy1.idleSpriteAnimation = Animator(enemy1.gameObject);
			enemy1.smokeEffectPrefab = smoke;
			enemy1.gameObject.AddComponent<Enemy1Movement>().maxSpeed = 2.5f;
			Collider(enemy1.gameObject, 0.4f);

			Enemy2View enemy2 = Make<Enemy2View>("Enemy2", Core.gamePlay, -14, y + 3);
			// Only Enemy2 gets this tag.
			enemy2.tag = "EnemyCandyEater";
			enemy2.idleSpriteAnimation = Animator(enemy2.gameObject);
			enemy2.smokeEffectPrefab = smoke;
			enemy2.candyParticle = Make<ParticleSystem>("CandyParticle", enemy2.gameObject).gameObject;
			enemy2.chompParticles = new[] { Make<ParticleSystem>("Chomp1", enemy2.gameObject), Make<ParticleSystem>("Chomp2", enemy2.gameObject) };
			Enemy2Movement movement2 = enemy2.gameObject.AddComponent<Enemy2Movement>();
			movement2.maxSpeed = 2f;
			movement2.maxJumpDelay = 10;
			Collider(enemy2.gameObject, 0.4f);

			Enemy3View enemy3 = Make<Enemy3View>("Enemy3", Core.gamePlay, -14, y + 6);
			enemy3.idleSpriteAnimation = Animator(enemy3.gameObject);
			enemy3.smokeEffectPrefab = smoke;
			Enemy3Movement movement3 = enemy3.gameObject.AddComponent<Enemy3Movement>();
			movement3.maxSpeed = 2f;
			movement3.maxJumpDelay = 10;
			movement3.jumpMaxCounter = 4;
			movement3.fatigueDelay = 2;
			Collider(enemy3.gameObject, 0.4f);

			Enemy4View enemy4 = Make<Enemy4View>("Enemy4", Core.gamePlay, -14, y - 3);
			enemy4.idleSpriteAnimation = Animator(enemy4.gameObject);
			enemy4.smokeEffectPrefab = smoke;
			// Startle sits 1 unit above Enemy4 and starts hidden.
			enemy4.startle = Make<StartleController>("Startle", enemy4.gameObject, 0, 1, false);
			enemy4.startle.vein = Make("Vein", enemy4.startle.gameObject);
			enemy4.startle.exclamation = Make("Exclamation", enemy4.startle.gameObject);
			Enemy4Movement movement4 = enemy4.gameObject.AddComponent<Enemy4Movement>();
			movement4.maxSpeed = 2.5f;
			movement4.jumpMaxCounter = 3;
			movement4.fatigueDelay = 2;
			Collider(enemy4.gameObject, 0.5f);
			// A child with a 2.5 radius collider, well past the body's 0.5, linked to the view and
			// the movement.
			Enemy4Range range = Make<Enemy4Range>("Range", enemy4.gameObject);
			range.view = enemy4;
			range.movement = movement4;
			Collider(range.gameObject, 2.5f);

			Enemy5View enemy5 = Make<Enemy5View>("Enemy5", Core.gamePlay, -14, y - 6);
			enemy5.idleSpriteAnimation = Animator(enemy5.gameObject);
			enemy5.smokeEffectPrefab = smoke;
			// Enemy5 gets no movement component, only this attack controller with a 2.5 delay and
			// the shared projectile prefab.
			Enemy5AttackController attack = enemy5.gameObject.AddComponent<Enemy5AttackController>();
			attack.attackDelay = 2.5f;
			attack.projectilePrefab = projectile;
			Collider(enemy5.gameObject, 0.4f);
		}
	}

	static void BuildRockets()
	{
		Rockets = new List<RocketMovement>();
		// Indexed by the RocketLocation value, so the order must stay top, bottom, left, right:
		// TOP starts at (1.5, 6) and RIGHT at (9.5, -1).
		Vector3[] edges = { new Vector3(1.5f, 6f), new Vector3(-1.5f, -6f), new Vector3(-9.5f, 1f), new Vector3(9.5f, -1f) };
		foreach (RocketLocation location in new[] { RocketLocation.TOP, RocketLocation.BOTTOM, RocketLocation.LEFT, RocketLocation.RIGHT })
		{
			Vector3 edge = edges[(int)location];
			RocketView rocket = Make<RocketView>("Rocket" + location, Core.gamePlay, edge.x, edge.y);
			// Bounds of x -10 to 10 and y -6.5 to 6.5 take in every start point.
			rocket.scrollBounds = new Rect(-10f, -6.5f, 20f, 13f);
			RocketMovement movement = rocket.gameObject.AddComponent<RocketMovement>();
			movement.maxSpeed = 4f;
			movement.rocketLocation = location;
			movement.rocketSpriteObject = Make("Sprite", rocket.gameObject);
			movement.particle = Make<ParticleSystem>("Exhaust", rocket.gameObject);
			Collider(rocket.gameObject, 0.3f);
			Rockets.Add(movement);
		}
	}

	static void BuildInterface(Tk2dCameraController cameraController)
	{
		GameObject root = Make("UI Root");

		BlackAlphaController blackAlpha = Make<BlackAlphaController>("BlackAlpha", root);
		blackAlpha.bg = Make("Bg", blackAlpha.gameObject);
		blackAlpha.bg.AddComponent<UISprite>();
		// The dark overlay fades from alpha 0 to 0.7 over 0.3 seconds.
		Overlay = Tween<TweenAlpha>(blackAlpha.bg, 0.3f);
		Overlay.from = 0;
		Overlay.to = 0.7f;

		// At rest the flash is clear; playing it back shows it white until it hides.
		DeathFlashController flash = Make<DeathFlashController>("DeathFlash", root);
		// The camera controller and the hero both reach this same flash object.
		cameraController.deathEffectSprite = flash.gameObject.AddComponent<UISprite>();
		DeathFlash = Tween<TweenAlpha>(flash.gameObject, 0.2f);
		DeathFlash.from = 1;
		DeathFlash.to = 0;
		Core.hero.deathFlash = flash;

		ScreenController screens = Make<ScreenController>("Screens", root);

		MainMenu = Make<MainMenuController>("MainMenu", root);
		screens.mainMenu = MainMenu.gameObject;
		MainMenu.blackPreloadSprite = Make<UISprite>("BlackPreload", MainMenu.gameObject);
		Summoner.mainMenuController = MainMenu;
		// Credits and this Links handler sit on the menu object; Links now points at this handler,
		// not the splash one.
		Credits = MainMenu.gameObject.AddComponent<CreditsController>();
		// The container hangs from the root, not the menu, and starts hidden, so CreditsOk cannot
		// be clicked until it shows.
		Credits.CreditsContainer = Make("CreditsContainer", root, active: false);
		Links = MainMenu.gameObject.AddComponent<LinkHandler>();
		Button("Play", MainMenu.gameObject, MainMenu.OnPlayClick);
		Button("Credits", MainMenu.gameObject, Credits.OnClickCredits);
		Button("CreditsOk", Credits.CreditsContainer, Credits.OnClickOk);
		Button("WeirdAlien", MainMenu.gameObject, Links.OnWeirdAlienIconClick);
		Button("Turret", MainMenu.gameObject, Links.OnTurretIconClick);
		Button("MyDrasazo", MainMenu.gameObject, Links.OnMyDrasazoIconClick);
		Button("Plus", MainMenu.gameObject, Links.OnPlusButtonClick);
		Button("GetOnGooglePlay", MainMenu.gameObject, Links.OnGetOnGooglePlayClick);

		ScoreHUDController hud = Make<ScoreHUDController>("ScoreHUD", root);
		screens.scoreHUD = hud.gameObject;
		hud.scoreLabel = Make<UILabel>("Score", hud.gameObject);
		hud.ZensaViaLogo = Make("Logo", hud.gameObject);

		GameOver = Make<GameOverScreenController>("GameOverScreen", root);
		Share = GameOver.gameObject.AddComponent<FacebookShareController>();
		GameObject container = Make("GameOver", GameOver.gameObject);
		// ScreenController's game over screen is this inner container, not the controller's own
		// object.
		screens.gameOver = container;
		container.AddComponent<GameOverContainerController>().gameOverScreenController = GameOver;
		GameOver.scoreLabel = Make<UILabel>("GameOverScore", container);
		GameOver.bestScoreLabel = Make<UILabel>("BestScore", container);
		// The badge starts hidden; its tween starts from alpha 0 and runs 0.55 seconds.
		GameOver.newRecord = Make("NewRecord", container, active: false);
		Tween<TweenAlpha>(GameOver.newRecord, 0.55f).from = 0;
		GameOver.newRecordParticleEffect = Make<ParticleSystem>("NewRecordEffect", container, active: false).gameObject;
		Button("PlayAgain", container, GameOver.OnPlayAgainClick);
		Button("Share", container, Share.CallFBFeed);
		// Home has no single handler: it hides all screens, then resets the summoner, in that
		// order.
		Button("Home", container, () =>
		{
			GameOver.HideAllScreens();
			Summoner.Reset();
		});
		// Looked up after the Button calls above, which put these entries in the table.
		GameOver.playAgainButton = Buttons["PlayAgain"].button;
		GameOver.shareButton = Buttons["Share"].button;
		GameOver.leaderboardButton = Make("Leaderboard", container);

		// Must come last, since the tutorial adds its button under MainMenu, set above.
		BuildTutorial(root);
	}

	static void BuildTutorial(GameObject root)
	{
		// The panel starts hidden, so its Next, Previous and Ok buttons, children of it, are not
		// showing until the Tutorial button turns it on.
		Tutorial = Make<TutorialController>("Tutorial", root, active: false);
		GameObject panel = Tutorial.gameObject;
		Tutorial.PointCandy = Make<UISprite>("PointCandy", panel);
		Tutorial.SuperSpeedCandy = Make<UISprite>("SuperSpeedCandy", panel);
		Tutorial.GhostCandy = Make<UISprite>("GhostCandy", panel);
		Tutorial.Enemy1 = Make<UISprite>("Enemy1", panel);
		Tutorial.Enemy2 = Make<UISprite>("Enemy2", panel);
		Tutorial.Enemy3 = Make<UISprite>("Enemy3", panel);
		Tutorial.Enemy4 = Make<UISprite>("Enemy4", panel);
		Tutorial.Enemy5 = Make<UISprite>("Enemy5", panel);
		Tutorial.hand = Make<UISprite>("Hand", panel);
		Tutorial.hero = Animator(Make("TutorialHero", panel));
		// The hand and the tutorial hero each slide from x -1 to 1 over 2 seconds.
		foreach (GameObject dragged in new[] { Tutorial.hand.gameObject, Tutorial.hero.gameObject })
		{
			TweenPosition drag = Tween<TweenPosition>(dragged, 2f);
			drag.from = new Vector3(-1, 0, 0);
			drag.to = new Vector3(1, 0, 0);
		}
		Tutorial.descriptionLabel = Make<UILabel>("Description", panel);
		// Turns the panel on directly, without calling TutorialController.
		Button("Tutorial", MainMenu.gameObject, () => panel.SetActive(true));
		Button("Next", panel, Tutorial.OnNextClick);
		Button("Previous", panel, Tutorial.OnPreviousClick);
		Button("Ok", panel, Tutorial.OnOkClick);
	}
}
