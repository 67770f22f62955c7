using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// LoadAd returns nothing; the outcome arrives only through one of the two events.
    /// </summary>
    internal interface IAdLoaderClient
    {
        // Called when a native template ad is received.
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Called when an Adloader has failed to load an ad.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Send a request to Google Ads server to request an ad.
        /// </summary>
        void LoadAd(AdRequest request);
    }
}
