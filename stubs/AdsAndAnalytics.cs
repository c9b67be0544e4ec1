// Stand-ins for the ad and analytics plug-ins: AdMob banners, Chartboost interstitials and Flurry.
// There is no ad or analytics service here: each call is recorded and printed, and the latest state
// is kept for the host to show.

public enum AdMobAndroidAd
{
	smartBanner
}

public enum AdMobAdPlacement
{
	TopCenter
}

public static class AdMobAndroid
{
	static string adUnitId;
	// The ad unit of the banner on screen, null when there is none.
	public static string banner;

	public static void init(string id)
	{
		adUnitId = id;
		StandIn.Record("AdMobAndroid.init " + id);
	}

	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		banner = adUnitId;
		StandIn.Record("AdMobAndroid.createBanner " + type + " " + placement);
	}

	public static void destroyBanner()
	{
		banner = null;
		StandIn.Record("AdMobAndroid.destroyBanner");
	}
}

public static class ChartboostAndroid
{
	public static void init(string appId, string appSignature)
	{
		StandIn.Record("ChartboostAndroid.init " + appId + " " + appSignature);
	}

	public static void cacheInterstitial(string location)
	{
		StandIn.Record("ChartboostAndroid.cacheInterstitial " + location);
	}

	public static void showInterstitial(string location)
	{
		StandIn.Record("ChartboostAndroid.showInterstitial " + location);
	}
}

public static class FlurryAndroid
{
	// The key of the open session, null when there is none.
	public static string session;

	public static void onStartSession(string apiKey, params bool[] options)
	{
		session = apiKey;
		StandIn.Record("FlurryAndroid.onStartSession " + apiKey);
	}

	public static void onEndSession()
	{
		session = null;
		StandIn.Record("FlurryAndroid.onEndSession");
	}

	public static void logEvent(string eventName)
	{
		StandIn.Record("FlurryAndroid.logEvent " + eventName);
	}
}
