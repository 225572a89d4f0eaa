/*
 * Runs the player's jobs through Host against the stub engine and checks stored preferences,
 * opened URLs, shown objects, ad calls and banner state. The stubs keep all their state in
 * statics, so the constructor, which xUnit runs before each test, clears preferences, the engine
 * queue, the ad singletons and the last URL. Most tests start with Host.Start, which loads Title
 * and then MainMenu. They then call Host.Do, which waits 2 s of frame time after most actions, so
 * timed effects have run before the asserts.
 */
using System;
using System.IO;
using GameFramework.GameObjects;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.UI.Dialogs.Components;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of shared/JOBS.md, run as the example host runs them; one class, so never in parallel.
public class JobTests
{
	const string DeveloperPage = "https://play.google.com/store/apps/developer?id=Example+Studio";

	/// <summary>
	/// GameManager set to null makes the next BuildGame create a fresh one with 250 coins and level
	/// 1 selected.
	/// </summary>
	public JobTests()
	{
		PlayerPrefs.DeleteAll();
		Engine.Reset();
		AdmobHandler.Instance = new AdmobHandler();
		UnityAdsManager.Instance = new UnityAdsManager();
		AdsManager.myScript = null;
		GameManager.Instance = null;
		Application.openedURL = null;
	}

	static int Pref(string key) => PlayerPrefs.GetInt(key);
	static RateUsScript RateUs => Host.Get<RateUsScript>();
	static bool PanelShown => RateUs.RateUsPanel.activeSelf;
	/// <summary>
	/// Searches inactive parts too and returns the part's own flag, which stays set while the
	/// dialog around it is hidden.
	/// </summary>
	static bool Shown(string part) =>
		GameObjectHelper.GetChildNamedGameObject(Host.Get<Z_GameOver>().DialogInstance.gameObject, part, true).activeSelf;

	/// <summary>
	/// Presets SerPlayerPref and the RateUs count before launching, the state the RateUs tests
	/// start the main menu from.
	/// </summary>
	static void LaterLaunch(int rateUs)
	{
		PlayerPrefs.SetInt("SerPlayerPref", 1);
		PlayerPrefs.SetInt("RateUs", rateUs);
		Host.Start();
	}

	[Fact]
	public void TitlePageStoresFirstLaunchFlagsAndLoadsMainMenu()
	{
		Host.Start();
		Assert.Equal(1, Pref("ZombieDummyPref"));
		Assert.True(PlayerPrefs.HasKey("RemoveAds"));
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void FirstRunSettingsStoreTheYouTubeFlagAndLink()
	{
		Host.Start();
		Assert.Equal(1, Pref("NewPlayerPref"));
		Assert.True(PlayerPrefs.HasKey("YouTube"));
		Assert.StartsWith("https://www.youtube.com/", PlayerPrefs.GetString("YouTubeLink"));
	}

	[Fact]
	public void YouTubePromptShowsUntilSubscribed()
	{
		Host.Start();
		Assert.True(Host.Get<YouTube>().gameObject.activeSelf);
		Host.Do("subscribe");
		Assert.Equal(1, Pref("YouTube"));
		Assert.Equal(PlayerPrefs.GetString("YouTubeLink"), Application.openedURL);
		Assert.False(Host.Get<YouTube>().gameObject.activeSelf);
		// The relaunch builds a new prompt, which stays hidden because YouTube is now stored as 1.
		Host.Do("menu");
		Assert.False(Host.Get<YouTube>().gameObject.activeSelf);
	}

	[Fact]
	public void RateUsPanelTakesAStarRatingAndCloses()
	{
		LaterLaunch(1);
		Assert.True(PanelShown);
		Assert.False(RateUs.Star1.activeSelf);
		Host.Do("star3");
		// Do's 2 s wait has passed the close delay, so the panel is already closed, with Star3 and
		// ThanksText left active under it.
		Assert.True(RateUs.Star3.activeSelf && RateUs.ThanksText.activeSelf);
		Assert.False(RateUs.Star4.activeSelf || PanelShown);
		// A rating stores 50, a count for which the panel does not open again (see the theory
		// below).
		Assert.Equal(50, Pref("RateUs"));
	}

	[Fact]
	public void MoreGamesButtonOpensTheDeveloperPage()
	{
		Host.Start();
		Host.Do("moregames");
		Assert.Equal(DeveloperPage, Application.openedURL);
	}

	[Fact]
	public void RateButtonShowsTheBannerAndOpensTheDeveloperPage()
	{
		Host.Start();
		Assert.True(AdmobHandler.Instance.bannerUp);
		Host.Do("rate");
		Assert.Equal(DeveloperPage, Application.openedURL);
	}

	[Fact]
	public void LevelDoneAdsAsksForAdsAndPushesCoins()
	{
		Host.Start();
		// From the main menu, won first loads World1 and then wins level 1; that one win raises
		// RateUs from 0 to 1 and takes the banner down.
		Host.Do("won", "1");
		Assert.Equal(1, Pref("RateUs"));
		Assert.False(AdmobHandler.Instance.bannerUp);
		Host.Do("lost", "1");
		// One IngameAd for level 1 and one Push_LB of the 250 starting coins per level end; both
		// pushes come before LevelCompAd and LevelFailAd.
		Assert.Equal(new[] { "IngameAd 1", "Push_LB 250", "Push_LB 250", "LevelCompAd 1", "LevelFailAd 1" }, AdsManager.myScript.calls);
		Assert.Equal(2, UnityAdsManager.Instance.interstitialsShown);
	}

	[Theory, InlineData(true), InlineData(false)]
	public void GameOverDialogShowsOnlyItsOwnElements(bool won)
	{
		Host.Start();
		Host.Do(won ? "won" : "lost", "7");
		foreach (var part in new[] { "LevelWon", "AreaSecuredLabel", "Continue", "FacebookPostButton" })
			Assert.Equal(won, Shown(part));
		foreach (var part in new[] { "LevelLost", "ZombieGotLabel", "MoreGames", "Retry" })
			Assert.Equal(!won, Shown(part));
		// The dialog writes the stored head-shot count into HeadShotsResult's Text.
		Assert.Equal("7", Host.Get<Text>().text);
		Assert.Equal(won, LevelManager.Instance.Level.IsCompleted);
		Assert.Equal(1, UnityAdsManager.Instance.interstitialsShown);
	}

	[Fact]
	public void ContinueShowsTheBannerAndLoadsTheNextLevel()
	{
		Host.Start();
		Host.Do("won", "2");
		Host.Do("continue");
		Assert.True(AdmobHandler.Instance.bannerUp);
		// ContinueScene World{0} with world 1 gives World1, and the selected level moves from 1 to
		// 2.
		Assert.Equal("World1", Application.loadedLevelName);
		Assert.Equal(2, LevelManager.Instance.Level.Number);
	}

	[Fact]
	public void DialogHandlersLogTheirNames()
	{
		Host.Start();
		Host.Do("lost", "1");
		var (console, output) = (Console.Out, new StringWriter());
		Console.SetOut(output);
		var gameOver = Host.Get<Z_GameOver>();
		gameOver.FacebookShare();
		gameOver.MoreGames();
		gameOver.WatchVideoCoins();
		Console.SetOut(console);
		// Replace drops carriage returns so the check also holds where Console ends lines with
		// CRLF.
		Assert.Equal("facebookshare\nMoreGames\nWatch Video\n", output.ToString().Replace("\r", ""));
		// In the game scene the only such button is the dialog's MoreGames part.
		Host.Do("moregames");
		Assert.Equal(DeveloperPage, Application.openedURL);
	}

	[Fact]
	public void LaterLaunchesKeepWhatEarlierOnesStored()
	{
		Host.Start();
		Assert.False(PanelShown);
		Host.Do("subscribe");
		PlayerPrefs.SetInt("RemoveAds", 1);
		PlayerPrefs.SetInt("RateUs", 2);
		// Relaunching keeps the values set by hand, and the count 2 opens the panel.
		Host.Do("menu");
		Assert.Equal(1, Pref("RemoveAds"));
		Assert.Equal(1, Pref("YouTube"));
		Assert.True(PanelShown);
	}

	[Theory, InlineData(2, true), InlineData(5, true), InlineData(3, false), InlineData(50, false)]
	public void RateUsPanelShowsOnlyForCounts1_2And5(int count, bool shown)
	{
		LaterLaunch(count);
		Assert.Equal(shown, PanelShown);
	}

	[Fact]
	public void RatingsClosePanelOnlyOnceTheirTimeHasPassed()
	{
		LaterLaunch(1);
		RateUs.RateOneStar();
		// One star closes the panel at 2.0 s: still shown after 1.9 s, gone after another 0.1 s.
		Engine.Update(1.9f);
		Assert.True(PanelShown);
		Engine.Update(0.1f);
		Assert.False(PanelShown);
		// Loading the new scene drops any calls still pending from the old one.
		LaterLaunch(5);
		RateUs.RateFiveStars();
		// Five stars close the panel at 1.5 s and only then open the store page.
		Engine.Update(1.4f);
		Assert.True(PanelShown && Application.openedURL == null);
		Engine.Update(0.1f);
		Assert.False(PanelShown);
		Assert.Equal("https://play.google.com/store/apps/details?id=com.example.app", Application.openedURL);
	}

	[Fact]
	public void WonLevelsCountRateUsUpTo50AndLostOnesDoNot()
	{
		Host.Start();
		Host.Do("won", "1");
		Host.Do("lost", "1");
		Assert.Equal(1, Pref("RateUs"));
		// From 49, the first win reaches 50 and the second leaves it there.
		PlayerPrefs.SetInt("RateUs", 49);
		Host.Do("won", "1");
		Host.Do("won", "1");
		Assert.Equal(50, Pref("RateUs"));
	}

	[Fact]
	public void RemoveAdsStopsBannersAndInterstitialsOnly()
	{
		// ZombieDummyPref is the flag the first launch stores (see the first test); with it
		// preset, RemoveAds 1 must last through the title page for the asserts below to hold.
		PlayerPrefs.SetInt("ZombieDummyPref", 1);
		PlayerPrefs.SetInt("RemoveAds", 1);
		Host.Start();
		Host.Do("won", "4");
		// Continue reloads World1, whose new AdsManager replaces myScript, so the list below holds
		// only level 2's calls.
		Host.Do("continue");
		Host.Do("lost", "2");
		Assert.False(AdmobHandler.Instance.bannerUp);
		Assert.Equal(0, UnityAdsManager.Instance.interstitialsShown);
		Assert.Equal(new[] { "IngameAd 2", "Push_LB 250", "LevelCompAd 2", "LevelFailAd 2" }, AdsManager.myScript.calls);
		// Wins still count toward RateUs with RemoveAds set.
		Assert.Equal(1, Pref("RateUs"));
	}

	[Fact]
	public void LevelEndWithoutAdsManagerStillShowsAdsAndDialog()
	{
		Host.Start();
		Host.Do("won", "3");
		var ads = AdsManager.myScript;
		// With no AdsManager, the lost level still shows its interstitial and the Retry part, and
		// the old list gains nothing.
		AdsManager.myScript = null;
		Host.Do("lost", "3");
		Assert.Equal(new[] { "IngameAd 1", "Push_LB 250" }, ads.calls);
		Assert.Equal(2, UnityAdsManager.Instance.interstitialsShown);
		Assert.True(Shown("Retry"));
	}
}
