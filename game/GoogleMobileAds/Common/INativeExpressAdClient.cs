using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Has the same shape as the banner client, but for a native express view. Create the view with
    /// unit id, size and position, then call LoadAd. Results arrive only through OnAdLoaded or
    /// OnAdFailedToLoad, so subscribe before loading. Destroy ends the view.
    /// </summary>
    internal interface INativeExpressAdClient
    {
        // Called when an ad request succeeded.
        event EventHandler<EventArgs> OnAdLoaded;

        // Called when an ad request failed.
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when an ad opens an overlay that covers the screen.
        event EventHandler<EventArgs> OnAdOpening;

        // Called when an ad is closed.
        event EventHandler<EventArgs> OnAdClosed;

        // Called when an ad left the app.
        event EventHandler<EventArgs> OnAdLeavingApplication;

        /// <summary>
        /// Creates a Native Express Ad view.
        /// </summary>
        /// <param name="adUnitId">The app's ad unit ID.</param>
        /// <param name="adSize">The size of the ad.</param>
        /// <param name="position">The position on the screen where the ad will appear.</param>
        void CreateNativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Sends a request to load an ad for the Native Express Ad view.
        /// </summary>
        /// <param name="request">Represents an ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the ad.
        /// </summary>
        void ShowNativeExpressAdView();

        /// <summary>
        /// Hides the ad.
        /// </summary>
        void HideNativeExpressAdView();

        /// <summary>
        /// Destroys the Native Express Ad view.
        /// </summary>
        void DestroyNativeExpressAdView();
    }
}
