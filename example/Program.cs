using System;
using UnityEngine;

/// <summary>
/// The start: does the host's part for one level. It builds "Level4", waits for the controls,
/// holds "Accel", lets go so that the train stands in the station, and when "Levelcomplete" loads,
/// builds that screen and prints what it computed.
/// </summary>
public static class Program
{
	public static int Main ()
	{
		Host.Reset ();
		Host.Scenes["Levelcomplete"] = Scenes.Levelcomplete;
		PlayerPrefs.SetInt (gameEnum.Money, 500);
		Host.Open ("Level4", Scenes.Level);
		Console.WriteLine ("Level4: coinscollected " + PlayerPrefs.GetInt (gameEnum.Money) + "; the controls show after 8 s");
		Scenes.Run (8.2f);
		Console.WriteLine ("HUD: " + string.Join (" |", Host.Labels));
		Scenes.Accelerate (2.2f);
		Console.WriteLine ("Let go of Accel at " + Move.Speed + " km/h, front at z " + GameObject.Find ("Front").transform.position.z.ToString ("F1"));
		for (int i = 0; i < 300 && Application.loadedLevelName != "Levelcomplete"; i++) {
			Scenes.Run (0.1f);
		}
		if (Application.loadedLevelName != "Levelcomplete") {
			Console.WriteLine ("The level did not complete: " + string.Join (Environment.NewLine, Host.Errors));
			return 1;
		}
		Scenes.Run (1);
		Console.WriteLine ("Stopped with the front in Frontcheck1 and the back in Backcheck1: stops counted " + Move.finishcount + ", time left " + Leveltarget.mee.Finishedtime.ToString ("F1") + " s of " + Leveltarget.mee.Timeseconds);
		Console.WriteLine ("Levelcomplete: score " + GameObject.Find ("Levelscore").GetComponent<GUIText> ().text
			+ ", cash " + GameObject.Find ("Totalscore").GetComponent<GUIText> ().text
			+ ", coinscollected " + GameObject.Find ("Cash").GetComponent<GUIText> ().text);
		return Host.Errors.Count == 0 ? 0 : 1;
	}
}
