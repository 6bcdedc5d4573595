/*
 * Runs the main menu screen. On Start it fills in any missing saved-progress keys, shows the saved
 * money and, when a level has just been completed, opens the upgrade page with the next level
 * selected. Each left click in Update goes to clickcontrol, which hit-tests a set of named
 * GUITexture objects and swaps pages through the static mee instances of the Storepage, Settings,
 * Levels and Upgradepage classes. Navigation state lives in ismenu, Lastfunction and the static
 * flags, so the store's home button can return to whichever page opened the store. Train purchases
 * take money from PlayerPrefs and mark that train unlocked.
 */
using System;
using UnityEngine;

public class Menu : MonoBehaviour
{

	/// <summary>
	/// Read by Start: when true, Start opens the upgrade page and moves to the next level, then
	/// clears the flag so a later Start shows the plain menu.
	/// </summary>
	public static bool islevelcomplete;

	public static bool inupgrade;

	public static bool inlevel;

	/// <summary>
	/// Selected train, reset to 1 in Awake and kept within 1..5 by the Next and Previous guards.
	/// </summary>
	public static int Trainnumber;

	/// <summary>
	/// Selected level; the Select button turns it into a scene name such as "LEVEL4".
	/// </summary>
	public static int Levelnumber;

	/// <summary>
	/// True while the main menu page is the one shown; the Money button opens the store from it
	/// only then.
	/// </summary>
	private bool ismenu;

	public static bool isupgrade;

	/// <summary>
	/// Holds "Menudown" or "Upgradedown" so Storehome knows which page to bring back, and is
	/// emptied once it has been used.
	/// </summary>
	private string Lastfunction;

	private GameObject Cash;

	public static int showedtimes;

	public static Menu mee;

	private void Awake()
	{
		Menu.Trainnumber = 1;
	}

	private void Start()
	{
		Menu.mee = this;
		// Counts how many times a menu Start has run; nothing here resets it.
		Menu.showedtimes++;
		Time.timeScale = 1f;
		this.Initiateplayerpref();
		this.Scaleguitextures();
		this.Cash = GameObject.Find("Cash");
		// The font size scales with screen width, e.g. 700 px wide gives 700 / 35 = 20.
		this.Cash.GetComponent<GUIText>().fontSize = Screen.width / 35;
		this.Lastfunction = string.Empty;
		Menu.isupgrade = false;
		Menu.inlevel = false;
		if (!Menu.islevelcomplete)
		{
			this.ismenu = true;
		}
		else
		{
			base.Invoke("LevelComAd", 0.64f);
			Upgradepage.mee.Upgradeup();
			// After finishing level 3, currentlevel + 1 selects level 4.
			Menu.Levelnumber = Leveltarget.currentlevel + 1;
			Menu.islevelcomplete = false;
		}
		this.Fadein();
		Cash.GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt(gameEnum.Money);
		print("Levels" + Menu.Levelnumber);
		base.Invoke("MenuAds", 0.4f);
		// Runs after Initiateplayerpref and overwrites LevelsUnlocked with 10 on every Start, so
		// all ten level buttons pass the unlock check in clickcontrol.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
	}

	private void MenuAds()
	{
		// Does nothing when there is no gameConfigs instance.
		if (gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
			print("runActions in menu");
		}
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.clickcontrol(Input.mousePosition);
		}
	}

	private void LevelComAd()
	{
		print(" add in Menu For Level complete");
	}

	/// <summary>
	/// Each check below is a separate if, so overlapping rects can make one click fire several
	/// handlers. Every GameObject.Find result is used directly, so each named object must exist in
	/// the scene or the click throws.
	/// </summary>
	private void clickcontrol(Vector2 pos)
	{
		if (GameObject.Find("Achievements").GetComponent<GUITexture>().HitTest(pos))
		{
			Debug.Log("Achievement");
			GSConfig.ShowAchievements();
		}
		if (GameObject.Find("Leaderboard").GetComponent<GUITexture>().HitTest(pos))
		{
			Debug.Log("Leaderboard");
			GSConfig.ShowLeaderBoard();
		}
		if (GameObject.Find("Facebook").GetComponent<GUITexture>().HitTest(pos))
		{
			GameConfigs2015.shareNew();
		}
		if (GameObject.Find("Money").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			print("moneyu" + this.ismenu);
			// ismenu is cleared inside this branch, so the isupgrade branch below is decided on
			// its own.
			if (this.ismenu)
			{
				this.Menudown();
				Storepage.mee.Storeup();
				this.ismenu = false;
				this.Lastfunction = "Menudown";
			}
			if (Menu.isupgrade)
			{
				Upgradepage.mee.Upgradedown();
				Storepage.mee.Storeup();
				this.Lastfunction = "Upgradedown";
				print("moneyu");
			}
		}
		if (GameObject.Find("Storehome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			print("moneyu" + this.ismenu);
			// The first branch empties Lastfunction, so the second check cannot also fire on the
			// same click.
			if (this.Lastfunction == "Upgradedown")
			{
				Upgradepage.mee.Upgradeup();
				Storepage.mee.Storedown();
				this.Lastfunction = string.Empty;
			}
			if (this.Lastfunction == "Menudown")
			{
				this.Menuup();
				Storepage.mee.Storedown();
				this.Lastfunction = string.Empty;
			}
		}
		if (GameObject.Find("Settings").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			this.Menudown();
			Settings.mee.Settingsup();
		}
		if (GameObject.Find("Sethome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			this.Menuup();
			Settings.mee.Settingsdown();
		}
		if (GameObject.Find("Play").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			this.Menudown();
			Levels.mee.Levelsup();
		}
		if (GameObject.Find("Levelhome").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			this.Menuup();
			Levels.mee.Levelsdown();
		}
		if (GameObject.Find("Levelplay").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Menu.inupgrade = true;
			Levels.mee.Levelsdown();
			Upgradepage.mee.Upgradeup();
			GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
		}
		// Buttons Level1..Level10 only respond when i is at most LevelsUnlocked, e.g. with 3
		// unlocked, Level4 is ignored.
		for (int i = 1; i <= 10; i++)
		{
			if (GameObject.Find("Level" + i).GetComponent<GUITexture>().GetScreenRect().Contains(pos) && i <= PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			{
				Menu.Levelnumber = i;
				Menu.inupgrade = true;
				Levels.mee.Levelsdown();
				Upgradepage.mee.Upgradeup();
				Debug.Log("Call Ad Here");
				base.Invoke("LevelComAd", 1.2f);
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
			}
		}
		// The < 5 and > 1 guards keep Trainnumber between 1 and 5.
		if (GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu.Trainnumber < 5)
		{
			Menu.Trainnumber++;
			GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
			Bogiechange.mee.Changebogies();
		}
		if (GameObject.Find("Previous").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && Menu.Trainnumber > 1)
		{
			Menu.Trainnumber--;
			GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
			Bogiechange.mee.Changebogies();
		}
		if (GameObject.Find("Upgradehome").GetComponent<GUITexture>().HitTest(pos))
		{
			Upgradepage.mee.Upgradedown();
			Levels.mee.Levelsup();
		}
		// The level only loads while Select shows the texture named "Unlock". loading.levelname is
		// set before the "Loading" scene is loaded so that scene can read it.
		if (GameObject.Find("Select").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && GameObject.Find("Select").GetComponent<GUITexture>().texture.name == "Unlock")
		{
			loading.levelname = "LEVEL" + Menu.Levelnumber;
			Application.LoadLevel("Loading");
		}
		// A purchase needs a texture on Upgradebuy. Prices are 25000, 50000, 75000 and 100000 for
		// trains 2 to 5, and the money must be strictly greater than the price. For example, 60000
		// on train 3 leaves 10000, while exactly 50000 buys nothing.
		if (GameObject.Find("Upgradebuy").GetComponent<GUITexture>().GetScreenRect().Contains(pos) && GameObject.Find("Upgradebuy").GetComponent<GUITexture>().texture != null)
		{
			print("In buy" + PlayerPrefs.GetInt(gameEnum.Money) + " train 2" + PlayerPrefs.GetString(gameEnum.Train2unlocked));
			if (Menu.Trainnumber == 2 && PlayerPrefs.GetInt(gameEnum.Money) > 25000)
			{
				print("In if");
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 25000);
				PlayerPrefs.SetString(gameEnum.Train2unlocked, "true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
				// Refreshes the on-screen total after the deduction.
				this.Cash.GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt(gameEnum.Money);
			}
			else
			{
			}
			if (Menu.Trainnumber == 3 && PlayerPrefs.GetInt(gameEnum.Money) > 50000)
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 50000);
				PlayerPrefs.SetString(gameEnum.Train3unlocked, "true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
				this.Cash.GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt(gameEnum.Money);
			}
			else
			{
			}
			if (Menu.Trainnumber == 4 && PlayerPrefs.GetInt(gameEnum.Money) > 75000)
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 75000);
				PlayerPrefs.SetString(gameEnum.Train4unlocked, "true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
				this.Cash.GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt(gameEnum.Money);
			}
			else
			{
			}
			if (Menu.Trainnumber == 5 && PlayerPrefs.GetInt(gameEnum.Money) > 100000)
			{
				PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) - 100000);
				PlayerPrefs.SetString(gameEnum.Train5unlocked, "true");
				GameObject.Find("Trainengines").GetComponent<Trainenginechange>().changeengine();
				this.Cash.GetComponent<GUIText>().text = string.Empty + PlayerPrefs.GetInt(gameEnum.Money);
			}
			else
			{
			}
		}
	}

	private void Menuup()
	{
		this.ismenu = true;
	}

	public void Menudown()
	{
		this.ismenu = false;
	}

	private void Fadein()
	{
	}

	/// <summary>
	/// Writes a key only when it is absent, so existing progress survives. Train 1 starts unlocked
	/// and trains 2 to 5 start locked.
	/// </summary>
	private void Initiateplayerpref()
	{
		if (!PlayerPrefs.HasKey(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 1);
		}
		if (!PlayerPrefs.HasKey(gameEnum.Train1unlocked))
		{
			PlayerPrefs.SetString(gameEnum.Train1unlocked, "true");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Train2unlocked))
		{
			PlayerPrefs.SetString(gameEnum.Train2unlocked, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Train3unlocked))
		{
			PlayerPrefs.SetString(gameEnum.Train3unlocked, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Train4unlocked))
		{
			PlayerPrefs.SetString(gameEnum.Train4unlocked, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Train5unlocked))
		{
			PlayerPrefs.SetString(gameEnum.Train5unlocked, "false");
		}
		if (!PlayerPrefs.HasKey(gameEnum.Money))
		{
			PlayerPrefs.SetString(gameEnum.Money, "0");
		}
	}

	private void Scaleguitextures()
	{
	}

	/// <summary>
	/// Has the same effect as the assignment in Start: all ten levels are unlocked.
	/// </summary>
	private void UnLockAllLevels()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
	}
}
