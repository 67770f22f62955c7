namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents a User's gender passed when performing an ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown Gender
        /// </summary>
        Unknown,

        /// <summary>
        /// Male Gender
        /// </summary>
        Male,

        /// <summary>
        /// Female Gender
        /// </summary>
        Female
    }
} // namespace GoogleMobileAds.Api
