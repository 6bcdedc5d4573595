/*
 * Tests that drive the game's screens by building each scene inside the callback given to
 * Host.Open, after seeding PlayerPrefs and static fields. They then advance time with Host.Run and
 * Host.Step, tap or click buttons, and check saved prefs, shown texts, the loaded level name and
 * the calls logged in PlayGameServices.calls, GoogleIAB.calls and gameConfigs.asked. The helpers
 * Title, Complete, Failed and Shop build one screen each so several facts can reuse it.
 */
using System.Collections.Generic;
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class ScreenTests : Game
{
	/// <summary>
	/// PlayerPrefs.GetInt returns 0 for a key that was never set, so unpaid or unset values read as
	/// 0.
	/// </summary>
	static int Pref (string key) { return PlayerPrefs.GetInt (key); }

	/// <summary>
	/// Adds gameConfigs and PlusButtonsAPIExample objects to the scene being built; screens made
	/// with this helper log their ad requests in gameConfigs.asked.
	/// </summary>
	static void Ads ()
	{
		Scenes.Make ("Ads").AddComponent<gameConfigs> ();
		Scenes.Make ("Plus").AddComponent<PlusButtonsAPIExample> ();
	}

	/// <summary>
	/// The splash is captured inside the Open callback and used as soon as Open returns, so the
	/// tests rely on Open running the callback before it returns.
	/// </summary>
	GUITexture Title ()
	{
		GUITexture splash = null;
		Host.Open ("BeforeMenu", () => {
			GameObject g = Scenes.Make ("BeforeMenu");
			BeforeMenu m = g.AddComponent<BeforeMenu> ();
			m.ScreenWidth = 640;
			m.ScreenHeight = 360;
			m.tap = B ("Tap", g.transform);
			m.bg = B ("Bg", g.transform);
			m.title = B ("Title", g.transform);
			splash = B ("Splash");
			splash.gameObject.AddComponent<SplasLoading> ().SplasScreen = splash;
			// kept across the load, so that its own check removes it in "Menu"
			Object.DontDestroyOnLoad (splash);
		});
		return splash;
	}

	[Fact]
	public void Title_screen_pays_the_coin_bonus_once_and_opens_the_menu_after_1_s ()
	{
		// 75000 coins fall in the 60000 to 89999 bracket, so the bonus is 60000, and the 5 already
		// held makes 60005.
		PlayerPrefs.SetInt ("coinscollected", 75000);
		PlayerPrefs.SetInt ("TotalMoney", 5);
		GUITexture splash = Title ();
		Assert.Equal (60005, Pref ("TotalMoney"));
		// The "tttt" flag is set once the bonus is paid; the second Title call below leaves
		// TotalMoney at 60005.
		Assert.Equal (1, Pref ("tttt"));
		Host.Run (0.9f);
		// After 0.9 s the splash covers the full 1280 x 720 screen, although the screen was set up
		// as 640 x 360, and the Menu has not loaded yet.
		Assert.Equal (new Rect (0, 0, 1280, 720), splash.pixelInset);
		Assert.Equal ("BeforeMenu", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Host.Step ();
		Assert.Null (GameObject.Find ("Splash"));
		Title ();
		Assert.Equal (60005, Pref ("TotalMoney"));
	}

	[Fact]
	public void Coin_bonus_is_the_lower_bound_of_the_saved_coins_bracket ()
	{
		// Each saved total sits just below or exactly on a bracket edge: 30000, 60000, 90000,
		// 150000 or 300000. The bonus is the edge at or below it, for example 149999 gives 90000,
		// and anything under 30000 gives 0.
		int[] coins = { 29999, 30000, 59999, 60000, 89999, 90000, 149999, 150000, 299999, 300000 };
		int[] bonus = { 0, 30000, 30000, 60000, 60000, 90000, 90000, 150000, 150000, 300000 };
		for (int i = 0; i < coins.Length; i++) {
			// Resetting before each case stops TotalMoney from adding up across brackets, which
			// the exact comparison needs.
			Host.Reset ();
			PlayerPrefs.SetInt ("coinscollected", coins[i]);
			Title ();
			Assert.Equal (bonus[i], Pref ("TotalMoney"));
		}
	}

	[Fact]
	public void Loading_scales_the_screen_slides_the_train_and_loads_the_chosen_level ()
	{
		Menu.Levelnumber = 4;
		// With timeScale at 0 the level still loads after about 1 s, so this screen's timing does
		// not stop when the game's time scale is 0.
		Time.timeScale = 0;
		Host.Open ("Loading", () => {
			GameObject g = Scenes.Make ("Loading");
			loading l = g.AddComponent<loading> ();
			l.Loadinggroup = Scenes.Make ("Loadinggroup").transform;
			B ("Loadingitem", l.Loadinggroup);
			B ("Loadingbg");
			Scenes.Make ("Loadingtrain");
			B ("Loadingtexat");
		});
		GameObject train = GameObject.Find ("Loadingtrain");
		Host.Run (0.9f);
		Assert.Equal (new Rect (0, 0, 1280, 720), GameObject.Find ("Loadingbg").GetComponent<GUITexture> ().pixelInset);
		// After 0.9 s the train has moved only a little right of the origin, between 0.01 and 0.5.
		Assert.InRange (train.transform.position.x, 0.01f, 0.5f);
		Assert.Equal ("Loading", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("Level4", Application.loadedLevelName);
	}

	[Fact]
	public void LoadingNew_bar_and_percent_follow_the_async_progress ()
	{
		LevelSelection1.level = 4;
		LoadingNew l = null;
		Host.Open ("Loading", () => {
			GameObject g = Scenes.Make ("LoadingNew");
			l = g.AddComponent<LoadingNew> ();
			l.ScreenWidth = 640;
			l.ScreenHeight = 360;
			l.bg = B ("Bg", g.transform);
			l.fillbg = B ("Fill", g.transform);
			// Opening the screen sets this 200-wide fill back to width 0, as the next assertion
			// shows.
			l.fillbg.pixelInset = new Rect (0, 0, 200, 20);
			l.ProgressBar = Scenes.Make ("Bar");
			l.LoadingText = Scenes.Text ("Loadingtext");
			l.ProgressStatus = Scenes.Text ("Status");
		});
		Assert.Equal (0, l.fillbg.pixelInset.width);
		List<string> shown = new List<string> ();
		// The screen is stepped frame by frame until the level changes, and Distinct merges
		// repeated frames into one entry per state.
		while (Application.loadedLevelName == "Loading") {
			Host.Step ();
			shown.Add (l.ProgressStatus.text + " " + l.fillbg.pixelInset.width);
		}
		// The fill width is four times the shown percent, so 15% gives 60 and 100% gives 400. The
		// first state shows an empty status with width 0.
		Assert.Equal (new[] { " 0", "15% 60", "30% 120", "45% 180", "60% 240", "75% 300", "90% 360", "100% 400" }, shown.Distinct ());
		// The loaded name is "level4" in lower case, taken from LevelSelection1.level, unlike the
		// "Level4" that loading builds from Menu.Levelnumber.
		Assert.Equal ("level4", Application.loadedLevelName);
	}

	static void Won (string failed = "false")
	{
		PlayerPrefs.SetString ("isLevelCompleted", "true");
		PlayerPrefs.SetString ("isLevelFailed", failed);
	}

	static void Complete (int score, float finished)
	{
		Host.Open ("Levelcomplete", () => {
			Scenes.Levelcomplete ();
			Ads ();
			GameObject t = Scenes.Make ("Target");
			t.SetActive (false);
			Leveltarget.mee = t.AddComponent<Leveltarget> ();
			Leveltarget.mee.Levelscore = score;
			Leveltarget.mee.Timeseconds = 60;
			Leveltarget.mee.Finishedtime = finished;
		});
		Host.Step ();
	}

	[Fact]
	public void Level_complete_pays_the_cash_unlocks_the_next_level_and_goes_on ()
	{
		Won ();
		PlayerPrefs.SetInt ("coinscollected", 500);
		PlayerPrefs.SetInt ("unlockLevels", 4);
		PlayerPrefs.SetInt ("LevelsUnlocked", 4);
		LevelSelection.clickedLevel = Leveltarget.currentlevel = 4;
		Time.timeScale = 0;
		// Finishing at 40 of 60 seconds is past half the time, so the total is 1000 × 2.5 = 2500.
		// Cash becomes 500 + 2500 = 3000, and that value is also what goes to the leaderboard.
		Complete (1000, 40);
		Assert.Equal ("1000", Text ("Levelscore"));
		Assert.Equal ("2500", Text ("Totalscore"));
		Assert.Equal ("3000", Text ("Cash"));
		Assert.Equal (3000, Pref ("coinscollected"));
		Assert.Equal (new[] { "submitScore " + GSConfig.LeaderBoardID + " 3000" }, PlayGameServices.calls);
		// Both unlock counters move from 4 to 5 because the completed level is the highest
		// unlocked one.
		Assert.Equal (5, Pref ("unlockLevels"));
		Assert.Equal (5, Pref ("LevelsUnlocked"));
		// The "LEVELCOMPLETE 2" ad request arrives between 0.6 and 0.7 s after the screen opens.
		Host.Run (0.6f);
		Assert.Empty (gameConfigs.asked);
		Host.Run (0.1f);
		Assert.Equal (new[] { "LEVELCOMPLETE 2" }, gameConfigs.asked);
		Tap ("Next");
		Assert.True (Menu.islevelcomplete);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void Cash_is_two_and_a_half_times_the_score_only_past_half_the_time ()
	{
		// With score 101, finishing at 31 s gives 101 × 2.5 = 252.5, and coinscollected stores
		// 252. Finishing at exactly half, 30 s, gives only 101 × 2 = 202.
		foreach ((float finished, string shown, int paid) in new[] { (31f, "252.5", 252), (30f, "202", 202) }) {
			Host.Reset ();
			Won ();
			Complete (101, finished);
			Assert.Equal (shown, Text ("Totalscore"));
			Assert.Equal (paid, Pref ("coinscollected"));
		}
	}

	[Fact]
	public void Level_complete_pays_and_unlocks_only_when_its_conditions_hold ()
	{
		// A level that is both completed and failed pays nothing, submits no score, requests no ad
		// and unlocks nothing.
		Won ("true");
		PlayerPrefs.SetInt ("unlockLevels", 4);
		PlayerPrefs.SetInt ("LevelsUnlocked", 4);
		LevelSelection.clickedLevel = Leveltarget.currentlevel = 4;
		Complete (1000, 40);
		Host.Run (1);
		Assert.Equal (0, Pref ("coinscollected"));
		Assert.Empty (PlayGameServices.calls);
		Assert.Empty (gameConfigs.asked);
		Assert.Equal (4, Pref ("unlockLevels"));
		Assert.Equal (4, Pref ("LevelsUnlocked"));
		Won ();
		// Here currentlevel 10 differs from clickedLevel 4, and LevelsUnlocked stays at 4.
		// Pressing Next then leaves Menu.islevelcomplete false.
		Leveltarget.currentlevel = 10;
		Menu.islevelcomplete = true;
		Complete (1000, 40);
		Assert.Equal (4, Pref ("LevelsUnlocked"));
		Host.Run (0.3f);
		Tap ("Next");
		Assert.False (Menu.islevelcomplete);
		Complete (1000, 40);
		Host.Run (0.3f);
		Tap ("Restart");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	LevelFailed Failed ()
	{
		LevelFailed f = null;
		Host.Open ("LevelFailed", () => {
			Ads ();
			f = Scenes.Make ("LevelFailed").AddComponent<LevelFailed> ();
			f.maintext = new[] { "Crashed", "Time up", "Wrong station" };
			f.crashtexts = new[] { "c1", "c2" };
			f.timeuptexts = new[] { "t1", "t2" };
			f.wrongtexts = new[] { "w1", "w2" };
			f.failtextmain = Scenes.Text ("Main");
			f.failtext = Scenes.Text ("Line");
			f.ScreenWidth = 1280;
			f.ScreenHeight = 720;
			f.bg = B ("Bg", f.transform);
			f.retryBtn = B ("Retry", f.transform);
			f.homeBtn = B ("Home", f.transform);
			f.mgBtn = B ("More", f.transform);
			f.homePos = f.homeBtn.transform.position;
			f.mgPos = f.mgBtn.transform.position;
		});
		return f;
	}

	[Fact]
	public void Failed_screen_shows_the_fail_and_offers_retry_after_0_8_s ()
	{
		// FailType 1 selects the second line of maintext, "Time up".
		Leveltarget.FailType = 1;
		LevelFailed f = Failed ();
		// The ad request is logged as soon as the screen opens, before any time has passed.
		Assert.Equal (new[] { "LEVELCOMPLETE 2" }, gameConfigs.asked);
		Host.Run (0.7f);
		Assert.Equal ("Time up", f.failtextmain.text);
		// A click at 0.7 s is ignored; retry only works from 0.8 s on, when a second ad request is
		// logged.
		Host.Click (f.retryBtn);
		Assert.Equal ("LevelFailed", Application.loadedLevelName);
		Host.Run (0.1f);
		Assert.True (f.retryBtn.gameObject.activeSelf);
		Assert.Equal (2, gameConfigs.asked.Count);
		Host.Click (f.mgBtn);
		// More games opens exactly one URL, and it points at the Android market.
		Assert.StartsWith ("market://", Assert.Single (Host.Urls));
		Host.Click (f.retryBtn);
		Assert.Equal ("Loading", Application.loadedLevelName);
		// Home on a freshly built failed screen goes to Menu, and the ad count stays at 2.
		Host.Click (Failed ().homeBtn);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (2, gameConfigs.asked.Count);
	}

	[Fact]
	public void Fail_text_is_a_line_of_the_fail_types_own_list ()
	{
		for (int t = 0; t < 3; t++) {
			Host.Reset ();
			Leveltarget.FailType = t;
			LevelFailed f = Failed ();
			Host.Step ();
			Assert.Equal (f.maintext[t], f.failtextmain.text);
			// The second line must come from the list that belongs to the same fail type: crash,
			// time up or wrong station, in that order.
			Assert.Contains (f.failtext.text, new[] { f.crashtexts, f.timeuptexts, f.wrongtexts }[t]);
		}
	}

	[Fact]
	public void Levelfail_panel_hides_the_controls_unless_the_level_completed ()
	{
		GameObject panel = null;
		string[] controls = { "Left", "Accel", "Right", "Basetexture" };
		// The factory is stored under "Level4" so that Restart, which reloads Level4, rebuilds the
		// same scene.
		Host.Scenes["Level4"] = () => {
			Ads ();
			foreach (string n in controls) {
				B (n);
			}
			panel = Scenes.Make ("Levelfail");
			panel.AddComponent<Levelfail> ();
			foreach (string n in new[] { "Bg", "Title", "Box", "Home", "Restart", "Moregames" }) {
				Scenes.Button (n, 0.45f, -1.5f, panel.transform, 40);
			}
			panel.SetActive (false);
		};
		Host.Open ("Level4", Host.Scenes["Level4"]);
		PlayerPrefs.SetString ("isLevelCompleted", "true");
		panel.SetActive (true);
		Host.Run (1);
		// When the level was completed, the panel does not mark a fail, moves no control to x = 10
		// and requests no ad.
		Assert.Equal ("", PlayerPrefs.GetString ("isLevelFailed"));
		Assert.NotEqual (10, GameObject.Find ("Left").transform.position.x);
		Assert.Empty (gameConfigs.asked);
		Host.Open ("Level4", Host.Scenes["Level4"]);
		PlayerPrefs.SetString ("isLevelCompleted", "false");
		panel.SetActive (true);
		Host.Run (0.6f);
		Assert.Equal ("true", PlayerPrefs.GetString ("isLevelFailed"));
		// On a fail, every driving control is moved to x = 10 by 0.6 s, and the "LEVELFAIL 2" ad
		// follows by 0.7 s.
		Assert.All (controls, n => Assert.Equal (10, GameObject.Find (n).transform.position.x));
		Assert.Empty (gameConfigs.asked);
		Host.Run (0.1f);
		Assert.Equal (new[] { "LEVELFAIL 2" }, gameConfigs.asked);
		Tap ("Restart");
		// Three loads are logged: the two Opens above and the Restart tap.
		Assert.Equal (new[] { "Level4", "Level4", "Level4" }, Host.Loaded);
		panel.SetActive (true);
		Host.Run (0.3f);
		Tap ("Home");
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	void Shop ()
	{
		Host.Open ("Store", () => Scenes.Make ("IAP").AddComponent<InAppPurchaseManager> ());
		Host.Step ();
	}

	[Fact]
	public void Purchases_start_billing_and_save_the_store_prices_after_5_s ()
	{
		string[] s = InAppPurchaseManager.allSkus;
		GoogleIAB.inventory.Add (new GoogleSkuInfo { productId = s[1], price = "$0.99" });
		GoogleIAB.inventory.Add (new GoogleSkuInfo { productId = s[7], price = "$2.99" });
		Shop ();
		// The prices key is written when the store opens, before any prices are fetched.
		Assert.Equal ("1\n2\n3", PlayerPrefs.GetString (InAppPurchaseManager.pricesArrayKey));
		Host.Run (4.9f);
		// Billing starts at once, but the inventory query waits until about 5 s. The query then
		// saves each SKU's store price under that SKU's key.
		Assert.Equal (new[] { "init" }, GoogleIAB.calls);
		Host.Run (0.2f);
		Assert.Equal (new[] { "init", "queryInventory" }, GoogleIAB.calls);
		Assert.Equal ("$0.99", PlayerPrefs.GetString (s[1]));
		Assert.Equal ("$2.99", PlayerPrefs.GetString (s[7]));
	}

	[Fact]
	public void Purchases_grant_their_product_once_and_only_when_paid ()
	{
		string[] s = InAppPurchaseManager.allSkus;
		PlayerPrefs.SetInt ("TotalMoney", 1000);
		Shop ();
		foreach (string sku in s) {
			GoogleIAB.purchaseProduct (sku);
		}
		// Each of the eight purchase attempts triggers an inventory query, yet nothing is granted
		// while GoogleIAB.paying is false.
		Assert.Equal (8, GoogleIAB.calls.Count (c => c == "queryInventory"));
		Assert.Equal (1000, Pref ("TotalMoney"));
		Assert.Equal ("", PlayerPrefs.GetString (gameConfigs.NoAdsDone));
		Assert.Equal (0, Pref ("unlockLevels") + Pref ("train1"));
		GoogleIAB.paying = true;
		GoogleIAB.purchaseProduct (s[4]);
		// SKU 4 adds 150000 to the 1000 already held, giving 151000. SKU 0 turns off ads, SKU 6
		// sets unlockLevels to 30, and SKU 7 unlocks trains 1 to 7.
		Assert.Equal (151000, Pref ("TotalMoney"));
		GoogleIAB.purchaseProduct (s[0]);
		Assert.Equal ("true", PlayerPrefs.GetString (gameConfigs.NoAdsDone));
		GoogleIAB.purchaseProduct (s[6]);
		Assert.Equal (30, Pref ("unlockLevels"));
		GoogleIAB.purchaseProduct (s[7]);
		Assert.All (Enumerable.Range (1, 7), n => Assert.Equal (1, Pref ("train" + n)));
	}
}
