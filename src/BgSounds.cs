/*
 * Keeps one looping background track alive across scene loads. The static MenuNew.bgPlaying flag
 * means that only the first instance builds a source. Update clears the flag and destroys the
 * object when the "DBg" pref is 1 or the "Loading" scene is active, which lets a later instance
 * start the track again.
 */
using UnityEngine;
using System.Collections;

public class BgSounds : MonoBehaviour {
    AudioSource bg;
	public AudioClip a;
    public float vol;
    bool checks;
    void Awake() {
        if (MenuNew.bgPlaying == false) {
            bg = gameObject.AddComponent<AudioSource>();
            bg.playOnAwake = true;
            bg.clip = a;
            bg.loop = true;
            bg.volume=vol;
			bg.spatialBlend = Random.Range (0.5f, 0.95f);

            MenuNew.bgPlaying = true;
            bg.loop = true;
			bg.Play ();
			// Setting this after Play leaves the source fully 2D, so the random blend above does
			// not last.
			bg.spatialBlend = 0;
            DontDestroyOnLoad(gameObject);
        }
    }
    void Start()
    {
        StartCoroutine(checkSound());

    }
    void Update()
    {
        if(	MenuNew.bgPlaying==true){
	        if (PlayerPrefs.GetInt("DBg") == 1 || Application.loadedLevelName == "Loading") {
	            MenuNew.bgPlaying = false;
	            Destroy(gameObject);
	        }
        }
        // Instances that skipped Awake's setup have no source, so only the owning instance
        // restarts playback.
        if (bg != null) {

	        if (bg.isPlaying == false) {
	            bg.Play ();
	            bg.loop = true;
	            bg.volume = vol;
	        }
        }
    }
    IEnumerator checkSound() {
        yield return new WaitForSeconds(0.6f);
        checks = true;
    }



}
