/*
 * Enumerates the ad network queue orders and the AdMob banner sizes as integer-coded options.
 */
using UnityEngine;

public enum AdNetworkQueueType {
	RoundRobin = 1,
	Priority = 2
}

public enum AdmobBannerSize {
	Banner = 0,
	MediumRectangle = 1,
	IABBanner = 2,
	Leaderboard = 3,
	SmartBanner = 4
}
