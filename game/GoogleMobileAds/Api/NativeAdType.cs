namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad type exposed by the Google Mobile Ads Unity plugin.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Freeform(or custom rendered) native ad format.
        /// </summary>
        CustomTemplate
    };
}
