/*
 * Shows full-screen interstitial ads from a primary network, with a secondary one as fallback,
 * both named in WebSettings, and caps the number of shows per day. Start loads the settings, keeps
 * this object across scene loads and initialises the networks, which requests the first ads.
 * Network events then set the cached flags that showAd checks and clears. All state is static, and
 * the instance kept in Start is used only to re-request ads 3 s after each show.
 */
using UnityEngine;
using System;

public class Interstitials : MonoBehaviour {

	private static string primary = string.Empty;
	private static string secondary = string.Empty;
	private static bool ready;
	private static bool chartboostCached;
	private static bool admobCached;
	private static int dailyView;
	private static Interstitials instance;
	
	/// <summary>
	/// Subscribes the handlers that set or clear the cached flags; OnDisable removes them.
	/// </summary>
	private void OnEnable() {
		ChartBoostAndroidManager.didCacheInterstitialEvent += chartBoostReceived;
		AdMobAndroidManager.interstitialReceivedAdEvent += admobReceived;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent += admobDidNotReceived;
	}
	
	private void OnDisable() {
		ChartBoostAndroidManager.didCacheInterstitialEvent -= chartBoostReceived;
		AdMobAndroidManager.interstitialReceivedAdEvent -= admobReceived;
		AdMobAndroidManager.interstitialFailedToReceiveAdEvent -= admobDidNotReceived;
	}
	
	void Start () {
		WebSettings._loadPrefValues();
		
		GameObject.DontDestroyOnLoad(this);
		this.gameObject.name = "Interstitials";

		Interstitials.instance = this;
		primary = WebSettings.interstitialPrimary;
		secondary = WebSettings.interstitialSecondary;
		dailyView = WebSettings.interstitialDailyLimit;
		InitNetworks();
	}
	
	public static void cacheAd(){

		// Nothing is requested before InitNetworks sets ready.
		if (!ready) {
			return;
		}

	    // The cap uses a PlayerPrefs counter keyed by the current UTC date's short string, so the
	    // count restarts with each new date.
	    if(PlayerPrefs.GetInt(System.DateTime.UtcNow.ToShortDateString(),0)>=dailyView)
	        return;

		if(primary.Equals("chartboost") || secondary.Equals("chartboost")){

			if(!chartboostCached){
				Debug.Log ("cacheChartboost");
				ChartBoostAndroid.cacheInterstitial("gameover");
			}

		}

		if(primary.Equals("admob") || secondary.Equals("admob")){

			if(!admobCached){
				Debug.Log ("cacheAdmob");
				AdMobAndroid.requestInterstital(WebSettings.admobInterAd);
			}

		}

	}

	private void cacheAdInstance()
	{
		Interstitials.cacheAd();
	}

	public static void showAd(){

		if (!ready) {
			return;
		}

		if(PlayerPrefs.GetInt(System.DateTime.UtcNow.ToShortDateString(),0)>=dailyView)
	        return;

		// Set when the primary network has no cached ad; the secondary is then tried once.
		bool trySecondary = false;

		if(primary.Equals("chartboost")){
			Debug.Log ("showChartboost");
			if(chartboostCached){
				ChartBoostAndroid.showInterstitial("gameover");
				chartboostCached = false;
			}else
			{
				trySecondary = true;
			}
		}

	    if(primary.Equals("admob")){
			Debug.Log ("showAdmob");
			if(admobCached && AdMobAndroid.isInterstitalReady()){
				AdMobAndroid.displayInterstital();
				admobCached = false;
			}else
			{
				trySecondary = true;
			}
		}

        if(trySecondary)
		{
			if(secondary.Equals("chartboost")){
				Debug.Log ("showChartboost");
				if(chartboostCached){
					ChartBoostAndroid.showInterstitial("gameover");
					chartboostCached = false;
				}
			}

		    if(secondary.Equals("admob")){
				Debug.Log ("showAdmob");
				if(admobCached && AdMobAndroid.isInterstitalReady()){
					AdMobAndroid.displayInterstital();
					admobCached = false;
				}
			}
			
		}
			
		// Counts this call toward today's cap whether or not an ad was displayed, then requests
		// new ads 3 s later.
		PlayerPrefs.SetInt(System.DateTime.UtcNow.ToShortDateString(),PlayerPrefs.GetInt(System.DateTime.UtcNow.ToShortDateString(),0)+1);
		instance.Invoke("cacheAdInstance", 3.0f);
		

	}

	private static void InitNetworks()
	{   
	    Debug.Log ("initNetworks");
		
		if(primary.Equals("chartboost") || secondary.Equals("chartboost"))
			{
				Debug.Log("chartboostInit");
				ChartBoostAndroid.init(WebSettings.chartboostAppid,WebSettings.chartboostSecret, true);
			}
		// Set before cacheAd, which would otherwise return at once.
		ready = true;
	    Interstitials.cacheAd();

	}
	
	public void chartBoostReceived(string name) 
	{
		Debug.Log ("chartBoostReceived");
		chartboostCached = true;
	}

	public void admobReceived() 
	{
		Debug.Log ("admobReceived");
		admobCached = true;
   	}
	
	public void admobDidNotReceived(string error) 
	{
		Debug.Log ("admobReceived");
		admobCached = false;
	}
}
