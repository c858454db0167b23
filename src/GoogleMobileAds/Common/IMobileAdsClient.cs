namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Client for the mobile ads SDK.
    /// </summary>
    public interface IMobileAdsClient
    {
        /// <summary>
        /// Initializes the mobile ad. This should only be called once.
        /// </summary>
        void Initialize(string appId);
    }
}
