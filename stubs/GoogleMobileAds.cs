// Stand-in for the Google Mobile Ads service (not rebuilt): a request loads at once, and showing or
// hiding an ad prints what a player would see.
using System;

namespace GoogleMobileAds.Api
{
	public enum AdSize
	{
		Banner,
		SmartBanner
	}

	public enum AdPosition
	{
		Top,
		Bottom
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class BannerView
	{
		readonly string adUnitId;

		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("ad: banner loaded for unit " + adUnitId);
		}

		public void Show()
		{
			Console.WriteLine("ad: banner shown");
		}

		public void Hide()
		{
			Console.WriteLine("ad: banner hidden");
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public event EventHandler<EventArgs> OnAdLoaded;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			Console.WriteLine("ad: interstitial requested for unit " + adUnitId);
			if (OnAdLoaded != null)
			{
				OnAdLoaded(this, EventArgs.Empty);
			}
		}

		public void Show()
		{
			Console.WriteLine("ad: interstitial shown");
		}

		public void Destroy()
		{
			Console.WriteLine("ad: interstitial destroyed");
		}
	}
}
