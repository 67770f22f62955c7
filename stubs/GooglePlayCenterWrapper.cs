// Stand-in for Google Play sign-in and achievements: signing in signs a local player in, and
// achievements are recorded on this machine.
using System.Collections.Generic;
using UnityEngine;

public static class GooglePlayCenterWrapper
{
	public const string achievement_1 = "achievement_1";
	public const string achievement_2 = "achievement_2";
	public const string achievement_3 = "achievement_3";
	public const string achievement_4 = "achievement_4";
	public const string achievement_5 = "achievement_5";
	public const string achievement_6 = "achievement_6";
	public const string achievement_7 = "achievement_7";
	public const string achievement_8 = "achievement_8";
	public const string achievement_9 = "achievement_9";
	public const string achievement_10 = "achievement_10";

	static bool signedIn;
	public static readonly List<string> unlocked = new List<string>();

	public static bool isSignedIn() { return signedIn; }

	public static void beginSignIn()
	{
		signedIn = true;
		Debug.Log("Signed in as the local player");
	}

	public static void showAcievements()
	{
		Debug.Log("Achievements: " + string.Join(", ", unlocked));
	}

	public static void unlockAchievement(string id)
	{
		if (!unlocked.Contains(id))
			unlocked.Add(id);
	}

	internal static void Reset()
	{
		signedIn = false;
		unlocked.Clear();
	}
}
