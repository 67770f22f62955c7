namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the result of a successful in-app purchase.
    /// </summary>
    public interface IInAppPurchaseResult
    {
        /// <summary>
        /// The product id of the in-app purchase.
        /// </summary>
        string ProductId { get; }

        /// <summary>
        /// Represents the finish of a successful in-app purchase allowing for the purchase to
        /// complete.
        /// </summary>
        void FinishPurchase();
    }
}
