/*
 * Pause menu that rescales its child GUITextures from the ScreenWidth by ScreenHeight design size
 * to the real screen, then hides itself; while shown, a click starts the Menu or Loading scene or
 * calls HidePause.
 */
using UnityEngine;

public class Pausepage : MonoBehaviour {
	public GUITexture resume,home,retry;
	private float DivideX 		;
	private float DivideY 		;
	private float DivideWidth 	;
	private float DivideHeight 	;
	public float ScreenWidth 	;
	public float ScreenHeight 	;
	public GUITexture[] allTextures;

	void Start () {
		allTextures = transform.GetComponentsInChildren<GUITexture> ();
		SetUIResolution ();
		gameObject.SetActive (false);
	}

	void SetUIResolution()
	{
		foreach (GUITexture obj in allTextures) 
		{				
			// Each inset keeps its share of the design size: ScreenWidth 800 and x 200 give
			// DivideX 4, so x becomes 400 on a 1600-wide screen.
			DivideX = ScreenWidth / obj.pixelInset.x ;
			DivideY = ScreenHeight / obj.pixelInset.y ;
			DivideWidth = ScreenWidth / obj.pixelInset.width ;
			DivideHeight = ScreenHeight / obj.pixelInset.height ;				
			obj.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}			
	}
	
	void Update () 
	{
     if(Input.GetMouseButtonDown(0))
	{	
		if(gameObject.activeInHierarchy)
		{   
			if(home.GetScreenRect().Contains(Input.mousePosition))
			{
				// Time scale goes back to 1 before the new scene loads.
				Time.timeScale = 1;
				Application.LoadLevel("Menu");
			}
			if(retry.GetScreenRect().Contains(Input.mousePosition))
			{
				Time.timeScale = 1;
				Application.LoadLevel("Loading");
			}
			if(resume.GetScreenRect().Contains(Input.mousePosition))
			{
				Leveltarget.mee.HidePause();
			}
		}				
	  }
    }
}
