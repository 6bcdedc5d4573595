// Stand-in for the Unity engine (UnityEngine): the built-in components and assets that the scripts
// use. Unity is the host and is not rebuilt; nothing here renders, plays sound or simulates physics:
// each keeps its state (texture, colour, text, playing, volume, mass, velocity, ...) for the scripts
// and the host to read.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		/// <summary>
		/// The width and height are ignored in this stub, while in Unity they give the size of the
		/// new texture.
		/// </summary>
		public Texture2D (int width, int height) { }
	}

	public class Font : Object
	{
		public Font (string name) { this.name = name; }
	}

	public sealed class Material : Object
	{
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2> ();
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureScale = new Vector2 (1, 1);
		public void SetTextureOffset (string name, Vector2 offset) { offsets[name] = offset; }
		public Vector2 GetTextureOffset (string name) { return offsets.TryGetValue (name, out Vector2 v) ? v : Vector2.zero; }
		/// <summary>Nothing renders, so no shader reads it.</summary>
		public void SetVector (string name, Vector4 vector) { }
	}

	public sealed class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The transform's position is in viewport units (0 to 1), the inset in pixels.</summary>
		public Rect GetScreenRect ()
		{
			Vector3 p = transform.position;
			return new Rect (p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest (Vector3 screenPosition) { return GetScreenRect ().Contains (screenPosition); }
	}

	public sealed class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
		public Color color = Color.white;
	}

	public sealed class TextMesh : Component { }

	public class Renderer : Component
	{
		Material[] mats;
		public bool enabled = true;
		public Material[] materials { get { return mats ?? (mats = new[] { new Material () }); } }
		public Material material { get { return materials[0]; } }
	}

	public sealed class SkinnedMeshRenderer : Renderer { }

	public sealed class AudioClip : Object
	{
		public float length { get; private set; }
		public bool isReadyToPlay { get { return true; } }

		public static AudioClip Create (string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public sealed class AudioSource : Behaviour
	{
		AudioClip sounding;
		bool oneShot;
		float until;
		public AudioClip clip;
		public float volume = 1f, spatialBlend;
		public bool loop, playOnAwake = true;

		/// <summary>A clip sounds for its length in real time, or until Stop when it loops.</summary>
		public bool isPlaying { get { return sounding && (loop && !oneShot || Time.realtimeSinceStartup < until); } }

		public void Play () { Sound (clip, false); }
		/// <summary>
		/// This stub ignores volumeScale, and the one-shot replaces any clip that is already
		/// sounding. Unity plays a one-shot over the current clip and scales its volume.
		/// </summary>
		public void PlayOneShot (AudioClip clip, float volumeScale = 1f) { Sound (clip, true); }
		public void Stop () { sounding = null; }

		void Sound (AudioClip c, bool once)
		{
			sounding = c;
			oneShot = once;
			if (c) {
				until = Time.realtimeSinceStartup + c.length;
			}
		}

		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject ("One shot audio");
			go.transform.position = position;
			go.AddComponent<AudioSource> ().PlayOneShot (clip);
			Destroy (go, clip ? clip.length : 0);
		}
	}

	public enum RigidbodyInterpolation { Interpolate }

	public sealed class Rigidbody : Component
	{
		public float mass = 1f, maxAngularVelocity = 7f;
		public bool isKinematic;
		public RigidbodyInterpolation interpolation;
		public Vector3 velocity, angularVelocity;

		/// <summary>Each force changes the velocity as one physics step would; no body moves by it.</summary>
		public void AddForce (Vector3 force) { velocity += force * Time.fixedDeltaTime / mass; }
		/// <summary>
		/// The position is ignored in this stub, so the force adds no torque. In Unity, a force
		/// applied away from the centre of mass also makes the body spin.
		/// </summary>
		public void AddForceAtPosition (Vector3 force, Vector3 position) { AddForce (force); }

		/// <summary>
		/// The radius and the upwards modifier are ignored in this stub, so the full force applies
		/// at any distance. In Unity the force weakens with distance and does not reach a body
		/// beyond the radius.
		/// </summary>
		public void AddExplosionForce (float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			Vector3 away = (transform.position - explosionPosition).normalized;
			AddForce ((away == Vector3.zero ? Vector3.up : away) * explosionForce);
		}

		public void AddRelativeTorque (float x, float y, float z)
		{
			angularVelocity += transform.TransformDirection (new Vector3 (x, y, z)) * Time.fixedDeltaTime / mass;
			if (angularVelocity.magnitude > maxAngularVelocity) {
				angularVelocity = angularVelocity.normalized * maxAngularVelocity;
			}
		}
	}

	public class Collider : Component
	{
		public Rigidbody attachedRigidbody
		{
			get {
				for (Transform t = transform; t; t = t.parent) {
					if (t.GetComponent<Rigidbody> ()) {
						return t.GetComponent<Rigidbody> ();
					}
				}
				return null;
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Collider thisCollider { get; internal set; }
		public Collider otherCollider { get; internal set; }
	}

	public sealed class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public Vector3 relativeVelocity { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public sealed class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Host.objects.Where (o => o.tag == "MainCamera" && o.activeInHierarchy).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c && c.enabled); }
		}

		/// <summary>Nothing renders here, so the camera rendering now is the main one.</summary>
		public static Camera current { get { return main; } }
	}

	public enum WrapMode { Loop }

	public sealed class AnimationState
	{
		public float speed = 1f;
	}

	public sealed class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		public WrapMode wrapMode;
		public string playing;
		public AnimationState this[string name] { get { return states.TryGetValue (name, out AnimationState s) ? s : states[name] = new AnimationState (); } }
		public bool Play () { return Play ("default"); }
		/// <summary>
		/// This stub always returns true, even for a name with no clip. Unity's Play returns false
		/// when no animation of that name exists.
		/// </summary>
		public bool Play (string animation) { playing = animation; return true; }
	}

	public sealed class Animator : Behaviour { }

	public sealed class ParticleEmitter : Component
	{
		public float minEmission, maxEmission, emitterVelocityScale;
		public bool emit;
	}
}
