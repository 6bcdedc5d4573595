using UnityEngine;

public class Audiomanager : MonoBehaviour {

	public static Audiomanager mee;
	public AudioClip crash;

	void Awake () {
		mee = this;
	}

	public void Crashsound () {
		GetComponent<AudioSource> ().PlayOneShot (crash);
	}

	/// <summary>
	/// Stops the train's running sound, on the train's Trainsound object.
	/// </summary>
	public void Stopsound () {
		Trainsound.mee.GetComponent<AudioSource> ().Stop ();
	}
}
