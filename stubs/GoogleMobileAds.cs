// Stand-in for the ad plugin's classes that src/GoogleMobileAds does not hold: there is no ad network here.
// Each ad only logs, through the engine's log, what it was asked to do.
using System;
using UnityEngine;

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

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        private readonly string adUnitId;

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("BannerView " + adUnitId + ": LoadAd");
        }

        public void Hide()
        {
            Debug.Log("BannerView " + adUnitId + ": Hide");
        }
    }

    public class InterstitialAd
    {
        private readonly string adUnitId;

        public event EventHandler<EventArgs> OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("InterstitialAd " + adUnitId + ": LoadAd");
        }

        /// <summary>
        /// The plugin has no such member: the user closes the ad, for the tests.
        /// </summary>
        public void Close()
        {
            OnAdClosed(this, EventArgs.Empty);
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }
}
