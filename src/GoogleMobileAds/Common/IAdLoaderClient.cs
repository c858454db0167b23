using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for ad loaders.
    /// </summary>
    public interface IAdLoaderClient
    {
        // Callbacks received:

        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when a custom native template ad loads; a failed load raises OnAdFailedToLoad
        /// instead.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Calls to make from the client:

        /// <summary>
        /// Begins the process of loading an ad.
        /// </summary>
        /// <param name='request'>
        /// Ad request containing targeting and related information.
        /// </param>
        void LoadAd(AdRequest request);
    }
}
