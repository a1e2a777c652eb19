// Stand-ins for the ad, analytics and billing plug-ins: they log what they are asked and do
// nothing else. The billing bridge answers unpaid.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAndroid
{
	public static void enableAppCircle(string intentName) { Debug.Log("FlurryAndroid.enableAppCircle"); }
	public static void onStartSession(string apiKey) { Debug.Log("FlurryAndroid.onStartSession"); }
	public static void logEvent(string eventName, bool timed) { Debug.Log("FlurryAndroid.logEvent " + eventName); }

	public static void logEvent(string eventName, Dictionary<string, string> parameters)
	{
		Debug.Log("FlurryAndroid.logEvent " + eventName + " " + string.Join(",", parameters));
	}
}

public static class ChartBoostAndroid
{
	public static void init(string appId, string appSignature) { Debug.Log("ChartBoostAndroid.init"); }
	public static void cacheInterstitial(string location) { Debug.Log("ChartBoostAndroid.cacheInterstitial"); }
	public static void showInterstitial(string location) { Debug.Log("ChartBoostAndroid.showInterstitial"); }
}

public static class TapjoyAndroid
{
	public static void init(string appId, string secretKey, bool debug) { Debug.Log("TapjoyAndroid.init"); }
	public static void getTapPoints() { Debug.Log("TapjoyAndroid.getTapPoints"); }
	public static void showOffers() { Debug.Log("TapjoyAndroid.showOffers"); }
}

public enum AdMobAndroidAd
{
	phone320x50,
}

public enum AdMobAdPlacement
{
	topCenter,
}

public static class AdMobAndroid
{
	public static void init(string publisherId) { Debug.Log("AdMobAndroid.init"); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement) { Debug.Log("AdMobAndroid.createBanner " + type + " " + placement); }
	public static void destroyBanner() { Debug.Log("AdMobAndroid.destroyBanner"); }
}

public class PlayHavenManager
{
	public static PlayHavenManager instance = new PlayHavenManager();

	public void ShowCrossPromotionWidget() { Debug.Log("PlayHavenManager.ShowCrossPromotionWidget"); }
	public void ContentRequest(string placement) { Debug.Log("PlayHavenManager.ContentRequest " + placement); }
}

public class PlayHavenContentRequester : MonoBehaviour
{
}

// The billing bridge: no purchase is ever paid here; the result stays -1 (nothing to report)
// unless a caller sets it.
public class store : MonoBehaviour
{
	public static string tapjoy;
	int result = -1;

	public int getResult()
	{
		return result;
	}

	public void setResult(int value)
	{
		result = value;
	}
}
