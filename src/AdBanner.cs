using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Shows the top banner from Home on and the interstitial when the wolf dies; kept across levels.
/// </summary>
public class AdBanner : MonoBehaviour {

	public static AdBanner current;

	public string bannerUnitId;
	public string interstitialUnitId;

	private IGoogleMobileAdsBannerClient		banner;
	private IGoogleMobileAdsInterstitialClient	interstitial;

	void Awake () {
		current = this;
		DontDestroyOnLoad (gameObject);
	}

	void Start () {
		banner = new AdClient ();
		banner.CreateBannerView (bannerUnitId, AdSize.Banner, AdPosition.Top);
		banner.LoadAd (new AdRequest ());
		banner.ShowBannerView ();
		HeaderAnimation.banner_Vissible = true;
	}

	public void CreateInterstitial()
	{
		interstitial = new AdClient ();
		interstitial.CreateInterstitialAd (interstitialUnitId);
		interstitial.LoadAd (new AdRequest ());
	}

	public void ShowInterstital()
	{
		if (interstitial.IsLoaded ()) 
		{
			interstitial.ShowInterstitial ();
		}
	}
}
