/*
 * Holds static placeholder IDs for a leaderboard and five achievements, plus a sign-in flag. Show
 * requests for achievements and the leaderboard are passed on to AdsManager.mee.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
	
	public static bool isSignG;
	
	public static string LeaderBoardID = "YOUR_LEADERBOARD_ID";
	
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnDisable () {
	}	
	
	/// <summary>
	/// Sets the shared static flag that any reader of isSignG sees; the param value is ignored.
	/// </summary>
	private void authenticationSucceededEvent (string param) {
		
		isSignG = true;
	}
	
	public static void checkAchievments () {
	}

	public static void ShowAchievements () {
		AdsManager.mee.ShowAchievements ();
	}

	public static void ShowLeaderBoard () {
		AdsManager.mee.ShowLeaderBoard ();
	}
}
