using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for NativeExpress ads.
    /// </summary>
    public interface INativeExpressAdClient
    {
        // Callbacks received:

        event EventHandler<EventArgs> OnAdLoaded;

        /// <summary>
        /// Same callback set as the interstitial client; a failed load raises this, not OnAdLoaded.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<EventArgs> OnAdOpening;

        event EventHandler<EventArgs> OnAdClosed;

        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates an NativeExpress ad view using the Server calculated adSize and passing in the
        /// adPosition.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Creates an NativeExpress ad view using the Server calculated adSize and at the
        /// specified x and y coordinates.
        /// </summary>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, int x, int y);

        /// <summary>
        /// Begins the process of loading an ad.
        /// </summary>
        /// <param name='request'>
        /// Ad request containing targeting and related information.
        /// </param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows an NativeExpress ad view.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides an NativeExpress ad view.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys an NativeExpress ad view.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
