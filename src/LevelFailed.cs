/*
 * Builds the level-failed screen: it resets time scale, shows an ad through gameConfigs.mee, and
 * scales every child GUITexture from a reference ScreenWidth/ScreenHeight layout to the real
 * screen. Start then slides the home and mg buttons in with iTween, fills the two texts from the
 * arrays chosen by Leveltarget.FailType, and reveals the retry button once the tweens finish.
 * Update polls the mouse each frame and loads a scene or opens a store URL when a button rect is
 * clicked.
 */
using UnityEngine;

public class LevelFailed : MonoBehaviour {
    public string[] crashtexts,timeuptexts,wrongtexts,maintext;
    public GUIText failtextmain;
    public GUITexture[] failedimages;
    public GUIText failtext;
    public int no=1;
    public GUITexture bg;
    public GUITexture retryBtn;
    public GUITexture homeBtn;
    public GUITexture mgBtn;
    public Vector3 retryPos,homePos,mgPos;
    private float DivideX;
    private float DivideY;
    private float DivideWidth;
    private float DivideHeight;
    public float ScreenWidth;
    public float ScreenHeight;
    public GUITexture[] allTextures;
    void Awake()
    {
        // Invoke delays and iTween below run on scaled time, so a timeScale of 0 left over from
        // gameplay would stall them.
        Time.timeScale=1f;
        // A test value of 1 triggers one extra ad here; setting it to 2 keeps later Awakes from
        // repeating it.
        if(gameConfigs.test ==1)
        {
            ShowAd();
            gameConfigs.test =2 ;
         }
    }


    void Start () 
    {
        bg.pixelInset=new Rect(0,0,Screen.width,Screen.height);
        // Must be filled before SetUIResolution, which iterates this array.
        allTextures = transform.GetComponentsInChildren<GUITexture>();
        SetUIResolution();
        retryBtn.gameObject.SetActive(false);
        UiTween();

        failtext.GetComponent<GUIText>().fontSize=(int)(Screen.width*0.02f);
        failtextmain.GetComponent<GUIText>().fontSize=(int)(Screen.width*0.05f);

        // FailType indexes maintext directly and also picks the pool: 0 crash, 1 time up, 2 wrong.
        failtextmain.GetComponent<GUIText>().text=maintext[Leveltarget.FailType];

        if(Leveltarget.FailType==0)
        {
            int no=Random.Range(0,crashtexts.Length);
            failtext.GetComponent<GUIText>().text=crashtexts[no];
        }
        if(Leveltarget.FailType==1)
        {
            int no=Random.Range(0,timeuptexts.Length);
            failtext.GetComponent<GUIText>().text=timeuptexts[no];
        }
        if(Leveltarget.FailType==2)
        {
            int no=Random.Range(0,wrongtexts.Length);
            failtext.GetComponent<GUIText>().text=wrongtexts[no]; 
        }

        Invoke("ShowAd",0.75f);
	}
    void ShowAd()
    {       
           
            print("showad");
        if(gameConfigs.mee)
        {   
            gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page, 2);
            PlusButtonsAPIExample.mee.HideButtons();
        }
    }

    void Check1()
    {  retryBtn.gameObject.SetActive(true);

    }
    void UiTween()
    {
        // 0.8s matches the end of the mg tween (0.3s delay + 0.5s), so retry appears only after
        // both buttons settle.
        Invoke("Check1",0.8f);
        iTween.MoveTo(homeBtn.gameObject,iTween.Hash("y",homePos.y,"time",0.3,"easetype","easeOutExpo"));
        iTween.MoveTo(mgBtn.gameObject,iTween.Hash("y",mgPos.y,"time",0.5,"delay",0.3,"easetype","easeOutExpo"));

        
    }

    void NextPage()
    {
        Application.LoadLevel("TrainSelection");
        print("Next Page");
    }

	void Update () 
    {
        MouseClicked(Input.mousePosition);
        if(Input.GetKeyDown(KeyCode.Escape))
        {
        }
	}
    void MouseClicked(Vector3 pos)
    {
        // Only retry checks its active flag, since it stays hidden for the first 0.8s.
        if(retryBtn.GetScreenRect().Contains(pos)&& Input.GetMouseButtonDown(0)&&retryBtn.gameObject.active)
        {
            Application.LoadLevel("Loading");
        }
        if(homeBtn.GetScreenRect().Contains(pos)&& Input.GetMouseButtonDown(0))
        {
            Application.LoadLevel("Menu");
        }
        if(mgBtn.GetScreenRect().Contains(pos)&& Input.GetMouseButtonDown(0))
        {
            Application.OpenURL("market://search?q=pub:Example Studio");
        }

    }

    

    /// <summary>
    /// Each inset keeps its ratio to the reference size: with ScreenWidth 800 and x 200, DivideX is
    /// 4, so a 1600-wide screen gets x 400. A zero inset gives an infinite divisor and stays 0.
    /// </summary>
    void SetUIResolution()
    {
        foreach(GUITexture temp in allTextures)
        {
            DivideX=ScreenWidth/temp.pixelInset.x;
            DivideY=ScreenHeight/temp.pixelInset.y;
            DivideWidth=ScreenWidth/temp.pixelInset.width;
            DivideHeight=ScreenHeight/temp.pixelInset.height;
            
            temp.pixelInset=new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight); 
        }
        
    } // end of Function
}
