using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Client interface to an interstitial mobile ad.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        // Creates an InterstitialAd with the specified |unitId|.
        void CreateInterstitialAd(string adUnitId);

        // Initiates an interstitial ad request with the specified |request|.
        void LoadAd(AdRequest request);

        // Returns whether |interstitialAd| is loaded.
        bool IsLoaded();

        // Shows |interstitialAd| if it is loaded.
        void ShowInterstitial();

        // Destroys the |interstitialAd|.
        void DestroyInterstitial();
    }
}
