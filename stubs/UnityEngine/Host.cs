// Stand-in for the Unity engine's player loop: the host's side, which is not Unity API. The example
// and the tests use it to build a scene's objects, step frames, give input and deliver the trigger
// and collision messages that physics would, and to read back the errors logged, the HUD and what
// was asked of the device. Unity is the host and is not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal sealed class Invocation
		{
			public string method;
			public float due, rate;
		}

		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<KeyValuePair<float, Object>> destroys = new List<KeyValuePair<float, Object>> ();
		internal static List<AsyncOperation> asyncLoads = new List<AsyncOperation> ();
		internal static bool building;
		internal static string pendingLevel;
		static List<GameObject> pressed = new List<GameObject> ();
		internal static object NoReceiver = new object ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		/// <summary>Real seconds a stepped frame lasts.</summary>
		public static float FrameTime = 1f / 30f;
		/// <summary>What builds each level by name when the scripts load it.</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action> ();
		public static List<string> Loaded = new List<string> (), Errors = new List<string> ();
		public static List<string> Labels = new List<string> (), Urls = new List<string> ();
		public static bool Quitted;

		/// <summary>Clears everything: objects, saved preferences, time, input, and every static field of
		/// the scripts and the stand-ins, which take their initial values again, as on a new start.</summary>
		public static unsafe void Reset ()
		{
			foreach (Type t in typeof (Host).Assembly.GetTypes ()) {
				if (t.Name.Contains ("<") || t.IsGenericTypeDefinition || t.IsInterface) {
					continue;
				}
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor (t.TypeHandle);
				foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!f.IsLiteral && !f.IsInitOnly) {
						f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
					}
				}
				// Runs the static initializers again.
				if (t.TypeInitializer != null) {
					((delegate*<void>)t.TypeInitializer.MethodHandle.GetFunctionPointer ()) ();
				}
			}
		}

		/// <summary>Loads a level: destroys the objects not kept by DontDestroyOnLoad, builds the new
		/// ones (their Awake waits until all are built, so the host can set their fields), then wakes them.</summary>
		public static void Open (string level, Action build = null)
		{
			foreach (GameObject go in objects.ToArray ()) {
				if (!go.transform.parent && !go.persistent) {
					DestroyNow (go);
				}
			}
			Application.loadedLevelName = level;
			Loaded.Add (level);
			building = true;
			try {
				if (build != null) {
					build ();
				}
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray ()) {
				if (go.activeInHierarchy) {
					foreach (Component c in go.components.ToArray ()) {
						Wake (c);
					}
				}
			}
		}

		public static void Step (int frames = 1)
		{
			for (int i = 0; i < frames; i++) {
				Frame ();
			}
		}

		/// <summary>Steps frames for this many real seconds.</summary>
		public static void Run (float seconds) { Step ((int)Math.Ceiling (seconds / FrameTime - 1e-3)); }

		public static void Press (Vector2 screenPosition)
		{
			Input.mousePosition = screenPosition;
			Input.down = Input.held = true;
		}

		public static void Release ()
		{
			Input.held = false;
			Input.up = true;
		}

		public static void Click (Vector2 screenPosition)
		{
			Press (screenPosition);
			Step ();
			Release ();
			Step ();
		}

		public static void Click (GUITexture button)
		{
			Rect r = button.GetScreenRect ();
			Click (new Vector2 (r.x + r.width / 2, r.y + r.height / 2));
		}

		/// <summary>Moves the mouse, as a drag does while it is held.</summary>
		public static void Move (Vector2 screenPosition) { Input.mousePosition = screenPosition; }

		public static void Key (KeyCode key) { Input.keys.Add (key); }

		/// <summary>One touch for the next frame; as on a phone, the mouse follows it.</summary>
		public static void Touch (TouchPhase phase, Vector2 position)
		{
			Input.touches = new[] { new Touch { position = position, phase = phase } };
			Input.mousePosition = position;
			Input.down |= phase == TouchPhase.Began;
			Input.held = phase < TouchPhase.Ended;
			Input.up |= phase >= TouchPhase.Ended;
		}

		public static void SetScreen (int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.currentResolution = new Resolution { width = width, height = height, refreshRate = 60 };
		}

		/// <summary>Both objects get OnTriggerEnter with the other's collider, as physics sends it.</summary>
		public static void Enter (GameObject a, GameObject b) { Physics2 (a, b, "OnTriggerEnter"); }
		public static void Stay (GameObject a, GameObject b) { Physics2 (a, b, "OnTriggerStay"); }
		public static void Exit (GameObject a, GameObject b) { Physics2 (a, b, "OnTriggerExit"); }

		/// <summary>Both objects get OnCollisionEnter, with the contacts at these points (or at b).</summary>
		public static void Collide (GameObject a, GameObject b, Vector3 relativeVelocity, params Vector3[] points)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy) {
				return;
			}
			if (points.Length == 0) {
				points = new[] { b.transform.position };
			}
			Send (a, "OnCollisionEnter", Collision (a, b, relativeVelocity, points));
			Send (b, "OnCollisionEnter", Collision (b, a, relativeVelocity, points));
		}

		static Collision Collision (GameObject self, GameObject other, Vector3 relativeVelocity, Vector3[] points)
		{
			return new Collision {
				collider = ColliderOf (other),
				relativeVelocity = relativeVelocity,
				contacts = points.Select (p => new ContactPoint { point = p, thisCollider = ColliderOf (self), otherCollider = ColliderOf (other) }).ToArray ()
			};
		}

		/// <summary>Physics reports no contact with an inactive object.</summary>
		static void Physics2 (GameObject a, GameObject b, string message)
		{
			if (!a.activeInHierarchy || !b.activeInHierarchy) {
				return;
			}
			Collider ca = ColliderOf (a), cb = ColliderOf (b);
			Send (a, message, cb);
			Send (b, message, ca);
		}

		static Collider ColliderOf (GameObject go) { return go.GetComponent<Collider> () ?? go.AddComponent<Collider> (); }

		/// <summary>Physics messages reach disabled scripts too.</summary>
		static void Send (GameObject go, string message, object arg)
		{
			foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour> ().ToArray ()) {
				Call (b, message, arg);
			}
		}

		static void Frame ()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += FrameTime;
			Time.frameCount++;
			foreach (AsyncOperation op in asyncLoads.ToArray ()) {
				op.progress = Math.Min (1f, op.progress + 0.1f);
				if (op.progress >= 1f) {
					asyncLoads.Remove (op);
					pendingLevel = op.level;
				}
			}
			Each (b => {
				b.started = true;
				Call (b, "Start");
			}, false);
			// OnMouseDown goes to the GUITextures under the pointer, OnMouseUp to the same ones.
			if (Input.down) {
				pressed = objects.Where (o => o.activeInHierarchy && o.components.OfType<GUITexture> ().Any (g => g.enabled && g.HitTest (Input.mousePosition))).ToList ();
				pressed.ForEach (o => Send (o, "OnMouseDown", null));
			}
			if (Input.up) {
				pressed.ForEach (o => Send (o, "OnMouseUp", null));
			}
			if (Time.deltaTime > 0) {
				Each (b => Call (b, "FixedUpdate"));
			}
			Each (b => Call (b, "Update"));
			Each (RunInvokes);
			Each (RunCoroutines);
			Each (b => Call (b, "LateUpdate"));
			Labels.Clear ();
			Each (b => Call (b, "OnGUI"));
			foreach (KeyValuePair<float, Object> d in destroys.ToArray ()) {
				if (d.Key <= Time.time) {
					destroys.Remove (d);
					DestroyNow (d.Value);
				}
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Open (level, Scenes.ContainsKey (level) ? Scenes[level] : null);
			}
			Input.down = Input.up = false;
			Input.keys.Clear ();
			Input.touches = new Touch[0];
		}

		/// <summary>Runs on each awake, enabled, active script; with started false, on those not yet started.</summary>
		static void Each (Action<MonoBehaviour> action, bool started = true)
		{
			foreach (MonoBehaviour b in objects.ToArray ().SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToArray ()) {
				if (b && b.awoken && b.enabled && b.gameObject.activeInHierarchy && b.started == started) {
					action (b);
				}
			}
		}

		static void RunInvokes (MonoBehaviour b)
		{
			foreach (Invocation i in b.invokes.ToArray ()) {
				if (Time.time >= i.due && b.invokes.Contains (i)) {
					if (i.rate > 0) {
						i.due += i.rate;
					} else {
						b.invokes.Remove (i);
					}
					if (Call (b, i.method) == NoReceiver) {
						Debug.LogError ("Trying to Invoke method: " + b.GetType ().Name + "." + i.method + " couldn't be called.");
					}
				}
			}
		}

		static void RunCoroutines (MonoBehaviour b)
		{
			foreach (Coroutine c in b.coroutines.ToArray ()) {
				if (!c.done && c.yieldFrame < Time.frameCount && Time.time >= c.resumeAt) {
					Advance (c);
				}
			}
			b.coroutines.RemoveAll (c => c.done);
		}

		/// <summary>Runs a coroutine to its next yield: null resumes next frame, WaitForSeconds after
		/// that many scaled seconds.</summary>
		internal static void Advance (Coroutine c)
		{
			try {
				if (c.routine == null || !c.routine.MoveNext ()) {
					c.done = true;
					return;
				}
			} catch (Exception e) {
				c.done = true;
				Debug.LogException (e);
				return;
			}
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.yieldFrame = Time.frameCount;
			c.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
		}

		/// <summary>Calls a message by name, private too, with or without its one argument. An exception
		/// it throws is logged and the frame goes on.</summary>
		internal static object Call (MonoBehaviour b, string name, object arg = null)
		{
			string key = b.GetType ().FullName + "." + name;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = b.GetType (); m == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where (x => x.Name == name && x.GetParameters ().Length <= 1)
						.OrderBy (x => x.GetParameters ().Length).FirstOrDefault ();
				}
				methods[key] = m;
			}
			if (m == null) {
				return NoReceiver;
			}
			try {
				return m.Invoke (b, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogException (e.InnerException);
				return null;
			}
		}

		internal static void Wake (Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null && !b.awoken && !b.destroyed) {
				b.awoken = true;
				Call (b, "Awake");
				if (b.enabled && b.gameObject.activeInHierarchy) {
					Call (b, "OnEnable");
				}
			}
		}

		internal static void Activated (GameObject root, bool nowActive)
		{
			foreach (MonoBehaviour b in Subtree (root).ToArray ()) {
				if (nowActive && !b.awoken) {
					if (!building) {
						Wake (b);
					}
				} else if (b.awoken && b.enabled) {
					Call (b, nowActive ? "OnEnable" : "OnDisable");
				}
				if (!nowActive) {
					b.coroutines.ForEach (c => c.done = true);
				}
			}
		}

		static IEnumerable<MonoBehaviour> Subtree (GameObject root)
		{
			return root.components.OfType<MonoBehaviour> ().Concat (root.transform.children.Where (t => t.gameObject.activeSelf).SelectMany (t => Subtree (t.gameObject)));
		}

		static void DestroyNow (Object o)
		{
			GameObject go = o as GameObject;
			if (!o || o is Transform) {
				return;
			}
			if (go != null) {
				foreach (Transform child in go.transform.children.ToArray ()) {
					DestroyNow (child.gameObject);
				}
				foreach (Component c in go.components.ToArray ()) {
					DestroyNow (c);
				}
				go.destroyed = go.transform.destroyed = true;
				objects.Remove (go);
				if (go.transform.parent) {
					go.transform.parent.children.Remove (go.transform);
				}
				return;
			}
			Component comp = (Component)o;
			MonoBehaviour b = comp as MonoBehaviour;
			if (b != null && b.awoken) {
				if (b.enabled && b.gameObject.activeInHierarchy) {
					Call (b, "OnDisable");
				}
				Call (b, "OnDestroy");
			}
			comp.destroyed = true;
			comp.go.components.Remove (comp);
		}

		/// <summary>Copies an object with its children and its components' fields; references inside the
		/// copied hierarchy point to the copies.</summary>
		internal static GameObject Clone (GameObject source)
		{
			Dictionary<object, object> map = new Dictionary<object, object> (ReferenceEqualityComparer.Instance);
			GameObject copy = Copy (source, null, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					for (Type t = pair.Key.GetType (); t != typeof (MonoBehaviour) && t != typeof (Behaviour) && t != typeof (Component); t = t.BaseType) {
						foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							object v = f.GetValue (pair.Key);
							f.SetValue (pair.Value, v != null && map.ContainsKey (v) ? map[v] : v);
						}
					}
					if (pair.Key is Behaviour) {
						((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
					}
				}
			}
			if (!building && copy.activeInHierarchy) {
				foreach (MonoBehaviour b in Subtree (copy).ToArray ()) {
					Wake (b);
				}
			}
			return copy;
		}

		static GameObject Copy (GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject go = new GameObject (parent ? source.name : source.name + "(Clone)") { tag = source.tag, layer = source.layer };
			go.activeField = source.activeField;
			map[source] = go;
			map[source.transform] = go.transform;
			go.transform.parent = parent;
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where (c => !(c is Transform) && !c.destroyed)) {
				Component n = (Component)Activator.CreateInstance (c.GetType (), true);
				n.go = go;
				go.components.Add (n);
				map[c] = n;
			}
			foreach (Transform child in source.transform.children) {
				Copy (child.gameObject, go.transform, map);
			}
			return go;
		}
	}
}
