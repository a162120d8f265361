// A stand-in for the ad service: no network. Each call is printed, a requested ad is loaded at once,
// and what was shown is counted.
using System;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize (320, 50);

		public int Width, Height;

		public AdSize (int width, int height)
		{
			Width = width;
			Height = height;
		}
	}

	public class AdRequest
	{
	}
}

namespace GoogleMobileAds.Common
{
	using GoogleMobileAds.Api;

	public class AdClient : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
	{
		public static int BannersShown, InterstitialsShown;

		string unitId;
		bool loaded;

		void Say (string what)
		{
			Console.WriteLine ("ad " + unitId + ": " + what);
		}

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position)
		{
			unitId = adUnitId;
			Say ($"banner {adSize.Width}x{adSize.Height} at the {position}");
		}

		public void CreateInterstitialAd (string adUnitId)
		{
			unitId = adUnitId;
			Say ("interstitial");
		}

		public void LoadAd (AdRequest request)
		{
			loaded = true;
			Say ("loaded");
		}

		public bool IsLoaded ()
		{
			return loaded;
		}

		public void ShowBannerView ()
		{
			BannersShown++;
			Say ("banner shown");
		}

		public void HideBannerView ()
		{
			Say ("banner hidden");
		}

		public void DestroyBannerView ()
		{
			Say ("banner destroyed");
		}

		// Shows a loaded ad and uses it up.
		public void ShowInterstitial ()
		{
			if (!loaded)
				return;
			loaded = false;
			InterstitialsShown++;
			Say ("interstitial shown");
		}

		public void DestroyInterstitial ()
		{
			loaded = false;
			Say ("interstitial destroyed");
		}
	}
}
