namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the processor of custom in-app purchases to be passed in when performing
    /// an ad request.
    /// Use ICustomInAppPurchase#RecordResolution() to record a resolution of the purchase.
    /// </summary>
    public interface ICustomInAppPurchaseProcessor
    {
        /// <summary>
        /// Processes the passed in custom in app purchases.
        /// </summary>
        /// <param name="purchase">The custom in app purchase.</param>
        void ProcessInAppPurchase(ICustomInAppPurchase purchase);
    }
}
