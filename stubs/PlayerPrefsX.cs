// Stand-in for the PlayerPrefsX helper, written from its one call: it keeps a string array in
// PlayerPrefs, one element a line.
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool SetStringArray (string key, string[] stringArray)
	{
		PlayerPrefs.SetString (key, string.Join ("\n", stringArray));
		return true;
	}
}
