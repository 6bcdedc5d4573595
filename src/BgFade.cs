/*
 * Fades a full-screen GUITexture overlay with iTween. FadeIn takes its alpha to 0 to reveal the
 * scene, and FadeOut takes it to 1 to cover it. Start stretches the overlay to the screen and
 * publishes the instance as mee.
 */
using UnityEngine;

public class BgFade : MonoBehaviour
{
    public static BgFade mee;
	public GUITexture fadeBg;
	public float fadeInTime;
	public float fadeOutTime;
    void Start()
    {
        mee = this;
        fadeBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }
    public void FadeIn()
    {
        iTween.FadeTo(fadeBg.gameObject, iTween.Hash("alpha", 0, "time", fadeInTime, "delay", 0, "easetype", "linear"));
    }
    public void FadeOut() {
        iTween.FadeTo(fadeBg.gameObject, iTween.Hash("alpha", 1, "time", fadeOutTime, "delay", 0, "easetype", "linear"));
	}
}
