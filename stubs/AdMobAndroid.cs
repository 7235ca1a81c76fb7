// Stand-in for the AdMob Android plug-in: serves no ads. It keeps whether a banner is shown and
// writes each call as a line to standard output.
using System;

public enum AdMobAndroidAd { Banner }
public enum AdMobAdPlacement { BottomCenter }

public static class AdMobAndroid
{
	public static bool bannerShown;

	static void Log(string call) { Console.WriteLine("AdMob: " + call); }

	public static void init(string unitId) { Log("init " + unitId); }
	public static void createBanner(AdMobAndroidAd ad, AdMobAdPlacement placement)
	{
		bannerShown = true;
		Log("createBanner " + placement);
	}
	public static void hideBanner(bool hide)
	{
		bannerShown = !hide;
		Log("hideBanner " + hide);
	}
	public static void refreshAd() { Log("refreshAd"); }
	public static void requestInterstital(string unitId) { Log("requestInterstital " + unitId); }
	public static void displayInterstital() { Log("displayInterstital"); }
}
