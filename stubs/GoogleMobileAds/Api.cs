// Stand-in for the Google Mobile Ads types that the game's client interfaces name; nothing calls
// those interfaces, so the types have no members.
using System;

namespace GoogleMobileAds.Api
{
	public class AdRequest { }

	public class AdSize { }

	public class AdPosition { }

	public class AdFailedToLoadEventArgs : EventArgs { }

	public class CustomNativeEventArgs : EventArgs { }
}
