using System.Linq;
using Soomla.Store;
using UnityEngine;
using Xunit;

// The scripts keep static state (PlayerPrefs, Time, singletons, counters), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as a fresh install on a fresh player: no saved preferences, no scenes, the
/// outside services reset and the scripts' statics back at their first values.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.file = null;
		PlayerPrefs.DeleteAll();
		UnityPlayer.Reset();
		SoomlaStore.Reset();
		ConsoliAds.Reset();
		GooglePlayCenterWrapper.Reset();
		typeof(GameConstants).TypeInitializer.Invoke(null, null);
		TextAnimation.instance = null;
		PELDERIXInAppPurchases.instance = null;
		HurdleCrossCheck.counter = 0;
		HurldeCollision.counter = 0;
	}

	protected static T Script<T>(string name) where T : MonoBehaviour
	{
		return UnityPlayer.Placeholders(UnityPlayer.Blank(name).AddComponent<T>());
	}

	protected static void Run(float seconds)
	{
		for (float t = 0; t < seconds; t += 1f / 60)
			UnityPlayer.Frame();
	}
}
