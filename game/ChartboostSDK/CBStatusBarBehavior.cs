namespace ChartboostSDK
{
	/// <summary>
	/// Defines how the status bar is treated when showing a full screen UI.
	/// </summary>
	public enum CBStatusBarBehavior
	{

		/// <summary>
		/// Default option.
		/// </summary>
		Ignore = 0,

		/// <summary>
		/// Respects the system buttons.
		/// </summary>
		RespectButtons = 1,

		/// <summary>
		/// Respects the status bar.
		/// </summary>
		Respect = 2
	}
}
