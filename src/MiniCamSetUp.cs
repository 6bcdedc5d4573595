/*
 * Holds a reference to the mini camera's border texture, with no runtime behaviour.
 */
using UnityEngine;

public class MiniCamSetUp : MonoBehaviour
{
    public GUITexture camBorder;

    void Start()
    {
    }

    void Update()
    {
    }
}
