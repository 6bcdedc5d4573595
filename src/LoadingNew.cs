/*
 * Shows a loading screen. Awake rescales the GUI, empties the fill bar and, after 0.3 seconds,
 * starts loading the scene named level plus LevelSelection1.level asynchronously. Update then
 * turns load progress into bar width and a percent label.
 */
using UnityEngine;

public class LoadingNew : MonoBehaviour {
	
	public GUIText LoadingText;
	public GUITexture fillbg;
	public GUITexture bg;
	float DivideX,DivideY;
	float DivideWidth,DivideHeight;
	public float ScreenWidth,ScreenHeight;
	public GUITexture[] allTextures;
	public static string nextlevel;
	
	public GameObject ProgressBar;
	
	[HideInInspector] public AsyncOperation AsyncOperationObj;

	private Vector3 progressBarLocalScale;
	private float progressScaleValue;

	public float filllength;
	public float perlength;

	/// <summary>
	/// Set in Awake to the most recently awakened instance.
	/// </summary>
	public static LoadingNew instance;
	
	public GUIText ProgressStatus;

// Use this for initialization
void Awake () {
	
		
		instance=this;
		
		progressBarLocalScale = ProgressBar.transform.localScale;
		
		allTextures=transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		bg.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width*1.1f,Screen.height*1.1f);
		
		// perlength is one percent of the full bar width, read before the width is set to 0 below.
		filllength=fillbg.GetComponent<GUITexture>().pixelInset.width;
		perlength=filllength/100;
		print(perlength);
		ProgressStatus.GetComponent<GUIText>().fontSize=(int)(Screen.width*0.025f);
		
		LoadingText.GetComponent<GUIText>().fontSize=(int)(Screen.width*0.05f);
		Invoke("NextScene",0.3f);
		
		fillbg.pixelInset = new Rect(fillbg.pixelInset.x,fillbg.pixelInset.y,0,fillbg.pixelInset.height);
	
	}
	
	void NextScene()
	{
		string levelname="level"+LevelSelection1.level.ToString();
		AsyncOperationObj = Application.LoadLevelAsync(levelname);
	}
	
	void SetUIResolution()
	{
		foreach(GUITexture texture in allTextures)
		{	
			DivideX=ScreenWidth/texture.pixelInset.x;		
			DivideY=ScreenHeight/texture.pixelInset.y;	
			DivideWidth=ScreenWidth/texture.pixelInset.width;		
			DivideHeight=ScreenHeight/texture.pixelInset.height;	
			texture.pixelInset=new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}
	
	void Update ()
	{
		// Null until NextScene runs, so nothing updates during the first 0.3 seconds.
		if(AsyncOperationObj != null)
		{
			// Progress is scaled by 1.5 and capped at 100: progress 0.6 gives 90, so the bar is
			// 90*perlength wide and reads 90%.
			progressScaleValue=(int)(AsyncOperationObj.progress*100*1.5f);
			
			if(progressScaleValue >= 100)
			{
				progressScaleValue=100;
			}
			
			print(progressScaleValue*100f);
		fillbg.pixelInset = new Rect(fillbg.pixelInset.x,fillbg.pixelInset.y,progressScaleValue*perlength,fillbg.pixelInset.height);
			ProgressStatus.text=((int)progressScaleValue).ToString()+"%";
		}
		
	}
	
	
	
}
