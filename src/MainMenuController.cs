using UnityEngine;

/// <summary>
/// The main menu's play button.
/// </summary>
public class MainMenuController : MonoBehaviour
{
	public UISprite				blackPreloadSprite;

	public void OnPlayClick()
	{
		ScreenController.HideScreen(ScreenKey.MainMenu);
		GameCore.StartGame();
		SoundAndMusicController.PlaySFX(SFX.button);
	}
}
