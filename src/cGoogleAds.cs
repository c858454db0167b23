/*
 * Static wrapper around one Google Mobile Ads interstitial. loadAds replaces any held interstitial
 * with a freshly requested one, and showAds displays it once loaded. Both return at once while the
 * enable flag is false.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class cGoogleAds
{
    static InterstitialAd m_interstitial;
    static bool m_isEnabled = true;


    public static void loadAds()
    {
        if(!m_isEnabled)
            return;
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        if(m_interstitial != null)
        {
            m_interstitial.Destroy();
            m_interstitial = null;
        }

        m_interstitial = new InterstitialAd(adUnitId);

        AdRequest request = new AdRequest.Builder().Build();
        m_interstitial.LoadAd(request);
    }

    public static void showAds()
    {
        if(!m_isEnabled)
            return;
        
        // Relies on loadAds having run first, since the stored interstitial is used without a null
        // check.
        if(m_interstitial.IsLoaded())
        {
            m_interstitial.Show();
        }
    }

}
