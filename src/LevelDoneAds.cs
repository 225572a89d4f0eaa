/*
 * Ties level start, win and loss to ad and leaderboard calls. Awake publishes the component
 * through a static field, and Start asks AdsManager.myScript for an in-game ad for the current
 * level number. The win and loss handlers push the player's coins to a leaderboard when myScript
 * exists. They then show an interstitial unless the "RemoveAds" pref is nonzero. A win also counts
 * completions in the "RateUs" pref, capped at 50.
 */
using GameFramework.GameObjects.Components;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using Invert.StateMachine;
using UnityEngine;
using UnityEngine.UI;
public class LevelDoneAds : MonoBehaviour
{


    /// <summary>
    /// Holds whichever instance ran Awake last; a later instance overwrites it.
    /// </summary>
    public static LevelDoneAds instance;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        if (AdsManager.myScript != null)
        {
            Debug.Log("CurrentLevel: "+LevelManager.Instance.Level.Number);
            AdsManager.myScript.IngameAd(LevelManager.Instance.Level.Number);
        }
    }

    public void LevelCompleteAd()
  {
    if (AdsManager.myScript)
    {
      AdsManager.myScript.Push_LB(GameManager.Instance.Player.Coins);
    }
    // A missing key reads as 0, so the count rises one per win and stops at 50: 49 becomes 50, and
    // 50 stays 50.
    int rateUsCount = PlayerPrefs.GetInt("RateUs");
    if (rateUsCount < 50)
    {
      Debug.Log("Before " + rateUsCount);
      rateUsCount++;
      Debug.Log("After " + rateUsCount);
      PlayerPrefs.SetInt("RateUs", rateUsCount);

    }
    ShowAdLevelWin();
    Debug.Log("Win");
        Debug.Log("LevelWin,CurrentLevel: " + LevelManager.Instance.Level.Number);
    }


    public void LevelLoseAd()
    {
    Debug.Log("Lose");
    if (AdsManager.myScript)
    {
      AdsManager.myScript.Push_LB(GameManager.Instance.Player.Coins);
      // On a loss, myScript gets LevelCompAd here and LevelFailAd later in ShowAdLevelLose, both
      // with the same level number.
      AdsManager.myScript.LevelCompAd(LevelManager.Instance.Level.Number);
    }
        ShowAdLevelLose();
    }


  void ShowAdLevelWin()
  {

    // A missing "RemoveAds" key reads as 0, so ads show until the key is set nonzero; the banner
    // is destroyed before the interstitial is shown.
    if (PlayerPrefs.GetInt("RemoveAds") == 0)
    {
        Debug.Log("ComplereCheck");
                AdmobHandler.Instance.DestroyBanner();
        UnityAdsManager.Instance.ShowInterstitialAds();

        }
        if (AdsManager.myScript != null)
    {
            Debug.Log("LevelWin,CurrentLevel: " + LevelManager.Instance.Level.Number);

        }
    }


  void ShowAdLevelLose()
  {
    if (PlayerPrefs.GetInt("RemoveAds") == 0)
    {
        Debug.Log("Failcheck");
                Debug.Log("LevelWin,CurrentLevel: " + LevelManager.Instance.Level.Number);
                AdmobHandler.Instance.DestroyBanner();
        UnityAdsManager.Instance.ShowInterstitialAds();
    }
    if (AdsManager.myScript != null)
    {
      Debug.Log("LevelFail,CurrentLevel: " + LevelManager.Instance.Level.Number);
      AdsManager.myScript.LevelFailAd(LevelManager.Instance.Level.Number);

    }



  }
}
