/*
 * Shows a splash screen, then moves on to the Menu scene. Awake restores normal time, hides the
 * tap prompt and, once only, adds a tiered bonus from the saved Money value to TotalMoney. Start
 * rescales every child GUITexture from the design size to the real screen, animates the title and
 * schedules Check after one second. Update also loads Menu half a second after a click, but only
 * while the tap prompt is active.
 */
using UnityEngine;

public class BeforeMenu : MonoBehaviour
{
	public GUITexture tap;
	public GUITexture bg;
	public GUITexture title;
	private float DivideX;
	private float DivideY;
	private float DivideWidth;
	private float DivideHeight;
	public float ScreenWidth; 
	public float ScreenHeight; 
	public GUITexture[] allTextures;
	
	
	void Awake ()
	{
		
		Time.timeScale = 1;
		
		tap.gameObject.SetActive(false);

		// The "tttt" flag is set once the bonus is applied, so it runs at most once per saved
		// profile. Money below 30000 adds nothing but still sets the flag.
		if(PlayerPrefs.GetInt("tttt") <=0){
			
			int money = PlayerPrefs.GetInt(gameEnum.Money);
		
			// Exactly one tier matches. For example, Money 75000 falls in 60000–89999 and adds
			// 60000 to TotalMoney.
			if(money>=30000 && money<60000){
				
				int totalMoney= PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney",totalMoney+30000);
				
			}
			
			if(money>=60000 && money<90000){
				
				int totalMoney= PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney",totalMoney+60000);
				
			}
			
			if(money>=90000 && money<150000){
				
				int totalMoney= PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney",totalMoney+90000);
				
			}
			
			if(money>=150000 && money<300000){
				
				int totalMoney= PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney",totalMoney+150000);
				
			}
			
			if(money>=300000){
				
				int totalMoney= PlayerPrefs.GetInt("TotalMoney");
				PlayerPrefs.SetInt("TotalMoney",totalMoney+300000);
				
			}
			
			PlayerPrefs.SetInt("tttt",1);
			
		}
		
		
	}
	
	
	
	void Start ()
	{
		// The textures are collected before SetUIResolution, which reads this array.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();//Fix the UI resolution bug by refactoring the pixel offset per game object
	
		//iTween Stuff-------
		iTween.ScaleFrom(title.gameObject,iTween.Hash("x", 10, "y", 10, "easeType", iTween.EaseType.linear));
		iTween.FadeTo(title.gameObject,iTween.Hash("alpha",1, "delay", 0.8, "easeType", iTween.EaseType.linear));

		// Screen.width/2 uses integer division. The background covers 110% of the screen and
		// starts half a screen left of and below the object's position.
		bg.pixelInset = new Rect(-Screen.width/2,-Screen.height/2,Screen.width*1.1f,Screen.height*1.1f);
		
	
		Invoke("Check", 1);
		
	}
	
	void Check ()
	{
		
		tap.gameObject.SetActive(true);
		// Loads Menu right after showing the prompt.
		Application.LoadLevel("Menu");
	}
	
	
	void SetUIResolution()
	{
		foreach (var texUI in allTextures)//shuffling through the array
		{//resizing the boards according to the screen resolution
			// Each value becomes value * actualScreen / designScreen. For example, design width
			// 1024, inset x 100 and screen width 2048 give DivideX 10.24 and a new x of 200. An
			// inset of 0 divides to infinity and maps back to 0.
			DivideX = ScreenWidth/texUI.pixelInset.x;
			DivideY = ScreenHeight/texUI.pixelInset.y;
			DivideWidth = ScreenWidth/texUI.pixelInset.width;
			DivideHeight = ScreenHeight/texUI.pixelInset.height;
			texUI.pixelInset = new Rect(Screen.width/DivideX,Screen.height/DivideY,Screen.width/DivideWidth,Screen.height/DivideHeight);
		}
	}
	
	
	
	void Update ()
	{
		if (Input.GetMouseButtonDown(0) && tap.gameObject.activeSelf)
		{
			Invoke("NextLevel", 0.5f);
		}
	}
	
	void NextLevel ()
	{
		Application.LoadLevel("Menu");
	}
}
