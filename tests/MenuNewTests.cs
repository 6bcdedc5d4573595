/*
 * Tests the two start menus, the 2D MenuNew and the 3D Newmenu with its MenuCamera, plus the
 * AdsManager services. Menu2D and Menu3D build a Menu scene by hand and keep the components in
 * fields the tests read; Services adds the shared service components first. PlayGameServices,
 * GoogleIAB and gameConfigs record what they were asked for in lists. After tapping buttons and
 * running time, the tests compare those lists in order.
 */
using Prime31;
using UnityEngine;
using Xunit;

public class MenuNewTests : Game
{
	MenuNew menu2d;
	Newmenu menu;
	MenuCamera cam;

	/// <summary>
	/// Puts gameConfigs, PlusButtonsAPIExample, AdsManager and GSConfig on one Services object;
	/// both menu builders and the ads tests call it before anything else.
	/// </summary>
	static void Services ()
	{
		GameObject s = Scenes.Make ("Services");
		s.AddComponent<gameConfigs> ();
		s.AddComponent<PlusButtonsAPIExample> ();
		s.AddComponent<AdsManager> ();
		s.AddComponent<GSConfig> ();
	}

	void Menu2D ()
	{
		Host.Open ("Menu", () => {
			Services ();
			BgFade fade = Scenes.Make ("BgFade").AddComponent<BgFade> ();
			fade.fadeBg = B ("fadeBg");
			fade.fadeInTime = fade.fadeOutTime = 0.5f;
			MenuNew m = menu2d = Scenes.Make ("MenuNew").AddComponent<MenuNew> ();
			Transform t = m.transform;
			m.ScreenWidth = 1280;
			m.ScreenHeight = 720;
			m.bg = B ("bg", t);
			m.title = B ("title", t);
			m.achBtn = B ("achievements", t);
			m.lbBtn = B ("leaderboard", t);
			foreach (GUITexture b in new[] { m.playBtn = B ("play", t), m.settingsBtn = B ("settings", t), m.storeBtn = B ("store", t), m.moregamesBtn = B ("moregames", t) }) {
				// Starts the four main buttons at y -0.3, below where they end, so the first test
				// can see them rise to 0.04.
				b.transform.position = new Vector3 (b.transform.position.x, -0.3f, 0);
			}
		});
	}

	void Menu3D (bool daily = false)
	{
		Host.Open ("Menu", () => {
			Services ();
			GameObject go = Scenes.Make ("Newmenu");
			go.AddComponent<AudioSource> ();
			Newmenu m = menu = go.AddComponent<Newmenu> ();
			Transform t = go.transform;
			m.ScreenWidth = 1280;
			m.ScreenHeight = 720;
			m.leaderboard = B ("leaderboard", t);
			m.achievements = B ("achievements", t);
			m.store = B ("store", t);
			m.moregames = B ("moregames", t);
			m.play = B ("play", t);
			m.noads = B ("noads", t);
			m.fb = B ("fb", t);
			m.settingsbutton = B ("settingsbutton", t);
			m.gplus = Scenes.Make ("gplus", t);
			m.signin = B ("signin", m.gplus.transform);
			m.signout = B ("signout", m.gplus.transform);
			// signout is placed over signin, so which of the two is active decides what the player
			// sees at that spot.
			m.signout.transform.position = m.signin.transform.position;
			m.soundbutton = B ("soundbutton", t);
			m.settings_home = B ("settings_home", t);
			m.settings_moregames = B ("settings_moregames", t);
			m.Quitpopup = Scenes.Make ("Quitpopup", t);
			m.yes = B ("yes", m.Quitpopup.transform);
			m.no = B ("no", m.Quitpopup.transform);
			m.sounddummy = B ("sounddummy", t);
			m.dummy = B ("dummy", t);
			m.bg = B ("bg", t);
			m.sbg = Scenes.Make ("sbg", t);
			m.topbar = Scenes.Make ("topbar", t);
			m.totalcoins = Scenes.Text ("totalcoins");
			m.skilltext = Scenes.Text ("skilltext");
			// The camera starts at (0, 5, -20); t3 at (0, 2, -8) is where the camera test expects
			// it to end up.
			GameObject c = Scenes.Make ("Main Camera", null, 0, 5, -20);
			c.AddComponent<AudioSource> ().clip = Scenes.Clip ("menu", 2);
			cam = c.AddComponent<MenuCamera> ();
			cam.dummy = B ("camdummy");
			cam.daily = Scenes.Make ("daily");
			// The daily flag sets whether the daily object is active at start; the camera test
			// uses it to hold the camera still.
			cam.daily.SetActive (daily);
			cam.test = Scenes.Make ("test");
			cam.test.AddComponent<AudioSource> ();
			cam.t3 = Scenes.Make ("t3", null, 0, 2, -8);
		});
	}

	/// <summary>
	/// Builds the 3D menu and waits out its 3.5 s intro, so later taps find menupage already true.
	/// </summary>
	void MenuIn ()
	{
		Menu3D ();
		Host.Run (3.5f);
		Assert.True (menu.menupage);
	}

	[Fact]
	public void Menu_buttons_rise_in_and_play_fades_into_mode_selection_after_0_8_s ()
	{
		Menu2D ();
		Host.Run (1.4f);
		// All four buttons must sit at y 0.04 to three decimals once 1.4 s have passed.
		Assert.All (new[] { menu2d.playBtn, menu2d.settingsBtn, menu2d.storeBtn, menu2d.moregamesBtn }, b => Assert.Equal (0.04f, b.transform.position.y, 3));
		Assert.Equal (new[] { "MENU 1" }, gameConfigs.asked);
		Tap ("play");
		// After 0.6 s the fade is fully opaque but the level is still Menu; ModeSelection loads by
		// 0.8 s.
		Host.Run (0.6f);
		Assert.Equal ("Menu", Application.loadedLevelName);
		Assert.Equal (1, GameObject.Find ("fadeBg").GetComponent<GUITexture> ().color.a);
		Host.Run (0.2f);
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Menu_buttons_open_settings_store_play_games_and_more_games ()
	{
		// Signs in first, so achievements and leaderboard show directly instead of asking to
		// authenticate.
		PlayGameServices.authenticate ();
		// Each pair is a button and the level expected 0.8 s after tapping it; buttons that stay
		// on Menu are checked through the recorded calls and urls below.
		foreach (var (button, level) in new[] { ("settings", "SettingsPage"), ("store", "Store"), ("achievements", "Menu"), ("leaderboard", "Menu"), ("moregames", "Menu") }) {
			Menu2D ();
			Host.Run (1.4f);
			Tap (button);
			Host.Run (0.8f);
			Assert.Equal (level, Application.loadedLevelName);
		}
		Assert.Equal (new[] { "authenticate", "showAchievements", "showLeaderboard " + GSConfig.LeaderBoardID }, PlayGameServices.calls);
		Assert.Equal (new[] { "market://search?q=pub:Sample Studio" }, Host.Urls);
	}

	[Fact]
	public void Camera_moves_in_when_daily_is_off_then_menu_taps_count_and_play_loads_train_selection ()
	{
		PlayerPrefs.SetInt ("TotalMoney", 1234);
		Menu3D (true);
		Host.Run (1);
		// While daily is active, a second of running leaves the camera at its start.
		Assert.Equal (new Vector3 (0, 5, -20), cam.transform.position);
		cam.daily.SetActive (false);
		Host.Run (2.2f);
		Assert.Equal (cam.t3.transform.position, cam.transform.position);
		// Clicking noads before the menu page is up records no billing call.
		Host.Click (menu.noads);
		Assert.Empty (GoogleIAB.calls);
		Host.Run (1.3f);
		Assert.True (menu.menupage);
		Assert.Equal ("1234", menu.totalcoins.text);
		Tap ("play");
		Host.Run (0.3f);
		Assert.Equal ("TrainSelection", Application.loadedLevelName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Skill_text_steps_up_at_4_7_12_and_16_unlocked_levels ()
	{
		// Pairs sit on either side of each step, e.g. 3 gives 1 and 4 gives 2, 11 gives 3 and 12
		// gives 4, so a threshold off by one fails.
		foreach (var (levels, skill) in new[] { (3, "1"), (4, "2"), (6, "2"), (7, "3"), (11, "3"), (12, "4"), (15, "4"), (16, "5") }) {
			PlayerPrefs.SetInt ("unlockLevels", levels);
			Menu3D ();
			// One step is enough for the menu to write skilltext from unlockLevels.
			Host.Step ();
			Assert.Equal (skill, menu.skilltext.text);
		}
	}

	[Fact]
	public void Sound_button_toggles_sound_only_on_the_settings_page_and_home_brings_the_menu_back ()
	{
		MenuIn ();
		// On the main page this tap leaves sound at True; only after settingsbutton and 0.6 s does
		// the button toggle both the volume and the saved string.
		Tap ("soundbutton");
		Assert.Equal ("True", PlayerPrefs.GetString ("sound"));
		Tap ("settingsbutton");
		Assert.False (menu.menupage);
		Host.Run (0.6f);
		Tap ("soundbutton");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("False", PlayerPrefs.GetString ("sound"));
		Tap ("soundbutton");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("True", PlayerPrefs.GetString ("sound"));
		Tap ("settings_home");
		Assert.False (menu.settingspage);
		Host.Run (1.9f);
		Assert.True (menu.menupage);
	}

	[Fact]
	public void Menu_signs_in_once_a_run_and_its_buttons_follow_play_games ()
	{
		MenuIn ();
		Assert.True (PlayGameServices.isSignedIn ());
		Tap ("signout");
		Assert.False (PlayGameServices.isSignedIn ());
		Assert.True (menu.signin.gameObject.activeSelf);
		// The second MenuIn does not authenticate again; in the calls list the only second
		// authenticate comes from the signin tap.
		MenuIn ();
		Assert.False (PlayGameServices.isSignedIn ());
		Tap ("signin");
		Assert.True (PlayGameServices.isSignedIn ());
		Assert.False (menu.signin.gameObject.activeSelf);
		Assert.True (menu.signout.gameObject.activeSelf);
		Assert.Equal (new[] { "authenticate", "signOut", "authenticate" }, PlayGameServices.calls);
	}

	[Fact]
	public void Fb_shares_no_ads_asks_billing_unpaid_and_store_loads_the_store ()
	{
		MenuIn ();
		Tap ("fb");
		Tap ("noads");
		Tap ("store");
		Host.Run (0.2f);
		Assert.Contains ("share links.example/games/fb/", gameConfigs.asked);
		Assert.Equal (new[] { "purchaseProduct " + InAppPurchaseManager.allSkus[0] }, GoogleIAB.calls);
		Assert.NotEqual ("true", PlayerPrefs.GetString (gameConfigs.NoAdsDone));
		Assert.Equal (1, JStore.store);
		Assert.Equal ("Store", Application.loadedLevelName);
	}

	[Fact]
	public void Back_key_on_the_menu_opens_the_quit_popup_no_closes_it_and_yes_quits ()
	{
		Menu3D ();
		// Escape during the 3.5 s intro does nothing; only the later Escape leaves the menu page
		// and shows the quit popup after 0.6 s.
		Host.Key (KeyCode.Escape);
		Host.Run (3.5f);
		Assert.False (menu.exitpage);
		Host.Key (KeyCode.Escape);
		Host.Step ();
		Assert.False (menu.menupage);
		Host.Run (0.6f);
		Assert.True (menu.exitpage);
		Tap ("no");
		Host.Run (0.2f);
		// No moves the popup to y 10 within 0.2 s without quitting; the menu page returns after a
		// further 1.7 s.
		Assert.Equal (10, menu.Quitpopup.transform.position.y);
		Assert.False (Host.Quitted);
		Host.Run (1.7f);
		Assert.True (menu.menupage);
		Host.Key (KeyCode.Escape);
		Host.Run (0.6f);
		Tap ("yes");
		Assert.True (Host.Quitted);
	}

	[Fact]
	public void Achievements_and_leaderboard_show_at_once_when_signed_in_else_after_signing_in ()
	{
		// Set before the menu opens. With it set, leaderboard or achievements tapped while signed
		// out are expected to authenticate and then show, leaving signout visible.
		Newmenu.playgame = true;
		MenuIn ();
		Tap ("achievements");
		Tap ("leaderboard");
		PlayGameServices.signOut ();
		Tap ("leaderboard");
		Tap ("achievements");
		string lb = "showLeaderboard " + GSConfig.LeaderBoardID;
		// In the signed-out pair, leaderboard brings one authenticate and achievements then shows
		// without another.
		Assert.Equal (new[] { "authenticate", "showAchievements", lb, "signOut", "authenticate", lb, "showAchievements" }, PlayGameServices.calls);
		Assert.True (menu.signout.gameObject.activeSelf);
	}

	[Fact]
	public void Ads_manager_signs_in_and_out_submits_unlocks_and_opens_the_rate_page ()
	{
		Host.Open ("Menu", Services);
		AdsManager.mee.Authenticate ();
		Host.Step ();
		Assert.True (PlayGameServices.isSignedIn ());
		AdsManager.mee.PushLeaderBoardScore (500);
		AdsManager.mee.UnlockAchivement (GSConfig.ACH_1);
		AdsManager.mee.rateMeURL ();
		// A second Authenticate while signed in signs out, recorded as signOut.
		AdsManager.mee.Authenticate ();
		Assert.False (PlayGameServices.isSignedIn ());
		Assert.Equal (new[] { "authenticate", "submitScore " + GSConfig.LeaderBoardID + " 500", "unlockAchievement " + GSConfig.ACH_1, "signOut" }, PlayGameServices.calls);
		Assert.StartsWith ("market://details?id=", Assert.Single (Host.Urls));
	}

	[Fact]
	public void Menu_and_ingame_ads_ask_at_once_and_result_ads_after_their_delay ()
	{
		// With LfAdDelay at 0.5 s, the menu and in-game ads and admob are asked at once. The
		// level-fail ad appears between 0.75 and 0.85 s. The level-complete ad appears between
		// 1.25 and 1.35 s after it was requested.
		gameConfigs.LfAdDelay = 0.5f;
		Host.Open ("Menu", Services);
		AdsManager a = AdsManager.mee;
		a.MenuAd (3);
		a.IngameAd (4);
		a.loadAdmobNow ();
		a.LevelFailAd (6);
		Host.Run (0.75f);
		Assert.Equal (new[] { "MENU 3", "INGAME 4", "admob" }, gameConfigs.asked);
		Host.Run (0.1f);
		Assert.Equal ("LEVELFAIL 6", gameConfigs.asked[3]);
		a.LevelCompAd (5);
		Host.Run (1.25f);
		Assert.Equal (4, gameConfigs.asked.Count);
		Host.Run (0.1f);
		Assert.Equal ("LEVELCOMPLETE 5", gameConfigs.asked[4]);
		// Shows the plus buttons first, so HideGplus has something to hide.
		PlusButtonsAPIExample.mee.ShoweButtons ();
		a.HideGplus ();
		Assert.False (PlusButtonsAPIExample.mee.shown);
	}
}
