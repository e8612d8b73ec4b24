using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // Defines a dependency interface for ad loader clients.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Outcomes arrive through these events; LoadAd returns nothing.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        void LoadAd(AdRequest request);
    }
}
