using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
	// The first values of GameConstants; a type initializer does not run again once it has run.
	static readonly Dictionary<FieldInfo, object> constants = typeof(GameConstants).GetFields(BindingFlags.Public | BindingFlags.Static)
		.ToDictionary(f => f, f => f.GetValue(null) is Array ? ((Array)f.GetValue(null)).Clone() : f.GetValue(null));

	protected GameTest()
	{
		PlayerPrefs.file = null;
		PlayerPrefs.DeleteAll();
		UnityPlayer.Reset();
		SoomlaStore.Reset();
		ConsoliAds.Reset();
		GooglePlayCenterWrapper.Reset();
		foreach (FieldInfo field in constants.Keys)
			field.SetValue(null, constants[field] is Array ? ((Array)constants[field]).Clone() : constants[field]);
		TextAnimation.instance = null;
		PELDERIXInAppPurchases.instance = null;
		HurdleCrossCheck.counter = 0;
		HurldeCollision.counter = 0;
	}

	protected static T Script<T>(string name) where T : MonoBehaviour { return Program.Script<T>(name); }

	// Blank objects named name0, name1... as a scene's list of them.
	protected static GameObject[] Blanks(string name, int count, bool active)
	{
		return Enumerable.Range(0, count).Select(i => { GameObject o = UnityPlayer.Blank(name + i); o.SetActive(active); return o; }).ToArray();
	}

	protected static void Run(float seconds) { Program.Run(seconds); }
}
