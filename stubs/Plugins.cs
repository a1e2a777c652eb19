// Stand-ins for the ad, analytics and billing plug-ins: they log what they are asked and do
// nothing else. A video ends at once and sends the message it was given; the billing bridge
// lists its products and answers every purchase unpaid.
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

	// No video plays here: it ends at once, and its end goes to the named object as a message.
	public static void showVideo(string objectName, string message)
	{
		Debug.Log("TapjoyAndroid.showVideo " + objectName + " " + message);
		GameObject.Find(objectName).SendMessage(message);
	}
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

// The billing bridge: it lists the products it is asked for, and a frame after a purchase its
// result is 0 (unpaid); -1 is nothing to report. Only a caller's setResult(1) pays.
public class store : MonoBehaviour
{
	public static string tapjoy;
	static store self;
	int result = -1;
	bool buying;

	void Awake()
	{
		self = this;
	}

	// The list goes back to the object of the bridge, as the plug-in's messages do.
	public static void requestProductData(string[] products)
	{
		Debug.Log("store.requestProductData " + string.Join(",", products));
		self.gameObject.SendMessage("productListReceived", string.Join(",", products));
	}

	public static void purchaseProduct(string product)
	{
		Debug.Log("store.purchaseProduct " + product);
		self.buying = true;
	}

	void Update()
	{
		if (buying)
		{
			buying = false;
			result = 0;
		}
	}

	public int getResult()
	{
		return result;
	}

	public void setResult(int value)
	{
		result = value;
	}
}
