// Stand-ins for the ad plug-ins (GoogleMobileAdsPlugin, behind MyAdManger; Chartboost, the more-apps
// network behind MyCBManager): no ad network here, so they print what they would show. An interstitial
// is ready once loaded and used up once shown.
using UnityEngine;

public static class GoogleMobileAdsPlugin
{
	static bool interAdLoaded;

	internal static void Reset()
	{
		interAdLoaded = false;
	}

	public static void ShowBannerView()
	{
		Host.Report("banner shown");
	}

	public static void HideBannerView()
	{
		Host.Report("banner hidden");
	}

	public static void LoadInterAd()
	{
		interAdLoaded = true;
	}

	public static bool IsInterAdOK()
	{
		return interAdLoaded;
	}

	public static void ShowInterAd()
	{
		if (!interAdLoaded) return;
		interAdLoaded = false;
		Host.Report("interstitial shown");
	}
}

public static class Chartboost
{
	public static void showInterstitial(string location)
	{
		Host.Report("more-apps network: interstitial shown");
	}

	public static void showMoreApps(string location)
	{
		Host.Report("more-apps network: more apps page shown");
	}
}
