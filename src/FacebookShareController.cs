/*
 * Shares the player's best score as a Facebook feed post. CallFBFeed initializes the SDK, then
 * posts at once if a session exists. Otherwise it requests login with email and publish_actions
 * permissions and lets StartFeed post on success. Start fills the fixed link, caption and picture
 * fields, and ProcessFeed rebuilds the description from GameCore.Game.BestScore so the post shows
 * the score at share time.
 */
using UnityEngine;
using System.Collections.Generic;
using Facebook;

public class FacebookShareController : MonoBehaviour
{
	protected string lastResponse = string.Empty;
	protected Texture2D lastResponseTexture;

	private string FeedLink;

	private string FeedLinkName;

	private string FeedLinkCaption;

	private string FeedLinkDescription;

	private string FeedPicture;

	/// <summary>
	/// Sent only when IncludeFeedProperties is set; otherwise null is passed as properties.
	/// </summary>
	private Dictionary<string, string[]> FeedProperties = new Dictionary<string, string[]>();

	public bool IncludeFeedProperties;

	public void Start()
	{
		FeedLink = "https://play.google.com/store/apps/details?id=com.zensavia.chompthecandy";
		FeedLinkName = "Checkout my HighestScore!";
		FeedLinkCaption = "Lets Chomp the candy with me.";
		FeedLinkDescription = "I just got a highscore of " + GameCore.Game.BestScore + "! Try and beat that!";
		FeedPicture = "http://oi57.tinypic.com/r73ixd.jpg";
	}
	
	public void CallFBFeed()
	{
		FB.Init(delegate
		        {
			if (FB.IsLoggedIn)
			{
				ProcessFeed();
			} else {
				FB.Login("email,publish_actions", StartFeed);
			}
		});
		
		SoundAndMusicController.PlaySFX(SFX.button);
	}
	
	
	private void StartFeed(FBResult result = null)
	{
		// lastResponse records an error or a cancelled login; only a successful login posts.
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		} else if (!FB.IsLoggedIn) {
			lastResponse = "Login cancelled by Player";
		} else {
			ProcessFeed();
		}
	}
	
	private void ProcessFeed()
	{
		FeedLinkDescription = "I just got a highscore of " + GameCore.Game.BestScore + "! Try and beat that!";
		lastResponse = "Login was successful!";
		Dictionary<string, string[]> feedProperties = null;
		if (IncludeFeedProperties)
		{
			feedProperties = FeedProperties;
		}
		FB.Feed(link: FeedLink, linkName: FeedLinkName, picture: FeedPicture, linkCaption: FeedLinkCaption, linkDescription: FeedLinkDescription, properties: feedProperties);
	}
}
