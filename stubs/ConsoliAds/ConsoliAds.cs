// Stand-in for the ConsoliAds ad network. It shows no ads: it records what it was asked, so that
// a run can see it. The rewarded slot, index 4, counts as a video watched to its end.
using System;
using System.Collections.Generic;
using UnityEngine;

public class ConsoliAds
{
	static ConsoliAds instance;

	public static ConsoliAds Instance
	{
		get
		{
			if (instance == null)
				instance = new ConsoliAds();
			return instance;
		}
	}

	public static event Action onRewardedVideoAdCompletedEvent;

	public readonly List<int> adsShown = new List<int>();
	public readonly List<string> screensLogged = new List<string>();
	public bool bannerShown;
	public bool allAdsHidden;
	public readonly Firebase firebase = new Firebase();

	public void ShowAd(int index)
	{
		Debug.Log("ConsoliAds: ad " + index);
		adsShown.Add(index);
		if (index == 4 && onRewardedVideoAdCompletedEvent != null)
			onRewardedVideoAdCompletedEvent();
	}

	public void hideAllAds() { allAdsHidden = true; }
	public void HideBanner() { bannerShown = false; }
	public void showAdmobBanner() { bannerShown = true; }
	public void hideAdmobBanner() { bannerShown = false; }
	public string SupportEmail() { return "support@studio.example"; }
	public void LogScreen(string screenName) { screensLogged.Add(screenName); }

	public class Firebase
	{
		public readonly List<string> events = new List<string>();

		public void LogEvent(string name, string parameter, string value) { events.Add(name + " " + parameter + " " + value); }
	}

	internal static void Reset()
	{
		instance = null;
		onRewardedVideoAdCompletedEvent = null;
	}
}
