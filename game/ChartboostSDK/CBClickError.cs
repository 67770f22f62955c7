namespace ChartboostSDK
{
	/// <summary>
	/// Possible click error types corresponding to onInterstitialClick and onMoreAppsClick events.
	/// </summary>
	public enum CBClickError 
	{

		/// <summary>
		/// URI invalid.
		/// </summary>
		UriInvalid = 0,

		/// <summary>
		/// URI unrecognized.
		/// </summary>
		UriUnrecognized = 1,

		/// <summary>
		/// Age gate failure.
		/// </summary>
		AgeGateFailure = 2,

		/// <summary>
		/// Internal.
		/// </summary>
		Internal = 3
	}
}
