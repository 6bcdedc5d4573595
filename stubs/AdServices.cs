// Stand-in for the ad and promotion services (gameConfigs, GameConfigs2015, PlusButtonsAPIExample,
// and Unity Ads' UnityEngine.Advertisements.Advertisement), written from the scripts' calls. Ad
// services are not rebuilt: these keep and log what was asked and show nothing.
using System.Collections.Generic;
using UnityEngine;

public class gameConfigs : MonoBehaviour
{
	public static gameConfigs mee;
	public static string MENU_page = "MENU", INGAME_page = "INGAME", LEVELCOMPLETE_page = "LEVELCOMPLETE", LEVELFAIL_page = "LEVELFAIL";
	public static float LcAdDelay = 1f, LfAdDelay = 1f;
	/// <summary>The key a no-ads purchase sets to "true".</summary>
	public static string NoAdsDone = "NoAdsDone";
	public static int test = 1;
	/// <summary>The ads and shares asked for, in order.</summary>
	public static List<string> asked = new List<string> ();
	public string gameName = "", description = "";

	void Awake ()
	{
		mee = this;
	}

	static void Ask (string what)
	{
		asked.Add (what);
		Debug.Log ("Ads: " + what);
	}

	public void runActions (string page, int level)
	{
		if (PlayerPrefs.GetString (NoAdsDone) != "true") {
			Ask (page + " " + level);
		}
	}

	public void loadAdmobForMenu () { Ask ("admob"); }
	public void ShareNativePopup (string link, string name, string description) { Ask ("share " + link); }
	public static void moreGames () { Application.OpenURL ("market://search?q=pub:Sample Studio"); }
}

public static class GameConfigs2015
{
	public static bool ShowAchievementsOnSignIn, ShowLeaderBoardsOnSignIn;
	public static void shareNew () { gameConfigs.asked.Add ("share"); }
}

public class PlusButtonsAPIExample : MonoBehaviour
{
	public static PlusButtonsAPIExample mee;
	public bool shown;

	void Awake ()
	{
		mee = this;
	}

	public void HideButtons () { shown = false; }
	public void ShoweButtons () { shown = true; }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool isInitialized { get; private set; }
		public static void Initialize (string gameId) { isInitialized = true; }
	}
}
