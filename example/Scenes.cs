using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The host's part for a level: builds the objects of the "LevelN" and "Levelcomplete" scenes with
/// their names and Inspector fields, and while it steps frames, sends the trigger messages that
/// physics would as the train's front and back pass the station's zones along the track (z).
/// </summary>
public static class Scenes
{
	static List<GameObject> zones = new List<GameObject> ();
	static HashSet<(GameObject, GameObject)> inside = new HashSet<(GameObject, GameObject)> ();

	public static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject (name);
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, z);
		return go;
	}

	/// <summary>A GUI button at (x, y) in viewport units, size pixels square.</summary>
	public static GUITexture Button (string name, float x, float y, Transform parent = null, float size = 100)
	{
		GUITexture button = Make (name, parent, x, y).AddComponent<GUITexture> ();
		button.pixelInset = new Rect (0, 0, size, size);
		return button;
	}

	public static GUIText Text (string name, float x = 0, float y = 0)
	{
		return Make (name, null, x, y).AddComponent<GUIText> ();
	}

	public static AudioClip Clip (string name, float seconds)
	{
		return AudioClip.Create (name, (int)(seconds * 44100), 1, 44100, false);
	}

	/// <summary>A zone of the track: length along z, centred on z.</summary>
	public static GameObject Zone (string name, float z, float length)
	{
		GameObject zone = Make (name, null, 0, 0, z);
		zone.transform.localScale = new Vector3 (1, 1, length);
		zones.Add (zone);
		return zone;
	}

	/// <summary>
	/// A level: the HUD and controls with Leveltarget, the train (Move, crashcheck, frontcheck on its
	/// front, Backcheck on its back), the camera with camfollow, the Pausepage and (hidden) Levelfail
	/// panels, and one station: its back and front check zones, then the border past it.
	/// </summary>
	public static void Level ()
	{
		zones.Clear ();
		inside.Clear ();
		GameObject cam = Make ("Main Camera", null, 0, 6, -20);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera> ();
		cam.AddComponent<camfollow> ();

		Leveltarget target = Make ("Leveltarget").AddComponent<Leveltarget> ();
		target.bellSound1 = Clip ("bell1", 2);
		target.hornSound1 = Clip ("horn1", 2);
		target.hornSound2 = Clip ("horn2", 2);
		target.hornSound = Clip ("horn", 1);
		target.bellSound = Clip ("bell", 1);
		target.count = 1;
		target.Timeseconds = 60;
		target.Levelscore = 1000;
		target.lightsBtn = Button ("lightsBtn", 0.9f, 0.7f);
		target.hornBtn = Button ("hornSoundBtn", 0.9f, 0.5f);
		target.bellBtn = Button ("bellSoundBtn", 0.9f, 0.3f);
		target.speedoMeterObj = Make ("Speedometer");
		target.speedoMeter = Make ("Needle", target.speedoMeterObj.transform);
		foreach (string name in new[] { "PauseBg", "PauseBox", "PauseTitle", "PauseHome", "PauseMoregames", "PauseRestart", "Sound", "Close" }) {
			Button (name, 0.5f, -1.5f);
		}
		Transform controls = Make ("Controls").transform;
		Button ("Left", 0.05f, 0.05f, controls);
		Button ("Right", 0.2f, 0.05f, controls);
		Button ("Accel", 0.8f, 0.05f, controls);
		Transform setup = Make ("Controllersetup").transform;
		Button ("Basetexture", 0.4f, 0.05f, setup);
		Button ("Controller", 0.5f, 0.05f, setup);

		GameObject pause = Make ("Pausepage");
		Pausepage page = pause.AddComponent<Pausepage> ();
		page.ScreenWidth = 1280;
		page.ScreenHeight = 720;
		page.resume = Button ("Resume", 0.45f, 0.6f, pause.transform);
		page.home = Button ("Pausemenu", 0.45f, 0.4f, pause.transform);
		page.retry = Button ("Retry", 0.45f, 0.2f, pause.transform);
		target.pausesetup = pause.transform;

		GameObject fail = Make ("Levelfail");
		fail.AddComponent<Levelfail> ();
		foreach (string name in new[] { "Bg", "Title", "Box", "Home", "Restart", "Moregames" }) {
			Button (name, 0.45f, -1.5f, fail.transform);
		}
		fail.SetActive (false);

		GameObject train = Make ("Train");
		train.tag = "Playerbody";
		train.AddComponent<Move> ();
		train.AddComponent<crashcheck> ();
		train.AddComponent<AudioSource> ().loop = true;
		train.GetComponent<AudioSource> ().clip = Clip ("running", 3);
		train.GetComponent<AudioSource> ().Play ();
		train.AddComponent<Trainsound> ();
		Make ("Front", train.transform, 0, 0, 10).AddComponent<frontcheck> ().allChars = new GameObject[0];
		Make ("Back", train.transform, 0, 0, -10).AddComponent<Backcheck> ();
		GameObject audio = Make ("Audiomanager");
		audio.AddComponent<AudioSource> ();
		audio.AddComponent<Audiomanager> ().crash = Clip ("crash", 2);

		Zone ("Backcheck1", 30, 20);
		Zone ("Frontcheck1", 60, 30);
		Zone ("Frontborder1", 85, 10);
	}

	/// <summary>The result screen of a completed level.</summary>
	public static void Levelcomplete ()
	{
		GameObject screen = Make ("Levelcomplete");
		screen.AddComponent<AudioSource> ();
		Levelcomplete complete = screen.AddComponent<Levelcomplete> ();
		complete.Levelgroup = Make ("Levelgroup").transform;
		foreach (string name in new[] { "Bg", "Next", "Moregames", "Restart", "Scorepopup", "Gametext", "Facebook" }) {
			Button (name, name == "Next" ? 0.6f : name == "Restart" ? 0.3f : 0.1f, -1.5f, complete.Levelgroup);
		}
		complete.runrun3d2Gui = Button ("Runrun", 0.8f, -1.5f, complete.Levelgroup);
		Text ("Levelscore", -1, 0.6f);
		Text ("Totalscore", -1, 0.5f);
		Text ("Cash", -1, 0.4f);
	}

	/// <summary>Steps frames for this many seconds, sending OnTriggerEnter and OnTriggerExit as the
	/// train's front and back pass the zones.</summary>
	public static void Run (float seconds)
	{
		for (float t = 0; t < seconds; t += Host.FrameTime) {
			Host.Step ();
			foreach (string sensor in new[] { "Front", "Back" }) {
				GameObject part = GameObject.Find (sensor);
				foreach (GameObject zone in zones) {
					bool now = part && zone && zone.activeInHierarchy && Math.Abs (part.transform.position.z - zone.transform.position.z) <= zone.transform.localScale.z / 2;
					if (now && inside.Add ((part, zone))) {
						Host.Enter (part, zone);
					} else if (!now && inside.Remove ((part, zone))) {
						Host.Exit (part, zone);
					}
				}
			}
		}
	}

	/// <summary>Holds the mouse on "Accel" for this many seconds.</summary>
	public static void Accelerate (float seconds)
	{
		Rect accel = GameObject.Find ("Accel").GetComponent<GUITexture> ().GetScreenRect ();
		Host.Press (new Vector2 (accel.x + accel.width / 2, accel.y + accel.height / 2));
		Run (seconds);
		Host.Release ();
	}
}
