// Stand-in for the Google Mobile Ads SDK's API types that the game names. There is no ad server:
// an interstitial loads at once, and showing it prints a line.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class InterstitialAd
    {
        string m_adUnitId;
        bool m_isLoaded;

        public InterstitialAd(string adUnitId)
        {
            m_adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            m_isLoaded = true;
        }

        public bool IsLoaded()
        {
            return m_isLoaded;
        }

        public void Show()
        {
            Console.WriteLine("Interstitial shown: " + m_adUnitId);
        }

        public void Destroy()
        {
            m_isLoaded = false;
        }
    }

    public class AdSize
    {
    }

    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
