/*
 * Switches the headlight object on or off by activating or deactivating the assigned object.
 */
using UnityEngine;

public class HeadLights : MonoBehaviour
{
    public GameObject headLights;
    // Use this for initialization
    void Start()
    {

    }

    public void SwitchOnLight()
    {
        headLights.SetActive(true);
    }
    public void SwitchOffLight()
    {
        headLights.SetActive(false);
    }

}
