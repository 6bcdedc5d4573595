/*
 * Shows or hides the camera-view overlay by toggling the texture's enabled flag.
 */
using UnityEngine;

public class DriverCamView : MonoBehaviour
{
    public GUITexture camTexture;

    public void ApplyTexture()
    {
        camTexture.enabled = true;
    }
    public void RemoveTexture()
    {
        camTexture.enabled = false;
    }
}
