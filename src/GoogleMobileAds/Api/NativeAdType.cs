using GoogleMobileAds.Common;
using UnityEngine.Events;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// To support custom native templates, we need to load different formats.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Used to indicate that loading of custom native templates should be attempted.
        /// </summary>
        CustomTemplate
    }
}
