/*
 * Contract for a platform interstitial client: create one for an ad unit, load a request, check
 * readiness, show it and destroy it.
 */
#region Using Directives


using GoogleMobileAds.Api;

#endregion

namespace GoogleMobileAds.Common
{
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);

        void LoadAd(AdRequest request);

        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
