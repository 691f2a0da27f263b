using System;
using GoogleMobileAds.Api;

/// <summary>
/// The banner under the score HUD and the interstitial after a game over.
/// </summary>
public static class GoogleMobileAdsScript
{
	const string BannerUnitId			= "banner";
	const string InterstitialUnitId		= "interstitial";

	static BannerView		banner;
	static InterstitialAd	interstitial;

	public static void ShowBanner()
	{
		if (banner == null)
		{
			banner = new BannerView(BannerUnitId, AdSize.SmartBanner, AdPosition.Bottom);
			banner.LoadAd(new AdRequest.Builder().Build());
		}

		banner.Show();
	}

	public static void HideBanner()
	{
		if (banner != null)
		{
			banner.Hide();
		}
	}

	/// <summary>
	/// Requests an interstitial, shown as soon as it has loaded.
	/// </summary>
	public static void StartRequestInterstitial()
	{
		DestroyInterstitial();

		interstitial = new InterstitialAd(InterstitialUnitId);
		interstitial.OnAdLoaded += HandleInterstitialLoaded;
		interstitial.LoadAd(new AdRequest.Builder().Build());
	}

	static void HandleInterstitialLoaded(object sender, EventArgs args)
	{
		((InterstitialAd)sender).Show();
	}

	public static void DestroyInterstitial()
	{
		if (interstitial != null)
		{
			interstitial.Destroy();
			interstitial = null;
		}
	}
}
