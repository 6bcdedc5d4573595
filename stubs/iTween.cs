// Stand-in for the iTween tweening plug-in: the calls the scripts make, written from those calls.
// Each tween is a component on its target that runs over scaled time (Time.time) after its delay,
// eases the position, scale or alpha there, and sends its "oncomplete" message to the target when it
// ends. Keys may be in any case.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInExpo, easeOutExpo, easeInOutSine }

	enum Kind { Move, Scale, ScaleFrom, Fade, Punch }

	Kind kind;
	Hashtable args;
	float created, delay, time;
	EaseType ease;
	bool running;
	Vector3 from, to;
	Component[] faded;
	float[] alphas;

	/// <summary>Pairs of key and value; the keys are kept in lower case.</summary>
	public static Hashtable Hash (params object[] args)
	{
		Hashtable h = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			h[args[i].ToString ().ToLowerInvariant ()] = args[i + 1];
		}
		return h;
	}

	public static void MoveTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Move); }
	public static void ScaleTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Scale); }
	public static void ScaleFrom (GameObject target, Hashtable args) { Launch (target, args, Kind.ScaleFrom); }
	public static void FadeTo (GameObject target, Hashtable args) { Launch (target, args, Kind.Fade); }
	public static void PunchScale (GameObject target, Hashtable args) { Launch (target, args, Kind.Punch); }

	static void Launch (GameObject target, Hashtable args, Kind kind)
	{
		iTween tween = target.AddComponent<iTween> ();
		tween.kind = kind;
		tween.args = args;
		tween.created = Time.time;
		tween.delay = Number (args, "delay", 0);
		tween.time = Number (args, "time", 1);
		object e = args["easetype"];
		EaseType ease;
		tween.ease = e is EaseType ? (EaseType)e : Enum.TryParse (e + "", true, out ease) ? ease : EaseType.easeOutExpo;
	}

	static float Number (Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey (key) ? Convert.ToSingle (args[key]) : otherwise;
	}

	Vector3 Target (Vector3 start)
	{
		if (args["position"] is Vector3) {
			return (Vector3)args["position"];
		}
		return new Vector3 (Number (args, "x", start.x), Number (args, "y", start.y), Number (args, "z", start.z));
	}

	/// <summary>With no delay a tween starts before the frame's Updates, as in iTween.</summary>
	void Start ()
	{
		if (delay <= 0 && args != null) {
			Begin ();
		}
	}

	void Begin ()
	{
		running = true;
		// A newer tween of the same kind takes over the object, as in iTween.
		foreach (iTween other in gameObject.GetComponentsInChildren<iTween> ()) {
			if (other != this && other.gameObject == gameObject && other.running && other.kind == kind) {
				other.running = false;
				other.args = null;
				Destroy (other);
			}
		}
		if (kind == Kind.Move) {
			from = transform.position;
			to = Target (from);
		} else if (kind == Kind.Fade) {
			faded = gameObject.GetComponentsInChildren<Component> ();
			alphas = Array.ConvertAll (faded, c => Alpha (c, float.NaN));
		} else {
			from = transform.localScale;
			to = kind == Kind.Punch ? new Vector3 (Number (args, "x", 0), Number (args, "y", 0), Number (args, "z", 0)) : Target (from);
			if (kind == Kind.ScaleFrom) {
				Vector3 start = to;
				to = from;
				from = start;
			}
		}
	}

	void Update ()
	{
		float elapsed = Time.time - created - delay;
		if (elapsed < 0 || args == null) {
			return;
		}
		if (!running) {
			Begin ();
		}
		float t = time > 0 ? Mathf.Clamp01 (elapsed / time) : 1;
		float e = Ease (t);
		if (kind == Kind.Move) {
			transform.position = from + (to - from) * e;
		} else if (kind == Kind.Fade) {
			float alpha = Number (args, "alpha", 0);
			for (int i = 0; i < faded.Length; i++) {
				Alpha (faded[i], alphas[i] + (alpha - alphas[i]) * e);
			}
		} else if (kind == Kind.Punch) {
			transform.localScale = from + to * (Mathf.Sin (t * Mathf.PI * 2) * (1 - t));
		} else {
			transform.localScale = from + (to - from) * e;
		}
		if (t >= 1) {
			string message = args["oncomplete"] as string;
			args = null;
			running = false;
			Destroy (this);
			if (message != null) {
				gameObject.SendMessage (message);
			}
		}
	}

	float Ease (float t)
	{
		switch (ease) {
		case EaseType.linear:
			return t;
		case EaseType.easeInExpo:
			return t <= 0 ? 0 : t >= 1 ? 1 : Mathf.Pow (2, 10 * (t - 1));
		case EaseType.easeInOutSine:
			return -0.5f * (Mathf.Cos (Mathf.PI * t) - 1);
		default:
			return t >= 1 ? 1 : 1 - Mathf.Pow (2, -10 * t);
		}
	}

	/// <summary>Sets the alpha of a GUITexture, GUIText or renderer's materials, and gives the alpha
	/// it had; with NaN, only reads it.</summary>
	static float Alpha (Component c, float alpha)
	{
		GUITexture tex = c as GUITexture;
		GUIText text = c as GUIText;
		Renderer rend = c as Renderer;
		float was = tex ? tex.color.a : text ? text.color.a : rend ? rend.material.color.a : 0;
		if (tex) {
			tex.color = With (tex.color, alpha);
		} else if (text) {
			text.color = With (text.color, alpha);
		} else if (rend) {
			foreach (Material m in rend.materials) {
				m.color = With (m.color, alpha);
			}
		}
		return was;
	}

	static Color With (Color c, float alpha)
	{
		return float.IsNaN (alpha) ? c : new Color (c.r, c.g, c.b, alpha);
	}
}
