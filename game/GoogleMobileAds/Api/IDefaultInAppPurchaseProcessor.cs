namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a default processor of in-app purchases.
    /// </summary>
    public interface IDefaultInAppPurchaseProcessor
    {
        /// <summary>
        /// The public key used for validating in-app purchases on Android.
        /// </summary>
        string AndroidPublicKey { get; }

        /// <summary>
        /// Validates the in-app purchase.
        /// 
        /// Use this method to validate the in-app purchase's productId on the application side.
        /// </summary>
        /// <param name="sku">The in-app purchase product identifier.</param>
        /// <returns></returns>
        bool IsValidPurchase(string sku);

        /// <summary>
        /// Processes the completed in app purchase.
        /// 
        /// Should call IInAppPurchaseResult#FinishPurchase() to complete the transaction.
        /// </summary>
        /// <param name="result">The object for the completed purchase.</param>
        void ProcessCompletedInAppPurchase(IInAppPurchaseResult result);
    }
}
