/*
 * Drives the main menu. Start records each button's starting position, fades the screen in,
 * rescales child textures to the real screen, and tweens the buttons in with a stagger. Each
 * frame, MouseClicked handles one press per frame: play and settings fade out and load their scene
 * after 0.8 s, with play also tweening the buttons back; store loads at once; and the
 * achievements, leaderboard and more-games buttons call out to other services.
 */
using UnityEngine;

public class MenuNew : MonoBehaviour
{
    /// <summary>
    /// Shared with BgSounds, which uses it so that only one background track is created and clears
    /// it before destroying its object.
    /// </summary>
    public static bool bgPlaying;

    public GUITexture bg;
    public GUITexture title;
    public GUITexture playBtn;
    public GUITexture settingsBtn;
    public GUITexture storeBtn;
    public GUITexture moregamesBtn;
    public GUITexture achBtn;
    public GUITexture lbBtn;

    public GUITexture[] allTextures;

    private float DivideX;
    private float DivideY;
    private float DivideWidth;
    private float DivideHeight;

    public float ScreenWidth;
    public float ScreenHeight;

    private Vector3 playPos;
    private Vector3 playPrePos;
    private Vector3 settingsPos;
    private Vector3 settingsPrePos;
    private Vector3 storePos;
    private Vector3 storePrePos;
    private Vector3 mgPos;
    private Vector3 mgPrePos;

    void Start()
    {
        // Menu actions run only when a gameConfigs instance exists.
        if (gameConfigs.mee)
        {
            gameConfigs.mee.runActions(gameConfigs.MENU_page, 1);
        }

        // These starting positions are the targets that MenuBackTween returns the buttons to.
        playPrePos = playBtn.transform.position;
        settingsPrePos = settingsBtn.transform.position;
        storePrePos = storeBtn.transform.position;
        mgPrePos = moregamesBtn.transform.position;

        // Only the y values of these targets are used by the tweens, so each button slides
        // vertically to 0.04 of the viewport height.
        playPos = new Vector3(0.19f, 0.04f, 2);

        settingsPos = new Vector3(0.19f, 0.04f, 2);

        storePos = new Vector3(0.61f, 0.04f, 2);

        mgPos = new Vector3(0.82f, 0.04f, 2);

        GameObject.Find("BgFade").GetComponent<BgFade>().FadeIn();

        bg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
        allTextures = transform.GetComponentsInChildren<GUITexture>();

        SetUIResolution();

        MenuTween();
    }

    void LoadOnPlay()
    {
        Application.LoadLevel("ModeSelection");
    }

    void LoadOnSettings()
    {
        Application.LoadLevel("SettingsPage");
    }

    /// <summary>
    /// The else-if chain handles at most one button per press, checked in the order written, and
    /// every branch requires the press frame.
    /// </summary>
    void MouseClicked(Vector3 pos)
    {
        if (playBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            GameObject.Find("BgFade").GetComponent<BgFade>().FadeOut();
            MenuBackTween();
            Invoke("LoadOnPlay", 0.8f);
        }
        else if (settingsBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            // Both calls start in the same frame, so the scene loads 0.8 s later whatever their
            // order.
            Invoke("LoadOnSettings", 0.8f);
            GameObject.Find("BgFade").GetComponent<BgFade>().FadeOut();
        }
        else if (achBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            print("achi");
            Debug.Log("Achievement");
            GSConfig.ShowAchievements();
        }
        else if (lbBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            print("lbbtn");
            GSConfig.ShowLeaderBoard();
        }
        else if (storeBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            // The store loads at once, with no fade.
            Application.LoadLevel("Store");
        }
        else if (moregamesBtn.GetScreenRect().Contains(pos) && Input.GetMouseButtonDown(0))
        {
            gameConfigs.moreGames();
        }
    }

    void MenuTween()
    {
        // The delays of 0.1, 0.25, 0.4 and 0.55 s bring the buttons in one after another. The
        // title and the two icon buttons fade to half alpha at the same time.
        iTween.MoveTo(playBtn.gameObject, iTween.Hash("y", playPos.y, "time", 0.75, "delay", 0.1, "easetype", "easeOutExpo"));
        iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("y", settingsPos.y, "time", 0.75, "delay", 0.25, "easetype", "easeOutExpo"));
        iTween.MoveTo(storeBtn.gameObject, iTween.Hash("y", storePos.y, "time", 0.75, "delay", 0.4, "easetype", "easeOutExpo"));
        iTween.MoveTo(moregamesBtn.gameObject, iTween.Hash("y", mgPos.y, "time", 0.75, "delay", 0.55, "easetype", "easeOutExpo"));

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 0.5, "time", 0.75, "delay", 0, "easetype", "linear"));
        iTween.FadeTo(lbBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.75, "delay", 0, "easetype", "linear"));
        iTween.FadeTo(achBtn.gameObject, iTween.Hash("alpha", 0.5, "time", 0.75, "delay", 0, "easetype", "linear"));
    }

    void MenuBackTween()
    {
        // The delays run in reverse order here, so more-games leaves first and play last, at 0.3
        // s. All of them finish by 1.05 s, after the 0.8 s scene load has been scheduled.
        iTween.MoveTo(playBtn.gameObject, iTween.Hash("y", playPrePos.y, "time", 0.75, "delay", 0.3, "easetype", "easeOutExpo"));
        iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("y", settingsPrePos.y, "time", 0.75, "delay", 0.2, "easetype", "easeOutExpo"));
        iTween.MoveTo(storeBtn.gameObject, iTween.Hash("y", storePrePos.y, "time", 0.75, "delay", 0.1, "easetype", "easeOutExpo"));
        iTween.MoveTo(moregamesBtn.gameObject, iTween.Hash("y", mgPrePos.y, "time", 0.75, "delay", 0, "easetype", "easeOutExpo"));

        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 0, "time", 1.25, "delay", 0, "easetype", "linear"));
    }

    void Update()
    {
        MouseClicked(Input.mousePosition);
    }

    void SetUIResolution()
    {
        foreach (GUITexture allTex in allTextures)
        {
            // This is the same ratio scaling as the level screen: each inset is authored against
            // ScreenWidth x ScreenHeight and multiplied out to the real screen size.
            DivideX = ScreenWidth / allTex.pixelInset.x;
            DivideY = ScreenHeight / allTex.pixelInset.y;
            DivideWidth = ScreenWidth / allTex.pixelInset.width;
            DivideHeight = ScreenHeight / allTex.pixelInset.height;
            allTex.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
        }
    }
}
