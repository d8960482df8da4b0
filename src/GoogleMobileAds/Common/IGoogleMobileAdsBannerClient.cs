namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    // Client interface to a banner mobile ad.
    internal interface IGoogleMobileAdsBannerClient
    {
        // Creates a BannerView with the specified |unitId|, |size|, and |position|.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Initiates a banner ad request with the specified |request|.
        void LoadAd(AdRequest request);

        // Show |bannerView| on screen.
        void ShowBannerView();

        // Hide |bannerView| from the screen.
        void HideBannerView();

        // Destroys the |bannerView|.
        void DestroyBannerView();
    }
}
