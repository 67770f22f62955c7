namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a custom in-app purchase to be passed in for purchase processing by the
    /// signed in user.
    /// </summary>
    public interface ICustomInAppPurchase
    {
        /// <summary>
        /// Gets the product identifier of the custom in-app purchase that is currently in
        /// progress.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Gets the particular resolution type of the custom in-app purchase performed.
        /// </summary>
        /// <param name="resolution">The resolution type.</param>
        void RecordResolution(PurchaseResolutionType resolution);
    }
}
