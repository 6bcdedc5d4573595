using UnityEngine;

public class DriverCamView : MonoBehaviour
{
    public GUITexture camTexture;

    public void ApplyTexture()
    {
    }
    public void RemoveTexture()
    {
    }
}
