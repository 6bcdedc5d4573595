/*
 * Tests the older Menu pages and the two level pickers. OpenMenu builds a Menu scene from named
 * buttons and objects, adds the Menu, Levels, Upgradepage, Settings and Storepage scripts and five
 * engine and bogie children, then steps once so their Start methods run. Tests tap by name and
 * read Menu's statics and PlayerPrefs. OpenPages and OpenCarousel do the same for LevelSelection
 * and LevelSelection1, each filling the arrays those scripts index. Drag turns a swipe into input,
 * and Shown turns active children into one number.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	Trainenginechange engines;
	Bogiechange bogies;

	void OpenMenu ()
	{
		Host.Open ("Menu", () => {
			foreach (string name in "Achievements Leaderboard Facebook Money Storehome Settings Sethome Play Levelhome Levelplay Next Previous Upgradehome Select Upgradebuy".Split (' ')) {
				B (name);
			}
			// Level1 to Level10 are the level buttons the tests tap by name.
			for (int i = 1; i <= 10; i++) {
				B ("Level" + i);
			}
			foreach (string name in "Levelbg Menubg Leveltitle Levelmoregames Levelbox Levelnext Levelprevious Footerup Footerdown Upgradetitle Upgrademoregames Upgradedetails Status Trainname Bribevia Sound Setmoregames Settingstitle promo AdsManager".Split (' ')) {
				Scenes.Make (name);
			}
			GameObject.Find ("AdsManager").AddComponent<AdsManager> ();
			Scenes.Text ("Cash");
			GameObject menu = Scenes.Make ("Menuscripts");
			menu.AddComponent<Menu> ();
			menu.AddComponent<Levels> ();
			menu.AddComponent<Upgradepage> ();
			menu.AddComponent<Settings> ();
			// The store page starts at y -1.5; the store test expects it back there after
			// Storehome.
			Scenes.Make ("Storepage", null, 0, -1.5f).AddComponent<Storepage> ();
			engines = Scenes.Make ("Trainengines").AddComponent<Trainenginechange> ();
			bogies = Scenes.Make ("Bogies").AddComponent<Bogiechange> ();
			for (int i = 1; i <= 5; i++) {
				Scenes.Make ("Engine" + i, engines.transform);
				Scenes.Make ("Bogie" + i, bogies.transform);
			}
			// Three named textures let tests tell which one Select shows by its texture name.
			engines.Unlock = new Texture2D (1, 1) { name = "Unlock" };
			engines.Locked = new Texture2D (1, 1) { name = "Locked" };
			engines.Buy = new Texture2D (1, 1) { name = "Buy" };
		});
		Host.Step ();
	}

	// The children shown, as digits: 2 when only the second is active.
	static int Shown (Component parent)
	{
		int i = 0, shown = 0;
		foreach (Transform child in parent.transform) {
			i++;
			// Each active child appends its 1-based position as a decimal digit, e.g. first and
			// third active gives 1, then 13; none active gives 0. This reads correctly for up to
			// nine children, and five are used here.
			shown = child.gameObject.activeSelf ? shown * 10 + i : shown;
		}
		return shown;
	}

	/// <summary>
	/// Reads the world y of the named object; GameObject.Find gives null for a missing or inactive
	/// one, which would throw here.
	/// </summary>
	static float Y (string name)
	{
		return GameObject.Find (name).transform.position.y;
	}

	[Fact]
	public void Menu_picks_a_level_buys_a_train_and_plays_it ()
	{
		PlayerPrefs.SetInt (gameEnum.Money, 30000);
		OpenMenu ();
		Tap ("Play");
		Assert.True (Menu.inlevel);
		Tap ("Level3");
		Assert.Equal (3, Menu.Levelnumber);
		Assert.True (Menu.isupgrade);
		Assert.Equal (1, Shown (engines));
		Tap ("Next");
		Assert.Equal (2, Menu.Trainnumber);
		Assert.Equal (2, Shown (engines));
		Assert.Equal (2, Shown (bogies));
		Assert.Equal ("Locked", GameObject.Find ("Select").GetComponent<GUITexture> ().texture.name);
		Tap ("Upgradebuy");
		// Train 2 costs 25000: the 30000 held less the 5000 left.
		Assert.Equal (5000, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("true", PlayerPrefs.GetString ("Train2"));
		Assert.Equal ("5000", Text ("Cash"));
		Tap ("Select");
		Assert.Equal ("LEVEL3", loading.levelname);
		Assert.Equal ("Loading", Application.loadedLevelName);
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Locked_levels_and_trains_past_1_to_5_are_not_chosen ()
	{
		OpenMenu ();
		// Set after the menu opened, so the limit is read when a level is tapped, not at Start.
		PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, 2);
		Tap ("Level3");
		Assert.Equal (0, Menu.Levelnumber);
		Assert.False (Menu.isupgrade);
		Tap ("Level2");
		Assert.Equal (2, Menu.Levelnumber);
		// Previous at train 1 stays at 1, and five Next taps from 1 stop at 5.
		Tap ("Previous");
		Assert.Equal (1, Menu.Trainnumber);
		for (int i = 0; i < 5; i++) {
			Tap ("Next");
		}
		Assert.Equal (5, Menu.Trainnumber);
		Assert.Equal (5, Shown (bogies));
		Assert.Empty (Host.Errors);
	}

	[Fact]
	public void Upgradebuy_needs_more_money_than_the_price ()
	{
		PlayerPrefs.SetInt (gameEnum.Money, 100000);
		OpenMenu ();
		for (int i = 0; i < 4; i++) {
			Tap ("Next");
		}
		Tap ("Upgradebuy");
		// Train 5 costs 100000. With exactly that much nothing is bought; with 100001 it is bought
		// and 1 remains, so money must be greater than the price.
		Assert.Equal (100000, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("false", PlayerPrefs.GetString ("Train5"));
		Tap ("Select");
		// Select on a locked train leaves the level at Menu.
		Assert.Equal ("Menu", Application.loadedLevelName);
		PlayerPrefs.SetInt (gameEnum.Money, 100001);
		Tap ("Upgradebuy");
		Assert.Equal (1, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("true", PlayerPrefs.GetString ("Train5"));
		Assert.Equal ("Unlock", GameObject.Find ("Select").GetComponent<GUITexture> ().texture.name);
	}

	[Fact]
	public void Start_keeps_saved_keys_writes_missing_ones_and_shows_the_cash ()
	{
		PlayerPrefs.SetString ("Train3", "true");
		PlayerPrefs.SetInt (gameEnum.Money, 40000);
		OpenMenu ();
		// Train3 keeps its saved true, Train2 and Train5 are written false and Train1 true.
		Assert.Equal (new[] { "true", "false", "true", "false" }, new[] { "Train1", "Train2", "Train3", "Train5" }.Select (k => PlayerPrefs.GetString (k)));
		Assert.Equal (40000, PlayerPrefs.GetInt (gameEnum.Money));
		Assert.Equal ("40000", Text ("Cash"));
	}

	[Fact]
	public void After_a_completed_level_the_menu_opens_on_the_next_level_upgrade ()
	{
		// Menu reads these statics at Start: coming back from level 4 opens the upgrade page for
		// level 5 and clears islevelcomplete.
		Menu.islevelcomplete = true;
		Leveltarget.currentlevel = 4;
		OpenMenu ();
		Assert.True (Menu.isupgrade);
		Assert.Equal (5, Menu.Levelnumber);
		Assert.False (Menu.islevelcomplete);
	}

	[Fact]
	public void Money_opens_the_store_and_Storehome_closes_it ()
	{
		// Left set by an upgrade page before a level was played.
		Menu.isupgrade = true;
		OpenMenu ();
		Tap ("Money");
		// A second of running lets the store page finish moving from y -1.5 to 0.
		Host.Run (1);
		Assert.Equal (0, Y ("Storepage"));
		Tap ("Storehome");
		Host.Run (1);
		Assert.Equal (-1.5f, Y ("Storepage"));
		// Storehome also clears the leftover isupgrade, so the next Money tap opens the store the
		// same way.
		Assert.False (Menu.isupgrade);
		Tap ("Money");
		Host.Run (1);
		Assert.Equal (0, Y ("Storepage"));
	}

	[Fact]
	public void Play_Games_share_and_settings_buttons ()
	{
		OpenMenu ();
		Tap ("Achievements");
		Tap ("Leaderboard");
		Assert.Equal (new[] { "authenticate", "showLeaderboard " + GSConfig.LeaderBoardID }, PlayGameServices.calls);
		Tap ("Facebook");
		Assert.Equal ("share", gameConfigs.asked.Last ());
		Tap ("Settings");
		Host.Run (0.2f);
		// Settings brings Bribevia to 0.32 within 0.2 s; Sethome sends it back to -1.5 within a
		// second.
		Assert.Equal (0.32f, Y ("Bribevia"), 3);
		Tap ("Sethome");
		Host.Run (1);
		Assert.Equal (-1.5f, Y ("Bribevia"));
	}

	LevelSelection OpenPages ()
	{
		LevelSelection s = null;
		Host.Open ("LevelSelection", () => {
			BgFade fade = Scenes.Make ("BgFade").AddComponent<BgFade> ();
			fade.fadeBg = Scenes.Make ("Fade", fade.transform).AddComponent<GUITexture> ();
			fade.fadeOutTime = 0.5f;
			s = Scenes.Make ("LevelSelection").AddComponent<LevelSelection> ();
			s.ScreenWidth = 1280;
			s.ScreenHeight = 720;
			s.backBtn = B ("Back");
			s.nextBtn = B ("Next");
			s.prevBtn = B ("Prev");
			s.lockSet1 = Scenes.Make ("Set1");
			// Set2 sits one unit right of Set1; Next is expected to slide both left by one and
			// Prev back.
			s.lockSet2 = Scenes.Make ("Set2", null, 1);
			s.lvls = Enumerable.Range (1, 20).Select (i => B ("L" + i)).ToArray ();
			// 20 level buttons but 24 lock textures, the sizes LevelSelection is given.
			s.lvlsL = Enumerable.Range (1, 24).Select (i => Scenes.Make ("Lock" + i).AddComponent<GUITexture> ()).ToArray ();
		});
		Host.Step ();
		return s;
	}

	[Fact]
	public void Level_pages_slide_and_an_unlocked_level_goes_to_the_trains ()
	{
		PlayerPrefs.SetInt ("unlockLevels", 3);
		LevelSelection s = OpenPages ();
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockLevels"));
		// With 3 levels unlocked, the lock over the third level (index 2) is off and the one over
		// the fourth is on.
		Assert.False (s.lvlsL[2].enabled);
		Assert.True (s.lvlsL[3].enabled);
		Host.Click (s.nextBtn);
		Host.Run (1);
		Assert.Equal (new[] { -1f, 0 }, new[] { s.lockSet1.transform.position.x, s.lockSet2.transform.position.x });
		Host.Click (s.prevBtn);
		Host.Run (1);
		Assert.Equal (new[] { 0f, 1 }, new[] { s.lockSet1.transform.position.x, s.lockSet2.transform.position.x });
		// lvls[2] is level 3, so the click chooses level 3 and loads TrainSelection at once.
		Host.Click (s.lvls[2]);
		Assert.Equal (3, Menu.Levelnumber);
		Assert.Equal (3, LevelSelection.clickedLevel);
		Assert.Equal ("TrainSelection", Application.loadedLevelName);
	}

	[Fact]
	public void Level_pages_back_fades_and_goes_to_modes_after_0_8_s ()
	{
		LevelSelection s = OpenPages ();
		Host.Click (s.backBtn);
		// At 0.7 s the fade is full but the level is unchanged; ModeSelection loads by 0.8 s.
		Host.Run (0.7f);
		Assert.Equal (1, GameObject.Find ("Fade").GetComponent<GUITexture> ().color.a);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Host.Run (0.1f);
		Assert.Equal ("ModeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void Levelsdrag_moves_its_parent_while_dragged_right_and_stops_on_release ()
	{
		Levelsdrag drag = null;
		Host.Open ("LevelSelection", () => {
			drag = B ("Levelsdrag").gameObject.AddComponent<Levelsdrag> ();
			drag.Parent = Scenes.Make ("Levels").transform;
		});
		// Presses 10 px inside the button's screen rect so the drag starts on it.
		Rect r = drag.GetComponent<GUITexture> ().GetScreenRect ();
		Vector2 start = new Vector2 (r.x + 10, r.y + 10);
		Host.Press (start);
		Host.Step ();
		Host.Move (start + new Vector2 (400, 0));
		Host.Run (0.5f);
		Host.Release ();
		Host.Step ();
		float x = drag.Parent.position.x;
		// A 400 px drag right moves the parent past x 0.1. After release, half a second changes
		// nothing, and a drag left leaves it where it was.
		Assert.True (x > 0.1f);
		Host.Run (0.5f);
		Assert.Equal (x, drag.Parent.position.x);
		Host.Press (start);
		Host.Step ();
		Host.Move (start + new Vector2 (-400, 0));
		Host.Run (0.5f);
		Assert.Equal (x, drag.Parent.position.x);
	}

	LevelSelection1 OpenCarousel (int unlocked)
	{
		PlayerPrefs.SetInt ("unlockLevels", unlocked);
		LevelSelection1 c = null;
		Host.Open ("LevelSelection1", () => {
			c = Scenes.Make ("Carousel").AddComponent<LevelSelection1> ();
			c.gameObject.AddComponent<AudioSource> ();
			c.ScreenWidth = 1280;
			c.ScreenHeight = 720;
			c.locked = new Texture2D (1, 1);
			c.home = B ("Home");
			c.unlockalllevels = B ("Unlockall");
			c.play = B ("Play");
			c.bg = c.gameObject.AddComponent<GUITexture> ();
			// Thirty levels spaced 0.3 apart from x 0.5; the three position arrays are sized to
			// match.
			c.levels = Enumerable.Range (0, 30).Select (i => Scenes.Make ("Level" + i, null, 0.5f + i * 0.3f).AddComponent<GUITexture> ()).ToArray ();
			c.dummypos = new float[30];
			c.levelspos = new float[30];
			c.finalpos = new float[30];
		});
		Host.Step ();
		return c;
	}

	/// <summary>
	/// One press, a move by dx and a release, then 0.6 s for the carousel to settle; a negative dx
	/// drags left.
	/// </summary>
	static void Drag (float dx)
	{
		Host.Press (new Vector2 (640, 400));
		Host.Step ();
		Host.Move (new Vector2 (640 + dx, 400));
		Host.Step ();
		Host.Release ();
		Host.Run (0.6f);
	}

	[Fact]
	public void Carousel_locks_later_levels_and_plays_an_unlocked_one ()
	{
		LevelSelection1 c = OpenCarousel (3);
		// The carousel opens on the highest unlocked level.
		Assert.Equal (3, LevelSelection1.level);
		Assert.NotSame (c.locked, c.levels[2].texture);
		Assert.Same (c.locked, c.levels[3].texture);
		Host.Click (c.unlockalllevels);
		Assert.Equal ("purchaseProduct " + InAppPurchaseManager.allSkus[6], GoogleIAB.calls.Last ());
		// Unlock-all asks billing for the seventh sku and does not change unlockLevels itself.
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockLevels"));
		Host.Click (c.play);
		Assert.Equal ("LevelSelection1", Application.loadedLevelName);
		Host.Run (0.2f);
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void Carousel_drags_step_levels_a_locked_level_does_not_play_and_home_goes_to_menu ()
	{
		LevelSelection1 c = OpenCarousel (3);
		// A 50 px drag left moves on one level, here to locked level 4, which Play then does not
		// load.
		Drag (-50);
		Assert.Equal (4, LevelSelection1.level);
		Host.Click (c.play);
		Host.Run (0.3f);
		Assert.Equal ("LevelSelection1", Application.loadedLevelName);
		// A 100 px drag right is not enough to step back, but 150 px is.
		Drag (100);
		Assert.Equal (4, LevelSelection1.level);
		Drag (150);
		Assert.Equal (3, LevelSelection1.level);
		Host.Touch (TouchPhase.Began, new Vector2 (640, 400));
		Host.Step ();
		// With touch, a 50 px move steps back while the finger is still down, before Ended.
		Host.Touch (TouchPhase.Moved, new Vector2 (690, 400));
		Host.Step ();
		Assert.Equal (2, LevelSelection1.level);
		Host.Touch (TouchPhase.Ended, new Vector2 (690, 400));
		Host.Run (0.6f);
		Host.Click (c.home);
		Host.Run (0.2f);
		Assert.Equal ("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Carousel_level_stays_within_1_and_30 ()
	{
		// Dragging left from 30 and right from 1 leaves the level where it is.
		OpenCarousel (30);
		Drag (-50);
		Assert.Equal (30, LevelSelection1.level);
		OpenCarousel (1);
		Drag (150);
		Assert.Equal (1, LevelSelection1.level);
		Assert.Empty (Host.Errors);
	}
}
