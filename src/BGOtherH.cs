/*
 * Plays one clip on an AudioSource added at runtime, but only when the "Sound" pref is "On";
 * otherwise the object switches itself off. When bgLoop is set, Update restarts the clip each time
 * it stops.
 */
using UnityEngine;

public class BGOtherH : MonoBehaviour {
    AudioSource bg;
    public AudioClip a;
    public float vol = 1.0f;
    public float panL = 0.4f;
    public bool bgLoop;
   
    void Awake()
    {

        // A source is created only when the "Sound" pref is "On"; otherwise the object is
        // deactivated and bg stays null.
        if (PlayerPrefs.GetString("Sound") == "On")
        {
            gameObject.SetActive(true);
            bg = gameObject.AddComponent<AudioSource>();
            bg.playOnAwake = true;
            bg.clip = a;
	        bg.spatialBlend=panL;
            bg.volume = vol;
            bg.loop = bgLoop;
            // The one-shot plays at three times the source volume, on top of the clip assigned
            // above.
            bg.PlayOneShot(a, 3f);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
    void Start()
    {
        if (PlayerPrefs.GetString("Sound") == "Off")
        {
            bg.Stop();
        }
    }
    void Update()
    {
        if (bgLoop)
        {
            // Restarting on any stop keeps the clip effectively looping, and it reapplies the pan
            // and volume each time.
            if (bg.isPlaying == false)
            {
                bg.Play();
	            bg.spatialBlend=panL;
                bg.volume = vol;
            }
        }

    }
}
