/*
 * Plays an occasional random bird clip whenever its AudioSource is silent.
 */
using UnityEngine;

public class JBird : MonoBehaviour {

	private static System.Random rnd = new System.Random();

	public AudioClip[] sounds;

	// Use this for initialization
	AudioSource audioSource;
	
	void Start () {
		audioSource = (AudioSource) GetComponent(typeof(AudioSource));
	}
	
	void FixedUpdate () {
		if (!audioSource.isPlaying) {
			var a = rnd.Next(1000);
			// Only rolls 998 and 999 pass, a 2-in-1000 chance per physics step.
			if (a > 997) {
				a = rnd.Next(sounds.Length);
				// Clips that are not loaded yet are skipped for this roll.
				if (sounds[a].isReadyToPlay) {
					audioSource.PlayOneShot(sounds[a]);
				}
					
			}
		}
	}
}
