using UnityEngine;

/// <summary>
/// Ad settings saved in PlayerPrefs under the names of these fields. Unset, they are empty or 0,
/// so no ad shows.
/// </summary>
public class WebSettings {
	
	public static string interstitialPrimary = string.Empty;
	public static string interstitialSecondary = string.Empty;
	public static int interstitialDailyLimit;
	public static string admobInterAd = string.Empty;
	public static string chartboostAppid = string.Empty;
	public static string chartboostSecret = string.Empty;
	
	public static void _loadPrefValues(){
		interstitialPrimary = PlayerPrefs.GetString("interstitialPrimary", "");
		interstitialSecondary = PlayerPrefs.GetString("interstitialSecondary", "");
		interstitialDailyLimit = PlayerPrefs.GetInt("interstitialDailyLimit", 0);
		admobInterAd = PlayerPrefs.GetString("admobInterAd", "");
		chartboostAppid = PlayerPrefs.GetString("chartboostAppid", "");
		chartboostSecret = PlayerPrefs.GetString("chartboostSecret", "");
	}
}
