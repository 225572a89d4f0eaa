// Example host: plays the engine's part. It builds each scene's objects, lets the engine stand-in
// make its calls, and turns each word of the command line into what the player does.
using System;
using System.Collections.Generic;
using System.Linq;
using GameFramework.GameStructure;
using GameFramework.GameStructure.Levels;
using GameFramework.GameStructure.Worlds;
using GameFramework.UI.Dialogs.Components;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps the current scene's root objects in a static list that Build refills on each load, and Get
/// and Wait read only that list. Objects made with new GameObject and not passed to Add, such as
/// the managers in BuildGame, still get Awake and Start from Engine but are never found or
/// reported.
/// </summary>
public static class Host
{
	/// <summary>
	/// World{0} with world 1 gives World1; BuildGame also hands this format to the dialog as
	/// ContinueScene.
	/// </summary>
	public const string GameScene = "World{0}";
	static readonly List<GameObject> scene = new List<GameObject>();
	/// <summary>
	/// Wait prints a report only when it differs from this one, so frames with no visible change
	/// stay silent.
	/// </summary>
	static string lastReport;

	static void Main(string[] args)
	{
		// With no arguments, plays a default run: win with 12 head shots, continue, lose with 3,
		// then back to the menu.
		if (args.Length == 0) args = "won 12 continue lost 3 menu".Split(' ');
		Start();
		for (int i = 0; i < args.Length; i++)
		{
			Console.WriteLine("> " + args[i]);
			// won and lost take the next word as their head-shot count, so ++i consumes it before
			// the loop moves on.
			if (!Do(args[i], args[i] == "won" || args[i] == "lost" ? args[++i] : null))
				Console.WriteLine("error: unknown action '" + args[i] + "'");
		}
	}

	public static void Start()
	{
		// Build must be the loader before the first load, because Engine calls it when it runs a
		// requested scene.
		Engine.sceneLoader = Build;
		Application.LoadLevel("Title");
		Wait();
	}

	// One action of the player, then 2 s of frame time; false for an unknown word.
	public static bool Do(string action, string headShots = null)
	{
		// Null in scenes without a RateUsScript; only the star and back cases use it.
		var rateUs = Get<RateUsScript>();
		switch (action)
		{
			case "subscribe": Get<YouTube>().SubscribeYouTube(); break;
			case "star1": rateUs.RateOneStar(); break;
			case "star2": rateUs.RateTwoStars(); break;
			case "star3": rateUs.RateThreeStars(); break;
			case "star4": rateUs.RateFourStars(); break;
			case "star5": rateUs.RateFiveStars(); break;
			case "back": rateUs.BackButton(); break;
			case "rate": Get<OnButtonClickShowRate>().OnClick(); break;
			case "moregames": Get<OnButtonClickShowMoreGames>().OnClick(); break;
			case "won": case "lost": Play(action == "won", int.Parse(headShots)); break;
			case "continue": Get<Z_GameOver>().Continue(); break;
			// Start already waits, so this case returns before the Wait below.
			case "menu": Start(); return true;
			default: return false;
		}
		Wait();
		return true;
	}

	static void Play(bool won, int headShots)
	{
		// From a non-game scene, loads World1 and runs Update(0) so BuildGame puts the dialog in
		// place; inside a game scene the present dialog is reused.
		if (Get<Z_GameOver>() == null)
		{
			Application.LoadLevel(string.Format(GameScene, 1));
			Engine.Update(0);
		}
		// Stored on the selected level before Show, which reads it.
		LevelManager.Instance.Level.Variables["HeadShots"] = headShots;
		Get<Z_GameOver>().Show(won);
	}

	/// <summary>
	/// Depth first, each parent before its children, inactive objects included, so the hidden
	/// GameOverDialog and its parts are found; null when no object has a T.
	/// </summary>
	public static T Get<T>() where T : Component =>
		All(scene, true).Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);

	/// <summary>
	/// With inactive false, an inactive object is dropped together with all its children, as Wait's
	/// shown list needs.
	/// </summary>
	static IEnumerable<GameObject> All(IEnumerable<GameObject> objects, bool inactive) =>
		objects.Where(o => inactive || o.activeSelf).SelectMany(o => All(o.children, inactive).Prepend(o));

	static GameObject Add(string name, params GameObject[] children)
	{
		scene.Add(new GameObject(name, children));
		return scene.Last();
	}

	static void Build(string name)
	{
		scene.Clear();
		if (name == "Title")
			Add("TitlePage").AddComponent<TitlePageHandler>();
		else if (name == "MainMenu")
		{
			Add("SetPlayerPref").AddComponent<SetPlayerPref>();
			Add("YouTubePrompt").AddComponent<YouTube>();
			var stars = Enumerable.Range(1, 5).Select(i => new GameObject("Star" + i)).ToArray();
			// AddComponent runs Awake at once, before the fields below are set; they are in place
			// by the time Engine runs Start.
			var rateUs = Add("RateUs").AddComponent<RateUsScript>();
			(rateUs.Star1, rateUs.Star2, rateUs.Star3, rateUs.Star4, rateUs.Star5) = (stars[0], stars[1], stars[2], stars[3], stars[4]);
			rateUs.ThanksText = new GameObject("ThanksText");
			rateUs.ThanksText.SetActive(false);
			rateUs.RateUsPanel = Add("RateUsPanel", stars.Append(rateUs.ThanksText).ToArray());
			Add("RateButton").AddComponent<OnButtonClickShowRate>();
			Add("MoreGamesButton").AddComponent<OnButtonClickShowMoreGames>();
		}
		else
			BuildGame();
	}

	static void BuildGame()
	{
		if (GameManager.Instance == null)     // kept from scene to scene
		{
			var game = new GameObject("GameManager").AddComponent<GameManager>();
			// The tests expect 250 in Push_LB; index 0 of the worlds and levels starts as the
			// selected one.
			game.Player.Coins = 250;
			game.Worlds.AddRange(new[] { new World { Number = 1 }, new World { Number = 2 } });
			game.Levels.AddRange(Enumerable.Range(1, 4).Select(i => new Level { Number = i }));
		}
		new GameObject("LevelManager").AddComponent<LevelManager>();
		new GameObject("AdsManager").AddComponent<AdsManager>();
		new GameObject("LevelDoneAds").AddComponent<LevelDoneAds>();
		// Index 4 is MoreGames, and index 8 is HeadShots, whose child HeadShotsResult carries the
		// Text for the count.
		var parts = new[] { "LevelLost", "ZombieGotLabel", "LevelWon", "AreaSecuredLabel", "MoreGames", "Continue", "Retry", "FacebookPostButton" }
			.Select(part => new GameObject(part)).Append(new GameObject("HeadShots", new GameObject("HeadShotsResult"))).ToArray();
		parts[4].AddComponent<OnButtonClickShowMoreGames>();
		parts[8].children[0].AddComponent<Text>();
		var dialog = Add("GameOverDialog", parts);
		// Hidden until Show; Get still finds it because it searches inactive objects.
		dialog.SetActive(false);
		var gameOver = dialog.AddComponent<Z_GameOver>();
		gameOver.DialogInstance = dialog.AddComponent<DialogInstance>();
		gameOver.ContinueScene = GameScene;
	}

	// Prints what the player sees now and once 2 s of frame time have passed.
	static void Wait()
	{
		// i*2 gives Update(0), which runs what is due with no frame passing, then Update(2), 2000
		// ms in frames of 100 ms.
		for (int i = 0; i < 2; i++)
		{
			Engine.Update(i * 2);
			// Get<Text>() is null outside game scenes, so the head-shot count is blank there.
			string report = "  scene " + Application.loadedLevelName + "; shown: " + string.Join(" ", All(scene, false).Select(o => o.name))
				+ "; head shots " + Get<Text>()?.text + "; banner " + (AdmobHandler.Instance.bannerUp ? "up" : "down")
				+ "; interstitials " + UnityAdsManager.Instance.interstitialsShown;
			if (report != lastReport) Console.WriteLine(lastReport = report);
		}
	}
}
