/*
 * Static helpers that send ad, banner, analytics and support-mail requests to the ConsoliAds
 * singleton. Interstitials and banners are gated on a "RemoveAds" flag in PlayerPrefs. removeAds
 * sets that flag and hides what is showing, and showAd and showBanner re-read it on every call
 * through areAdsRemoved, so the choice persists across sessions. showExitAd and showRewardedVideo
 * do not check the flag.
 */
using UnityEngine;

public class ConsoliPELDERIXUtills {
	
	private static string fullClassName = "com.pelderix.consoligssutils.Utills";
	
	private static string mainActivityClassName = "com.unity3d.player.UnityPlayerNativeActivity";
	
	public static void showExitAd()
	{
		// Calls a static Java method through the Android bridge, then shows ad slot 0 whatever the
		// RemoveAds flag says.
		AndroidJavaClass cls_IABBridge = new AndroidJavaClass(fullClassName);
		
		if(cls_IABBridge != null)
		{
			cls_IABBridge.CallStatic("showExitDialog");
			
		}

		ConsoliAds.Instance.ShowAd(0);
	}
	
	public static void removeAds()
	{
		PlayerPrefs.SetInt("RemoveAds",1);
		ConsoliAds.Instance.hideAllAds();
		ConsoliAds.Instance.HideBanner();
	}
	
	static bool areAdsRemoved()
	{
		// Only a stored 1 counts as removed; a missing key reads as the default 0, so ads stay
		// enabled.
		int removeAds = PlayerPrefs.GetInt("RemoveAds",0); 
		
		if(removeAds == 1)
		{
			return true;
		}
		else
			return false;
	}
	
	public static void showAd(int index)
	{
		Debug.Log("Call sent for showAd in Utils.");
		if(!areAdsRemoved())
		{
			ConsoliAds.Instance.ShowAd(index);
		}
		else
		{
			Debug.Log("Ads Are Removed. No Ads will be Shown.");
		}
	}
	public static void showBanner()
	{
		if(!areAdsRemoved())
		{
			Debug.Log("Call sent for showBanner in Utils.");
			ConsoliAds.Instance.showAdmobBanner();
		}
		else
		{
			Debug.Log("Ads Are Removed. Banner Ad will be Shown.");
		}
	}
	
	public static void hideBanner()
	{
		Debug.Log("Hiding Banner in Utils.");
		ConsoliAds.Instance.hideAdmobBanner();
	}
	
	public static void showRewardedVideo()
	{
		Debug.Log("Call sent for showAd Rewarded in Utils.");
		// Slot 4 is passed without the RemoveAds check, so rewarded videos remain available after
		// removeAds.
		ConsoliAds.Instance.ShowAd(4);		
	}
	
	public static void SendEmail(string subject)
	{
		string body = "Please Type Your Feedback Below";
		subject = MyEscapeURL(subject);
		body = MyEscapeURL(body);
		Application.OpenURL("mailto:"+ConsoliAds.Instance.SupportEmail()+"?subject=" + subject + "&body=" + body);
	}
	
	public static string MyEscapeURL (string url)
	{
		// EscapeURL turns spaces into "+", which a mailto field does not read back as spaces, so
		// they become %20; "Please Type" ends up as "Please%20Type".
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	
	public static void logScreen(string screenName)
	{
		ConsoliAds.Instance.LogScreen(screenName);
		Debug.Log("Google Analytics Loged");
		// Any exception from the Firebase call is ignored, so the method still returns normally
		// after the Google Analytics log.
		try
		{
			ConsoliAds.Instance.firebase.LogEvent(screenName,"UserDid","Seen");
			Debug.Log("Firebase Logged");
		}
		catch(System.Exception)
		{
			
		}
	}
}
