/*
 * Opens and closes a credits panel over an instant backdrop, freezes game time while the panel is
 * open, and plays a button sound on each action.
 */
using UnityEngine;

public class CreditsController : MonoBehaviour {


	public GameObject CreditsContainer;

	public void OnClickCredits()
	{
		if (CreditsContainer.activeSelf) {
			return;
		}

		BlackAlphaController.ShowInstant();
		CreditsContainer.SetActive(true);
        Time.timeScale = 0;

        SoundAndMusicController.PlaySFX(SFX.button);


		
		
	}

	public void OnClickOk()
	{
		BlackAlphaController.HideInstant();
		CreditsContainer.SetActive(false);
        Time.timeScale = 1;
		SoundAndMusicController.PlaySFX(SFX.button);
	}
	
}
