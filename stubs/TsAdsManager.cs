// Stand-in for the ad network and the store's rating page: each call logs one line and does nothing else.
using UnityEngine;

public static class TsAdsManager
{
	public static void RateUs() { Debug.Log("TsAdsManager.RateUs"); }
	public static void HideAdmob() { Debug.Log("TsAdsManager.HideAdmob"); }
	public static void VisibleAdmob() { Debug.Log("TsAdsManager.VisibleAdmob"); }
	public static void InitializeAdmobInterstitial() { Debug.Log("TsAdsManager.InitializeAdmobInterstitial"); }
	public static void ShowAdmobInterstitial() { Debug.Log("TsAdsManager.ShowAdmobInterstitial"); }
	public static void ShowUnityAd() { Debug.Log("TsAdsManager.ShowUnityAd"); }
	public static void ShowChartboost() { Debug.Log("TsAdsManager.ShowChartboost"); }
}
