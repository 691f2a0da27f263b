/*
 * Holds parameterless public click handlers, so they can be bound directly to UI events. Each
 * handler opens one fixed external page through Application.OpenURL.
 */
using UnityEngine;

public class LinkHandler : MonoBehaviour {

	public void OnWeirdAlienIconClick(){
		// The query string's utm parameters tag which campaign, source and medium the visit came
		// from.
		Application.OpenURL("http://www.zensavia.com/adventure-games/play-wandering-eyes?utm_source=candy&utm_medium=car2&utm_campaign=candy");
	}

	public void OnTurretIconClick(){
		Application.OpenURL("http://www.zensavia.com/play/galaxy-siege-2?utm_source=candy&utm_medium=z-infect&utm_campaign=candy");
	}

	public void OnMyDrasazoIconClick(){
		Application.OpenURL("http://www.zensavia.com/?utm_source=donutosaur&utm_source=candy&utm_medium=logo&utm_campaign=candy");
	}

	public void OnSplashScreenClick(){
		Application.OpenURL("http://www.zensavia.com?utm_source=candy&utm_medium=splash&utm_campaign=candy");
	}

	public void OnPlusButtonClick(){
		Application.OpenURL("http://www.zensavia.com?utm_source=candy&utm_medium=plus&utm_campaign=candy");
	}

	/// <summary>
	/// Unlike the other handlers, this one opens an app store listing.
	/// </summary>
	public void OnGetOnGooglePlayClick(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.zensavia.chompthecandy");
	}

}
