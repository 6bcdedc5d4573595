/*
 * Pulses the attached GUITexture's alpha by bouncing FadeTime between 1 and 5 each frame.
 */
using UnityEngine;

public class Boost2 : MonoBehaviour
{
    public float FadeTime = 2.0f;

    private float FadeMax;

    private bool fadein;
    private bool fadeout;

    public float Timerepeat;

    void Start()
    {
        FadeMax = FadeTime;
        fadein = true;
    }

    // Update is called once per frame
    void Update()
    {
        fadeIn();
    }
    void fadeIn()
    {
        Color tmpColor = GetComponent<GUITexture>().color;
        // With the default FadeTime of 2 the ratio runs 0.5 to 2.5; InverseLerp clamps it, so
        // Timerepeat 2.5 gives alpha 0.2 to 1.
        float percent = Mathf.InverseLerp(0, Timerepeat, FadeTime / FadeMax);
        tmpColor.a = percent;
        GetComponent<GUITexture>().color = tmpColor;


        if (fadein)
        {
            FadeTime -= (Time.deltaTime * 10.0f);
            // Checked after stepping, so FadeTime can pass 1 slightly before reversing.
            if (FadeTime <= 1.0f)
            {
                fadein = false;

            }
        }
        else
        {
            FadeTime += (Time.deltaTime * 10.0f);
            if (FadeTime >= 5.0f)
            {
                fadein = true;

            }
        }
    }
}
