using UnityEngine;

/// <summary>
/// Shows one screen at a time: the main menu, the score HUD or the game-over screen.
/// </summary>
public class ScreenController : MonoBehaviour
{
	public GameObject			mainMenu;
	public GameObject			scoreHUD;
	public GameObject			gameOver;

	static ScreenController		instance;

	void Awake()
	{
		instance				= this;
	}

	public static GameObject GetScreen(ScreenKey key)
	{
		switch (key)
		{
			case ScreenKey.MainMenu:
				return instance.mainMenu;
			case ScreenKey.ScoreHUD:
				return instance.scoreHUD;
			default:
				return instance.gameOver;
		}
	}

	/// <summary>
	/// Activates the screen, deactivates the others, then calls onShown.
	/// </summary>
	public static void ShowScreen(ScreenKey key, System.Action onShown)
	{
		GetScreen(key).SetActive(true);

		foreach (ScreenKey other in System.Enum.GetValues(typeof(ScreenKey)))
		{
			if (other != key)
			{
				GetScreen(other).SetActive(false);
			}
		}

		if (onShown != null)
		{
			onShown();
		}
	}

	public static void HideScreen(ScreenKey key)
	{
		GetScreen(key).SetActive(false);
	}
}
