using GoogleMobileAds.Api;
using System;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Defines a client to make ad requests for a given ad network.
    /// </summary>
    internal interface IAdLoaderClient
    {
        /// <summary>
        /// Called when an ad request failed.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Called when a Custom template ad is loaded.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        /// <summary>
        /// Creates an ad loader client that sends out ad requests.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
