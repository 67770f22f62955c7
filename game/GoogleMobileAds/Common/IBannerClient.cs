using System;

using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Banner operations for one platform. LoadAd returns nothing, and results arrive only through
    /// OnAdLoaded or OnAdFailedToLoad, so handlers must be attached beforehand to see the outcome.
    /// Show and Hide change visibility only. Destroy ends the view that CreateBannerView made.
    /// </summary>
    internal interface IBannerClient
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
        /// Creates a banner view.
        /// </summary>
        /// <param name="adUnitId">The app's ad unit ID.</param>
        /// <param name="adSize">The size of the ad.</param>
        /// <param name="position">The position on the screen where the ad will appear.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Sends a request to load an ad for the banner view.
        /// </summary>
        /// <param name="request">Represents an ad request.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Shows the ad.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the ad.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
