/*
 * Drives the game as a player would from typed commands: Run splits a line and calls Wait, Touch,
 * Release, Click or Look. Touch and Release share the fingerDown and finger fields, and the finger
 * reaches the input only inside Wait, which rewrites the mouse position before every engine step.
 * Click works through the button table that Scenes builds anew for each loaded level. Look reads
 * the Scenes and GameCore fields to describe that level.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The player's side of the host: runs game time, holds and lifts the finger, presses the scene's
/// buttons and describes what a player would see.
/// </summary>
public static class Commands
{
	/// <summary>
	/// True between Touch and Release; only Wait reads it.
	/// </summary>
	static bool fingerDown;
	/// <summary>
	/// The held point in world coordinates, not screen pixels.
	/// </summary>
	static Vector3 finger;

	/// <summary>Runs whole frames for that many seconds of game time, keeping a held finger on its world point.</summary>
	public static void Wait(float seconds)
	{
		// Rounds to the nearest whole frame: were the frame time 0.02, 0.5 seconds would give 25
		// frames and 0.005 none; a negative time runs no frames.
		int frames = (int)System.Math.Round(seconds / Engine.FrameTime);
		for (int i = 0; i < frames; i++)
		{
			// The camera may move between frames, so the screen position is worked out again from
			// the world point before each step instead of once at Touch.
			if (fingerDown && Camera.main != null)
			{
				Input.mousePosition = Camera.main.WorldToScreenPoint(finger);
			}
			Engine.Step();
		}
	}

	/// <summary>
	/// Sets the world point and presses the button; the mouse position itself changes only when
	/// Wait next runs a frame.
	/// </summary>
	public static void Touch(float x, float y)
	{
		finger = new Vector3(x, y, 0);
		fingerDown = true;
		Input.SetMouseButton(0, true);
	}

	/// <summary>
	/// Leaves the last mouse position where it was.
	/// </summary>
	public static void Release()
	{
		fingerDown = false;
		Input.SetMouseButton(0, false);
	}

	/// <summary>Presses a button as its NGUI button would; a hidden or unknown one does nothing.</summary>
	public static string Click(string name)
	{
		// Returns null on a press and a message otherwise; the table holds only the loaded level's
		// buttons.
		if (!Scenes.Buttons.TryGetValue(name, out var button))
		{
			return "no button named " + name + " in this scene";
		}
		// activeInHierarchy also counts the parents, so CreditsOk, under the inactive
		// CreditsContainer, is not showing until that container is turned on.
		if (!button.button.activeInHierarchy)
		{
			return "button " + name + " is not showing";
		}
		button.press();
		return null;
	}

	/// <summary>Runs one typed command; returns what the host itself prints, if anything.</summary>
	public static IEnumerable<string> Run(string line)
	{
		// Empty entries are dropped, so runs of spaces between words are allowed.
		string[] words = line.Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			return new string[0];
		}
		// Numbers parse with the invariant culture, so 0.5 works and 0,5 does not; a wrong word
		// count or a bad number falls through to the unknown-command answer.
		if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
		{
			Wait(seconds);
			return new string[0];
		}
		if (words[0] == "touch" && words.Length == 3 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float x)
			&& float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float y))
		{
			Touch(x, y);
			return new string[0];
		}
		if (words[0] == "release" && words.Length == 1)
		{
			Release();
			return new string[0];
		}
		if (words[0] == "click" && words.Length == 2)
		{
			string answer = Click(words[1]);
			return answer == null ? new string[0] : new[] { answer };
		}
		if (words[0] == "look" && words.Length == 1)
		{
			return Look();
		}
		// quit is listed in this help but not matched here, so Run itself answers it as unknown.
		return new[] { "unknown command: " + line.Trim() + " (wait S, touch X Y, release, click NAME, look, quit)" };
	}

	/// <summary>What the player sees, a line each.</summary>
	public static List<string> Look()
	{
		List<string> lines = new List<string>();
		// The Splash level has none of the Main level's objects, so it gets its own short
		// description.
		if (Engine.LoadedLevel == "Splash")
		{
			lines.Add("splash: cat at " + Scenes.Splash.catSprite.transform.localPosition + ", clip " + ClipName(Scenes.Splash.catSprite)
				+ (Scenes.Splash.black.gameObject.activeSelf ? ", black at alpha " + Scenes.Splash.black.color.a.ToString("F2", CultureInfo.InvariantCulture) : ""));
			return lines;
		}

		lines.Add("score " + GameCore.Game.Score + ", best " + GameCore.Game.BestScore + (Time.timeScale == 0 ? ", time paused" : ""));
		List<string> shown = new List<string>();
		foreach (ScreenKey key in System.Enum.GetValues(typeof(ScreenKey)))
		{
			if (ScreenController.GetScreen(key).activeInHierarchy)
			{
				shown.Add(key.ToString());
			}
		}
		if (Scenes.Tutorial.gameObject.activeSelf)
		{
			shown.Add("Tutorial");
		}
		if (Scenes.Credits.CreditsContainer.activeSelf)
		{
			shown.Add("Credits");
		}
		if (Scenes.Overlay.gameObject.activeSelf && Scenes.Overlay.value > 0)
		{
			shown.Add("dark overlay");
		}
		if (ScreenController.GetScreen(ScreenKey.ScoreHUD).GetComponent<ScoreHUDController>().ZensaViaLogo.activeInHierarchy)
		{
			shown.Add("logo");
		}
		if (Scenes.GameOver.newRecord.activeInHierarchy)
		{
			shown.Add("new record badge");
		}
		if (Scenes.DeathFlash.gameObject.activeSelf && Scenes.DeathFlash.value > 0)
		{
			shown.Add("death flash");
		}
		lines.Add("showing: " + string.Join(", ", shown));
		// The two screen corners mapped to world space give the visible rectangle.
		Vector3 low = Scenes.MainCamera.ScreenToWorldPoint(new Vector3(0, 0));
		Vector3 high = Scenes.MainCamera.ScreenToWorldPoint(new Vector3(Scenes.MainCamera.pixelWidth, Scenes.MainCamera.pixelHeight));
		lines.Add(string.Format(CultureInfo.InvariantCulture, "view x {0:F2} to {1:F2}, y {2:F2} to {3:F2}", low.x, high.x, low.y, high.y));

		// Every active object with a UILabel is listed, in the engine's object order.
		foreach (GameObject gameObject in Engine.Objects)
		{
			UILabel label = gameObject.GetComponent<UILabel>();
			if (label != null && gameObject.activeInHierarchy)
			{
				lines.Add("label " + gameObject.name + ": " + label.text.Trim());
			}
		}

		HeroView hero = GameCore.Hero;
		lines.Add("hero at " + hero.transform.position + ", clip " + ClipName(hero.heroSprite) + (hero.isInGhostMode ? ", ghost" : "")
			+ (hero.heroMovement.isFast ? ", fast" : "") + (hero.heroMovement.fingerGlow.activeSelf ? ", glow at " + hero.heroMovement.fingerGlow.transform.position : ""));

		foreach (CandyView candy in new[] { GameCore.Candy, GameCore.CandySuperSpeed, GameCore.CandyGhost })
		{
			// Candies are built at y -10, below the field, so any at or below -9 are left out.
			if (candy.transform.position.y > -9)
			{
				lines.Add("candy " + candy.candyType + " at " + candy.transform.position);
			}
		}

		foreach (MonoBehaviour view in SummonedEnemies())
		{
			// currentBehavior is read by name, so each enemy view type needs a public field of
			// that name.
			lines.Add("enemy " + view.GetType().Name + " at " + view.transform.position + ", " + view.GetType().GetField("currentBehavior").GetValue(view));
		}

		foreach (GameObject gameObject in Engine.Objects)
		{
			if (gameObject.GetComponent<ProjectileView>() != null)
			{
				lines.Add("projectile at " + gameObject.transform.position);
			}
		}

		foreach (RocketMovement rocket in Scenes.Rockets)
		{
			// A rocket is listed only while it is active, not stopped, and the round is not over.
			if (rocket.gameObject.activeSelf && !rocket.isStop && !GameCore.Game.IsGameOver)
			{
				lines.Add("rocket " + rocket.rocketLocation + " at " + rocket.transform.position);
			}
		}
		return lines;
	}

	/// <summary>The views of the summoned enemies, whichever of the five kinds each is.</summary>
	public static List<MonoBehaviour> SummonedEnemies()
	{
		List<MonoBehaviour> views = new List<MonoBehaviour>();
		foreach (GameObject enemy in GameCore.Game.Enemies)
		{
			MonoBehaviour view = (MonoBehaviour)enemy.GetComponent<Enemy1View>() ?? (MonoBehaviour)enemy.GetComponent<Enemy2View>() ?? (MonoBehaviour)enemy.GetComponent<Enemy3View>()
				?? (MonoBehaviour)enemy.GetComponent<Enemy4View>() ?? enemy.GetComponent<Enemy5View>();
			// isSummoned is read by reflection the same way; enemies not summoned are left out.
			if ((bool)view.GetType().GetField("isSummoned").GetValue(view))
			{
				views.Add(view);
			}
		}
		return views;
	}

	static string ClipName(tk2dSpriteAnimator animator)
	{
		// Gives none while no clip is set.
		return animator.CurrentClip == null ? "none" : animator.CurrentClip.name;
	}
}
