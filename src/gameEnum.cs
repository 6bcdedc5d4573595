/// <summary>
/// Holds public static string fields that other code can read as shared names: Score,
/// LevelsUnlocked, five train names, NoAds, gplusclicked and a coin name. None of them is readonly
/// or const, so any script can reassign them.
/// </summary>
public class gameEnum : UnityEngine.MonoBehaviour {
	void Start () {
	}

	public static string Score = "Score";
	public static string LevelsUnlocked = "LevelsUnlocked";
	public static string Train1unlocked = "Train1";
	public static string Train2unlocked = "Train2";
	public static string Train3unlocked = "Train3";
	public static string Train4unlocked = "Train4";
	public static string Train5unlocked = "Train5";
	public static string NoAds = "NoAds";
	public static string gplusclicked = "false";

	public static string Money = "coinscollected";
}
