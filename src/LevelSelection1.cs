/*
 * Runs a swipeable level picker. GUI textures are rescaled from a reference resolution, and level
 * icons are offset so the selected level sits at its start position. Horizontal drags step the
 * static level with tweened moves, after which CheckPosNew rescales the icons and fades the play
 * button by whether the level is within unlockLevels in PlayerPrefs. Tapping play loads the
 * Loading scene, which reads the static level.
 */
using UnityEngine;

public class LevelSelection1 : MonoBehaviour {

	public AudioClip buttonsound;

	public GUITexture home;
	public Texture locked;

	public GUITexture unlockalllevels;

	public GUITexture[] levels;
	
	public GUITexture bg;
	
	public GUITexture play;

	/// <summary>
	/// Selected level, 1-based; LoadingNew builds the scene name from it after the scene change.
	/// </summary>
	public static int level=1;

	float DivideX,DivideY;
	float DivideWidth,DivideHeight;
	public float ScreenWidth,ScreenHeight;
	public GUITexture[] allTextures;
	
	
	public int k;
	public float initx;
	public float diff;
	
	public float[] dummypos;
	public float[] levelspos;
	
	public float[] finalpos;
	
	public int i;
	
	public bool test;
	
	public bool moving=true;
	
	
	void Start () {
		
		allTextures=transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		bg.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width*1.1f,Screen.height*1.1f);

		// Records each icon's starting x before any shift, and every later offset is computed from
		// these, so levelspos, dummypos and finalpos must be at least as long as levels.
		for(k=0;k<levels.Length;k++)
		{
			levelspos[k]=levels[k].transform.position.x;
			levels[k].transform.localScale=new Vector3(-0.05f,-0.05f,1f);
		}
		// An unset key reads 0; forcing it to 1 keeps level 1 open and keeps levels[level-1] in
		// range.
		if(PlayerPrefs.GetInt("unlockLevels")==0) PlayerPrefs.SetInt("unlockLevels",1);
		CurrentLevelPos();
		CheckLocks();
	}
	void CheckLocks()
	{
		// Indices from unlockLevels upward are locked: with unlockLevels 3, levels 4 onward show
		// the locked texture.
		for(int i=PlayerPrefs.GetInt("unlockLevels");i<levels.Length;i++)
		{
			levels[i].GetComponent<GUITexture>().texture=locked;
		}
		
	}

	void SetUIResolution()
	{
		foreach(GUITexture texture in allTextures)
		{	
			// Keeps each inset's ratio to the reference size: with ScreenWidth 800 and x 100,
			// DivideX is 8, so a 1600-pixel-wide screen gets x 200.
			DivideX=ScreenWidth/texture.pixelInset.x;		
			DivideY=ScreenHeight/texture.pixelInset.y;	
			DivideWidth=ScreenWidth/texture.pixelInset.width;		
			DivideHeight=ScreenHeight/texture.pixelInset.height;	
			texture.pixelInset=new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}

	void CurrentLevelPos()
	{
		for(int i=0;i<levels.Length;i++)
		{
			dummypos[i]=levelspos[i];
			// With unlockLevels 3, every icon moves 0.6 left of its start, the same offset
			// NextLevelPos uses for level 3.
			finalpos[i]=dummypos[i]-(PlayerPrefs.GetInt("unlockLevels")-1)*0.3f;
			levels[i].gameObject.transform.position=new Vector3(finalpos[i],0.5f,0);
			
		}
		level=PlayerPrefs.GetInt("unlockLevels");
		levels[level-1].transform.localScale=new Vector3(0,0,1f);
	}
	
	void LoadingPage()
	{
		Application.LoadLevel("Loading");
	}
	
	void HomePage()
	{
		Application.LoadLevel("Menu");
		
	}
	void PreviousLevel()
	{
		Application.LoadLevel("TrainSelection");
	}
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
		}
		
		if(Input.GetMouseButtonDown(0))
		{
		
			initx=Input.mousePosition.x;
		}
		// initx isn't reset after a step, so holding past the threshold triggers another step each
		// time the lock clears.
		if(Input.GetMouseButton(0))
		{
		
			diff=Input.mousePosition.x-initx;
			if(diff<=-50)
			{
				NextLevelPos();
			}
			if(diff>=150)
			{
				PreviousLevelPos();
			}
		}
		
		foreach(Touch touch in Input.touches)
		{
			if(touch.phase==TouchPhase.Began)
			{
				initx=touch.position.x;
			}
			if(touch.phase==TouchPhase.Moved)
			{
				diff=touch.position.x-initx;
				if(diff<=-50)
				{
					NextLevelPos();
				}
				if(diff>=50)
				{
					PreviousLevelPos();
				}
			}
			if(touch.phase==TouchPhase.Stationary)
			{
				initx=touch.position.x;
			}
			if(touch.phase==TouchPhase.Canceled||touch.phase==TouchPhase.Ended)
			{
				print("touch cancelled");
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			if(play.GetScreenRect().Contains(Input.mousePosition)&&level<=PlayerPrefs.GetInt("unlockLevels"))
			{
				PlayButtonSound();
				print(level);
				iTween.PunchScale(play.gameObject,iTween.Hash("x",0.01,"y",0.01));
				// The 0.2 second delay lets the sound and punch tween play before the scene
				// changes.
				Invoke("LoadingPage",0.2f);
			}
			
			if(unlockalllevels.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				
			     GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[6]);
			}
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				PlayButtonSound();
				iTween.PunchScale(home.gameObject,iTween.Hash("x",0.01,"y",0.01));
				Invoke("HomePage",0.2f);
			}
		}
	}
	void NextLevelPos()
	{
		// test blocks overlapping steps until CheckPosNew clears it. Level is capped at 30, and
		// the offset for level n is (n-1)*0.3, so level 5 puts every icon 1.2 left of its start.
		if(!test)
		{
			test=true;
		level++;
		if(level>30)level=30;
		
		for(i=0;i<levels.Length;i++)
		{
			dummypos[i]=levelspos[i];
			finalpos[i]=dummypos[i]-(level-1)*0.3f;
			iTween.MoveTo(levels[i].gameObject,iTween.Hash("x",finalpos[i],"time",0.5f,"easeType",iTween.EaseType.easeInOutSine));	
			
			
		}
		// Fires when the 0.5 second tweens end, finishing the step and releasing the lock.
		Invoke("CheckPosNew",0.5f);
		}
	}
	
	void PreviousLevelPos()
	{
		if(level>1&&!test)
		{
			test=true;
		level--;
		
		for(i=0;i<levels.Length;i++)
		{
			dummypos[i]=levelspos[i];
			finalpos[i]=dummypos[i]-(level-1)*0.3f;
			iTween.MoveTo(levels[i].gameObject,iTween.Hash("x",finalpos[i],"time",0.5f,"easeType",iTween.EaseType.easeInOutSine));	
			
		}
		Invoke("CheckPosNew",0.5f);
		}
		
		
	}
	
	void CheckPosNew()
	{
		for(i=0;i<levels.Length;i++)
		{
				
			iTween.ScaleTo(levels[i].gameObject,iTween.Hash("x",-0.05,"y",-0.05f,"time",0.2,"easeType",iTween.EaseType.easeInOutSine));	
		}

		iTween.ScaleTo(levels[level-1].gameObject,iTween.Hash("x",0,"y",0f,"time",0.2,"easeType",iTween.EaseType.easeInOutSine));	

		print(level);
		// Play gets full alpha only for unlocked levels, the same test the tap check in Update
		// uses.
		if(level<=PlayerPrefs.GetInt("unlockLevels"))
		{
			iTween.FadeTo(play.gameObject,iTween.Hash("alpha",1,"time",0.1)); 	
		}
		else
		{
			iTween.FadeTo(play.gameObject,iTween.Hash("alpha",0.1,"time",0.1)); 	

		}
		test=false;
		
	}

	
	
	void PlayButtonSound()
	{
		GetComponent<AudioSource>().clip=buttonsound;
		GetComponent<AudioSource>().Play();
	}
	
}
