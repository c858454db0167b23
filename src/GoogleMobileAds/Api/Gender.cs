using UnityEngine.Events;

namespace GoogleMobileAds.Api
{
    // Gender specified in the AdRequest.
    public enum Gender
    {
        /// <summary>
        /// Values are set explicitly; Unknown is zero and so the default.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
