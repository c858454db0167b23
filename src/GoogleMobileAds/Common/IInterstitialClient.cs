using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for interstitial ads.
    /// </summary>
    public interface IInterstitialClient
    {
        // Callbacks received:

        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Raised instead of OnAdLoaded when loading fails.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Opening, closed and leaving-application events follow an ad that is shown.
        /// </summary>
        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        // Calls to make from the client:

        /// <summary>
        /// Creates an interstitial ad.
        /// </summary>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Begins the process of loading an interstitial ad.
        /// </summary>
        /// <param name='request'>
        /// Ad request containing targeting and related information.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Returns true if the interstitial has loaded.
        /// </summary>
        bool IsLoaded();

        /// <summary>
        /// Shows the interstitial on the screen.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys an interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
