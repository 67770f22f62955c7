namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The various resolutions of a CSM in-app purchase.
    /// </summary>
    public enum PurchaseResolutionType
    {
        /// <summary>
        /// The in-app purchase failed.
        /// </summary>
        Failure,

        /// <summary>
        /// The user viewed the IAP without incident.
        /// </summary>
        Success,

        /// <summary>
        /// The user cancelled the IAP at any point.
        /// </summary>
        Cancelled,

        /// <summary>
        /// The product id was invalid.
        /// </summary>
        InvalidProduct
    }
}
