// Stand-in for the Unity engine (UnityEngine): Object, GameObject, Component, Transform, Behaviour
// and MonoBehaviour. Unity is the host and is not rebuilt; these keep the scene's objects, their
// hierarchy and components, and hand the messages to the host loop (Host.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string objectName = "";
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool (Object o) { return (object)o != null && !o.destroyed; }

		public static bool operator == (Object a, Object b)
		{
			if ((object)a == (object)b) {
				return true;
			}
			if ((object)a == null || (object)b == null) {
				Object other = (object)a == null ? b : a;
				return !other;
			}
			return false;
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return this == o as Object; }
		public override int GetHashCode () { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (this); }
		public override string ToString () { return name; }

		public static T Instantiate<T> (T original) where T : Object
		{
			if (!original) {
				throw new ArgumentException ("The Object you want to instantiate is null.");
			}
			GameObject go = original as GameObject ?? ((Component)(Object)original).gameObject;
			GameObject copy = Host.Clone (go);
			return original is GameObject ? (T)(Object)copy : (T)(Object)copy.GetComponent (original.GetType ());
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			T copy = Instantiate (original);
			Transform t = copy is GameObject ? ((GameObject)(Object)copy).transform : ((Component)(Object)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object obj, float t = 0f)
		{
			if (obj) {
				Host.destroys.Add (new KeyValuePair<float, Object> (Time.time + t, obj));
			}
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent) {
				go = go.transform.parent.gameObject;
			}
			go.persistent = true;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		internal bool activeField = true, persistent, asset;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }

		public GameObject (string name) : this (name, false) { }

		internal GameObject (string name, bool asset)
		{
			this.name = name;
			this.asset = asset;
			transform = new Transform ();
			transform.go = this;
			components.Add (transform);
			if (!asset) {
				Host.objects.Add (this);
			}
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeField; } }
		public bool activeInHierarchy { get { return activeField && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		public bool active { get { return activeInHierarchy; } }

		public void SetActive (bool value)
		{
			bool was = activeInHierarchy;
			activeField = value;
			if (was != activeInHierarchy) {
				Host.Activated (this, !was);
			}
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof (T)); }

		public Component AddComponent (Type type)
		{
			foreach (RequireComponent need in type.GetCustomAttributes (typeof (RequireComponent), true)) {
				if (GetComponent (need.type) == null) {
					AddComponent (need.type);
				}
			}
			Component c = (Component)Activator.CreateInstance (type, true);
			c.go = this;
			components.Add (c);
			if (!asset && !Host.building && activeInHierarchy) {
				Host.Wake (c);
			}
			return c;
		}

		public T GetComponent<T> () { return components.Where (c => !c.destroyed).OfType<T> ().FirstOrDefault (); }
		public Component GetComponent (Type type) { return components.FirstOrDefault (c => !c.destroyed && type.IsInstanceOfType (c)); }

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> (components.Where (c => !c.destroyed).OfType<T> ());
			foreach (Transform child in transform.children) {
				if (child.gameObject.activeSelf) {
					found.AddRange (child.gameObject.GetComponentsInChildren<T> ());
				}
			}
			return found.ToArray ();
		}

		public static GameObject Find (string name)
		{
			// This stub matches the whole name only. Unity's GameObject.Find also accepts a path
			// with slashes, which here only matches an object whose name is that whole string.
			return Host.objects.FirstOrDefault (o => !o.destroyed && o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			return Host.objects.FirstOrDefault (o => !o.destroyed && o.tag == tag && o.activeInHierarchy);
		}

		public void SendMessage (string methodName)
		{
			bool received = false;
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToArray ()) {
				received |= Host.Call (b, methodName) != Host.NoReceiver;
			}
			if (!received) {
				Debug.LogError ("SendMessage " + methodName + " has no receiver!");
			}
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		/// <summary>
		/// Only the getter is overridden here, so a name set on a component is stored on the
		/// component and never read back. In Unity, setting a component's name renames its
		/// GameObject.
		/// </summary>
		public override string name { get { return go.name; } }
		public string tag { get { return go.tag; } }
		public T GetComponent<T> () { return go.GetComponent<T> (); }
		public Component GetComponent (Type type) { return go.GetComponent (type); }
		public T[] GetComponentsInChildren<T> () { return go.GetComponentsInChildren<T> (); }
	}

	public class Transform : Component, IEnumerable
	{
		internal List<Transform> children = new List<Transform> ();
		Transform parentField;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return parentField; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentField) {
					parentField.children.Remove (this);
				}
				parentField = value;
				if (value) {
					value.children.Add (this);
				}
				position = p;
				rotation = r;
			}
		}

		Vector3 lossyScale { get { return parent ? Vector3.Scale (parent.lossyScale, localScale) : localScale; } }

		public Vector3 position
		{
			get { return parent ? parent.TransformPoint (localPosition) : localPosition; }
			set { localPosition = parent ? parent.InverseTransformPoint (value) : value; }
		}

		public Quaternion rotation
		{
			get { return parent ? parent.rotation * localRotation : localRotation; }
			set { localRotation = parent ? Quaternion.Inverse (parent.rotation) * value : value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler (value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Transform GetChild (int index) { return children[index]; }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }

		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 local = Quaternion.Inverse (rotation) * (p - position);
			Vector3 s = lossyScale;
			return new Vector3 (s.x != 0 ? local.x / s.x : 0, s.y != 0 ? local.y / s.y : 0, s.z != 0 ? local.z / s.z : 0);
		}

		public Vector3 TransformDirection (Vector3 d) { return rotation * d; }
		public void Translate (Vector3 translation) { position += rotation * translation; }
		public void LookAt (Transform target) { LookAt (target.position); }

		public void LookAt (Vector3 worldPosition)
		{
			if (worldPosition - position != Vector3.zero) {
				rotation = Quaternion.LookRotation (worldPosition - position);
			}
		}

		/// <summary>
		/// This stub searches direct children by name only. Unity also accepts a slash-separated
		/// path here to reach deeper descendants.
		/// </summary>
		public Transform FindChild (string name) { return children.FirstOrDefault (c => c.name == name); }
		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public class Behaviour : Component
	{
		bool enabledField = true;

		public bool enabled
		{
			get { return enabledField; }
			set {
				if (enabledField != value) {
					enabledField = value;
					if (this is MonoBehaviour && ((MonoBehaviour)this).awoken && go.activeInHierarchy) {
						Host.Call ((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal List<Host.Invocation> invokes = new List<Host.Invocation> ();
		internal List<Coroutine> coroutines = new List<Coroutine> ();

		public static void print (object message) { Debug.Log (message); }

		public void Invoke (string methodName, float time) { InvokeRepeating (methodName, time, -1); }

		public void InvokeRepeating (string methodName, float time, float repeatRate)
		{
			invokes.Add (new Host.Invocation { method = methodName, due = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke (string methodName) { invokes.RemoveAll (i => i.method == methodName); }

		public Coroutine StartCoroutine (string methodName)
		{
			return StartCoroutine ((IEnumerator)Host.Call (this, methodName));
		}

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			coroutines.Add (c);
			Host.Advance (c);
			return c;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float resumeAt;
		internal int yieldFrame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage (AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) { } }

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type type;
		public RequireComponent (Type type) { this.type = type; }
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
