using GoogleMobileAds.Api;

// AdListener specifies a listener for AdMob ad events.
namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Implemented by the receiver of ad events; each method is called once per matching event.
    /// FireAdFailedToLoad also carries the failure message.
    /// </summary>
    internal interface IAdListener
    {
        // Called when the adRequest has succeeded.
        void FireAdLoaded();

        // Called when the adRequest failed.
        void FireAdFailedToLoad(string message);

        // Called when an ad opens an overlay that covers the screen.
        void FireAdOpened();

        // Called when an ad is about to close an overlay that covers the screen.
        void FireAdClosing();

        // Called when an ad clicked on the screen is about to return to the application. 
        void FireAdClosed();

        // Called when an ad leaves the screen and would normally open an intent that obscures the screen.
        void FireAdLeftApplication();
    }
}
