// Stand-ins for the ad and leaderboard services (in-game ads, AdMob banner, Unity Ads interstitials,
// the leaderboard): they show nothing, log each call and keep what a reader needs.
using System.Collections.Generic;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	public static AdsManager myScript;
	public readonly List<string> calls = new List<string>();

	void Awake() => myScript = this;

	public void IngameAd(int level) => Log("IngameAd " + level);
	public void Push_LB(int coins) => Log("Push_LB " + coins);
	public void LevelCompAd(int level) => Log("LevelCompAd " + level);
	public void LevelFailAd(int level) => Log("LevelFailAd " + level);

	void Log(string call)
	{
		calls.Add(call);
		Debug.Log("AdsManager." + call);
	}
}

public class AdmobHandler
{
	public static AdmobHandler Instance = new AdmobHandler();
	public bool bannerUp;

	public void ShowBannerTop()
	{
		bannerUp = true;
		Debug.Log("AdMob: top banner shown");
	}

	public void DestroyBanner()
	{
		bannerUp = false;
		Debug.Log("AdMob: banner destroyed");
	}
}

public class UnityAdsManager
{
	public static UnityAdsManager Instance = new UnityAdsManager();
	public int interstitialsShown;

	public void ShowInterstitialAds()
	{
		interstitialsShown++;
		Debug.Log("Unity Ads: interstitial shown");
	}
}
