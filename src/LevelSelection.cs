/*
 * Runs the level picker. Start rescales every child GUITexture to the real screen, fades in, and
 * hides the lock overlay of each unlocked level. Each frame, MouseClicked checks presses against
 * the buttons: back fades out and loads "ModeSelection", next and prev slide between two pages of
 * levels, and an unlocked level button stores its one-based number and loads "TrainSelection".
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
    public GUITexture moregames;
    public GUITexture backBtn;
    public GUITexture nextBtn;
    public GUITexture prevBtn;
    public GameObject lockSet1;
    public GameObject lockSet2;

    private float DivideX;
    private float DivideY;
    private float DivideWidth;
    private float DivideHeight;

    public float ScreenWidth;
    public float ScreenHeight;

    public GUITexture[] allTextures;
    public GUITexture[] lvls;
    public GUITexture[] lvlsL;

    public static int clickedLevel;

    void Start()
    {
        // Invoke and iTween run on scaled time, so a timeScale left at 0 by an earlier scene would
        // stall the fade and the delayed calls.
        Time.timeScale = 1;
        GameObject.Find("BgFade").GetComponent<BgFade>().FadeIn();
        allTextures = transform.GetComponentsInChildren<GUITexture>();

        SetUIResolution();

        PlayerPrefs.GetInt("currentLevel");
        // A count of 0 means the pref was never written, so the first level is always treated as
        // unlocked.
        if (PlayerPrefs.GetInt("unlockLevels") == 0)
        {
            PlayerPrefs.SetInt("unlockLevels", 1);
        }
        print(PlayerPrefs.GetInt("unlockLevels") + "unlockLevels");
        // For example, unlockLevels 3 hides lvlsL[0] through lvlsL[2], and the later levels keep
        // their lock overlays.
        for (int i = 0; i < PlayerPrefs.GetInt("unlockLevels"); i++)
        {
            lvlsL[i].enabled = false;
        }
        // The first page is shown at start, so prev begins dimmed at 0.2 while next keeps its
        // alpha.
        iTween.FadeTo(prevBtn.gameObject, iTween.Hash("alpha", 0.2, "time", 0.1, "delay", 0, "easetype", "linear"));
        Invoke("ShowAd", 0.75f);
    }

    void ShowAd()
    {
    }

    void LoadOnBack()
    {
        Application.LoadLevel("ModeSelection");
    }

    void MouseClicked(Vector3 pos)
    {
        // Each branch also requires GetMouseButtonDown, so a press acts only on the frame it
        // happens, even though this runs every frame.
        if (backBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            GameObject.Find("BgFade").GetComponent<BgFade>().FadeOut();
            Invoke("LoadOnBack", 0.8f);
        }
        if (nextBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            // GUITexture positions are in viewport units, so x 0 is on screen and -1 or 1 is one
            // screen width off to a side. Next brings page two in, pushes page one left, and dims
            // next to 0.2.
            iTween.MoveTo(lockSet2.gameObject, iTween.Hash("x", 0, "time", 0.75, "delay", 0, "easetype", "easeOutExpo"));
            iTween.MoveTo(lockSet1.gameObject, iTween.Hash("x", -1, "time", 0.75, "delay", 0, "easetype", "easeOutExpo"));
            iTween.FadeTo(prevBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.4, "delay", 0, "easetype", "linear"));
            iTween.FadeTo(nextBtn.gameObject, iTween.Hash("alpha", 0.2, "time", 0.4, "delay", 0, "easetype", "linear"));
        }
        else if (prevBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            iTween.MoveTo(lockSet2.gameObject, iTween.Hash("x", 1, "time", 0.75, "delay", 0, "easetype", "easeOutExpo"));
            iTween.MoveTo(lockSet1.gameObject, iTween.Hash("x", 0, "time", 0.75, "delay", 0, "easetype", "easeOutExpo"));
            iTween.FadeTo(prevBtn.gameObject, iTween.Hash("alpha", 0.2, "time", 0.4, "delay", 0, "easetype", "linear"));
            iTween.FadeTo(nextBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.4, "delay", 0, "easetype", "linear"));
        }

        // Only the first unlockLevels buttons are tested, so presses on locked levels are ignored.
        for (int level = 0; level < PlayerPrefs.GetInt("unlockLevels"); level++)
        {
            if (lvls[level].GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
            {
                // The index is zero-based, so the first button gives level 1.
                clickedLevel = level + 1;
                print(PlayerPrefs.GetInt("unlockLevels") + "unlockLevels");
                Menu.Levelnumber = clickedLevel;
                Application.LoadLevel("TrainSelection");
            }
        }
    }

    void Update()
    {
        MouseClicked(Input.mousePosition);
    }

    void SetUIResolution()
    {
        foreach (GUITexture allTex in allTextures)
        {
            // Insets are authored against ScreenWidth x ScreenHeight and scaled by ratio. With
            // ScreenWidth 800 and inset x 200, DivideX is 4, so on a 1600-wide screen x becomes
            // 400. An inset of 0 gives an infinite divisor, so it stays at 0.
            DivideX = ScreenWidth / allTex.pixelInset.x;
            DivideY = ScreenHeight / allTex.pixelInset.y;
            DivideWidth = ScreenWidth / allTex.pixelInset.width;
            DivideHeight = ScreenHeight / allTex.pixelInset.height;
            allTex.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
        }
    }
}
