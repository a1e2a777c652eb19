using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class WebManager : MonoBehaviour {
	public static WebManager self;
	private string adUrl;
	private string[] stringArray;
	private string localtext0;
	private string tapjoy1;
	private string chartandanmob2;
	private string flurry3;
	private string weburl4;
    public PlayHavenContentRequester contentRequesterGameObject;
	public string configUrl = "http://203.0.113.10/gameserver/pyramidzombie_android.php";

    public string Tapjoy{
		get{
			return tapjoy1;	
		}	
	}

    string II;
    void OnGUI()
    {
#if UNITY_EDITOR
        GUI.Label(new Rect(10,10,320, 480), II);
#endif
    }
	void Awake()
    {
        II =  SystemInfo.deviceUniqueIdentifier;
		self = this;
		// sesstion time
		if (!PlayerPrefs.HasKey("sesstionTime")) {
			PlayerPrefs.SetInt ("sesstionTime", 1);	
		} else {
			int tmp = PlayerPrefs.GetInt("sesstionTime");
			if(tmp != -1){
				tmp++;
				PlayerPrefs.SetInt("sesstionTime", tmp);
				if(tmp % 3 == 0)
				{
					RateUs();	
				}
			}
			
		}
	}
    
	public void Chart(){
        ChartBoostAndroid.cacheInterstitial(null);
        ChartBoostAndroid.showInterstitial(null);
	}
    public void Moregame()
    {
        PlayHavenManager.instance.ShowCrossPromotionWidget();
        PlayHavenManager.instance.ContentRequest("more_games");
    }

    public void ShowAdmob()
    {
        AdMobAndroid.createBanner(AdMobAndroidAd.phone320x50, AdMobAdPlacement.topCenter);
    }
    public void ShowAdmobForAWhile()
    {
        ShowAdmob();
        Invoke("HideAdmob", 10);
    }
    public void HideAdmob()
    {
        AdMobAndroid.destroyBanner();
    }
    
	IEnumerator Start()
	{
		WWW mywww = new WWW(configUrl);
       
		yield return mywww;
		if(mywww.error != null)
		{
		}
		else
		{
			initData(mywww.text);
		}
    }
           
	private void initData(string text)
	{
		if (string.IsNullOrEmpty(text))
			return;
		try
		{
			stringArray = text.Split(",".ToCharArray());
			localtext0 = stringArray[0];
			tapjoy1 = stringArray[1];
            store.tapjoy = tapjoy1;
			chartandanmob2 = stringArray[2];
			flurry3 = stringArray[3];
			weburl4 = stringArray[4];
		}
		catch (System.Exception ex)
		{
			Debug.Log(string.Empty + ex.Message);
		}
	}
	
	public string returnvideo(){
		return tapjoy1;	
	}
	
	
	public void AlertTwoButton() {
    }
    public void email()
    {
	}
    
    public void ShowTapjoyOffers()
    {
        TapjoyAndroid.showOffers();
    }

    public void WatchVideo()
    {
        TapjoyAndroid.showVideo(buttoncontrol.self.gameObject.name, "WatchVideoFinish");
	}


	public void RateUs()
	{
	}
    public void OpenWebUrl()
    {
        Application.OpenURL(weburl4);
    }
}
