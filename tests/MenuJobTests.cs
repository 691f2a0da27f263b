using System.Reflection;
using Facebook;
using UnityEngine;
using Xunit;

/// <summary>
/// One test a job around the play field, pressing the scene's buttons.
/// </summary>
public class MenuJobTests : SceneTest
{
	[Fact]
	public void TheSplashSlidesPlaysTheCatFadesAndLoadsMain()
	{
		Engine.LoadLevel("Splash");
		Commands.Wait(1.6f);
		Assert.Equal("cat", Scenes.Splash.catSprite.CurrentClip.name);
		Assert.Equal(new Vector3(-0.006673351f, -0.1371021f).ToString(), Scenes.Splash.catSprite.transform.localPosition.ToString());

		Assert.True(WaitUntil(() => Scenes.Splash.black.color.a > 0.5f, 3));
		Assert.True(WaitUntil(() => Engine.LoadedLevel == "Main", 2));

		Engine.LoadLevel("Splash");
		Click("Logo");
		Assert.Equal("http://www.zensavia.com?utm_source=candy&utm_medium=splash&utm_campaign=candy", Application.openedURLs[^1]);
		Click("Skip");
		Commands.Wait(Engine.FrameTime);
		Assert.Equal("Main", Engine.LoadedLevel);
	}

	[Fact]
	public void TheTutorialPagesThroughNineCardsAndWraps()
	{
		LoadMain();
		Click("Tutorial");
		Commands.Wait(0.5f);
		Assert.Contains("label Description: Drag finger on screen to move.", Commands.Look());
		Assert.True(Scenes.Tutorial.hand.gameObject.activeSelf && Scenes.Overlay.value > 0);

		for (int page = 2; page <= 9; page++)
		{
			Click("Next");
		}
		Assert.Equal("This guy fires projectiles at you.", Scenes.Tutorial.descriptionLabel.text);
		Assert.True(Scenes.Tutorial.Enemy5.gameObject.activeSelf && !Scenes.Tutorial.hand.gameObject.activeSelf);
		Click("Next");
		Assert.Contains("Drag finger", Scenes.Tutorial.descriptionLabel.text);
		Click("Previous");
		Assert.Equal("This guy fires projectiles at you.", Scenes.Tutorial.descriptionLabel.text);

		Printed();
		Click("Ok");
		Commands.Wait(0.5f);
		Assert.False(Scenes.Tutorial.gameObject.activeSelf);
		Assert.Equal(0, Scenes.Overlay.value);
		Assert.Contains("sound: button", Printed());
	}

	[Fact]
	public void CreditsPauseGameTimeUntilOk()
	{
		LoadMain();
		Printed();
		Click("Credits");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Scenes.Credits.CreditsContainer.activeSelf);
		Assert.Contains("sound: button", Printed());

		Click("Credits");
		Assert.DoesNotContain("sound", Printed());

		Click("CreditsOk");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Scenes.Credits.CreditsContainer.activeSelf);
	}

	[Fact]
	public void EachLinkButtonOpensItsOwnAddress()
	{
		LoadMain();
		int before = Application.openedURLs.Count;
		foreach (string button in new[] { "WeirdAlien", "Turret", "MyDrasazo", "Plus", "GetOnGooglePlay" })
		{
			Click(button);
		}

		var opened = Application.openedURLs.GetRange(before, Application.openedURLs.Count - before);
		Assert.Equal(5, opened.Count);
		Assert.Equal(5, new System.Collections.Generic.HashSet<string>(opened).Count);
		Assert.Contains("play-wandering-eyes", opened[0]);
		Assert.Contains("galaxy-siege-2", opened[1]);
		Assert.Contains("utm_medium=logo", opened[2]);
		Assert.Contains("utm_medium=plus", opened[3]);
		Assert.Contains("play.google.com", opened[4]);
	}

	/// <summary>Reaches the game-over screen of a round with a best score of 7 saved before.</summary>
	void GameOverWithBestScore()
	{
		PlayerPrefs.SetInt("BestScore", 7);
		PlayerPrefs.Save();
		StartRound();
		GameCore.Game.IsGameOver = true;
		Commands.Wait(2.5f);
		FB.LogOut();
		Printed();
	}

	static string LastResponse()
	{
		return (string)typeof(FacebookShareController).GetField("lastResponse", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Scenes.Share);
	}

	[Fact]
	public void ShareSignsInAndPostsTheBestScore()
	{
		GameOverWithBestScore();
		int before = FB.posts.Count;
		Click("Share");

		Assert.True(FB.IsLoggedIn);
		Assert.Equal(before + 1, FB.posts.Count);
		Assert.Contains("I just got a highscore of 7!", FB.posts[^1]);
		Assert.Contains("sound: button", Printed());
	}

	[Fact]
	public void ACancelledOrFailedSignInPostsNothingAndSaysWhy()
	{
		GameOverWithBestScore();
		int before = FB.posts.Count;

		FB.SetNextLogin(true, null);
		Click("Share");
		Assert.Equal("Login cancelled by Player", LastResponse());

		FB.SetNextLogin(false, "network down");
		Click("Share");
		Assert.Equal("Error Response:\nnetwork down", LastResponse());
		Assert.Equal(before, FB.posts.Count);
	}

	[Fact]
	public void DesktopShowsTheLogoAndHidesSharingAndroidTheOpposite()
	{
		Application.platform = RuntimePlatform.WindowsPlayer;
		StartRound();
		Assert.True(GameObjectNamed("Logo").activeSelf);
		Assert.False(Scenes.GameOver.shareButton.activeSelf || Scenes.GameOver.leaderboardButton.activeSelf);

		Application.platform = RuntimePlatform.Android;
		StartRound();
		Assert.False(GameObjectNamed("Logo").activeSelf);
		Assert.True(Scenes.GameOver.shareButton.activeSelf && Scenes.GameOver.leaderboardButton.activeSelf);
	}

	static GameObject GameObjectNamed(string name)
	{
		return System.Array.Find(Engine.Objects, gameObject => gameObject.name == name);
	}
}
