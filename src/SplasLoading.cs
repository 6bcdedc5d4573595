using UnityEngine;

public class SplasLoading : MonoBehaviour
{
	public GUITexture SplasScreen;

    // Use this for initialization
    void Start()
    {

        // Stretches the splash image over the whole screen, in pixels.
        SplasScreen.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

    }

    // Update is called once per frame
    void Update()
    {

        // Checked every frame, so the splash object is removed as soon as the Menu scene is
        // active.
        if (Application.loadedLevelName == "Menu")
        {
            Destroy(gameObject);
        }

    }
}
