// Stand-in for the Unity engine (UnityEngine): time, input, screen, saved preferences, levels,
// resources, logging and the immediate-mode GUI. Unity is the host and is not rebuilt; the host loop
// (Host.cs) sets the time and input for each frame it steps and reads the rest back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		/// <summary>The frame's seconds times timeScale.</summary>
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled seconds since the start; Invoke, WaitForSeconds and tweens run on it.</summary>
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
	}

	public enum KeyCode { Escape = 27 }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static bool held, down, up;
		internal static List<KeyCode> keys = new List<KeyCode> ();
		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains (key); }
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;
		public static int height { get; internal set; } = 720;
		public static bool fullScreen { get; internal set; } = true;
		public static int sleepTimeout { get; set; }
		public static Resolution currentResolution { get; internal set; } = new Resolution { width = 1280, height = 720, refreshRate = 60 };

		public static void SetResolution (int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	/// <summary>Kept in memory. A Get of a key saved as another type gives the default, as in Unity.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static int GetInt (string key, int defaultValue = 0) { return prefs.TryGetValue (key, out object v) && v is int ? (int)v : defaultValue; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static string GetString (string key, string defaultValue = "") { return prefs.TryGetValue (key, out object v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteKey (string key) { prefs.Remove (key); }
	}

	public enum RuntimePlatform { Android = 11 }

	public sealed class AsyncOperation : YieldInstruction
	{
		internal string level;
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = "";
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>The level loads at the end of the frame: Host.Open builds it.</summary>
		public static void LoadLevel (string name) { Host.pendingLevel = name; }

		/// <summary>Its progress rises each frame; the level loads at the end of the frame it reaches 1.</summary>
		public static AsyncOperation LoadLevelAsync (string levelName)
		{
			AsyncOperation op = new AsyncOperation { level = levelName };
			Host.asyncLoads.Add (op);
			return op;
		}

		/// <summary>Every level is in the build, so its stream is complete.</summary>
		public static float GetStreamProgressForLevel (string levelName) { return 1f; }

		public static void OpenURL (string url)
		{
			Host.Urls.Add (url);
			Debug.Log ("OpenURL " + url);
		}

		public static void Quit () { Host.Quitted = true; }
	}

	/// <summary>Reads the files of src/Resources (copied beside the build) by path, without extension.</summary>
	public static class Resources
	{
		static Dictionary<string, Object> loaded = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			if (loaded.ContainsKey (path)) {
				return loaded[path];
			}
			string dir = Path.Combine (AppContext.BaseDirectory, "Resources", Path.GetDirectoryName (path));
			string file = Directory.Exists (dir) ? Directory.GetFiles (dir, Path.GetFileName (path) + ".*").FirstOrDefault () : null;
			if (file == null) {
				return null;
			}
			string name = Path.GetFileName (path);
			switch (Path.GetExtension (file)) {
			case ".png":
				return loaded[path] = new Texture2D (1, 1) { name = name };
			case ".ttf":
				return loaded[path] = new Font (name);
			default:
				// A prefab lists its components, one type name a line.
				GameObject go = new GameObject (name, true);
				foreach (string line in File.ReadAllLines (file).Where (l => l.Trim () != "")) {
					go.AddComponent (typeof (Object).Assembly.GetTypes ().First (t => t.Name == line.Trim ()));
				}
				return loaded[path] = go;
			}
		}
	}

	public static class Debug
	{
		/// <summary>Nothing reads the log; errors are kept in Host.Errors.</summary>
		public static void Log (object message) { }

		public static void LogError (object message)
		{
			Host.Errors.Add (message.ToString ());
		}

		/// <summary>As Unity logs an exception that a message threw; the frame goes on.</summary>
		public static void LogException (Exception exception)
		{
			LogError (exception);
			Console.Error.WriteLine (exception);
		}
	}

	public enum FontStyle { Normal }

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState ();
		public static GUIStyle none { get { return new GUIStyle (); } }
	}

	public static class GUI
	{
		/// <summary>True on the frame the mouse goes down inside the rect; GUI y runs down from the top.</summary>
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			return Input.GetMouseButtonDown (0) && position.Contains (new Vector2 (Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		/// <summary>Kept for the frame, so the host can read the HUD.</summary>
		public static void Label (Rect position, string text, GUIStyle style) { Host.Labels.Add (text); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawWireSphere (Vector3 center, float radius) { }
	}

	public static class Physics
	{
		public static void IgnoreLayerCollision (int layer1, int layer2, bool ignore) { }
	}

	public static class WWW
	{
		public static string EscapeURL (string s) { return System.Net.WebUtility.UrlEncode (s); }
	}
}
