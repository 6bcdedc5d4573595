/*
 * Runs the main menu scene. It asks Google Play Games to sign in once per app run, rescales every
 * child GUITexture to the current screen, and uses iTween to slide three panels (main menu,
 * settings, quit popup) on and off. The flags menupage, settingspage and exitpage decide which
 * taps Update handles. Each coroutine that slides a panel in sets its flag only after the slide
 * ends, so taps during an animation are ignored. The static sound and sign-in flags outlive scene
 * reloads, and buttons either open an overlay, start a purchase or load another scene after a
 * short delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Newmenu : MonoBehaviour {

	/// <summary>
	/// Set in Awake, so it points at whichever menu instance ran Awake last.
	/// </summary>
	public static Newmenu instance;
	public GUITexture dummy;
	public AudioClip buttonsound;
	public GameObject Quitpopup;
	public GUITexture yes,no;
	/// <summary>
	/// Only the flag that is true lets Update react to taps on that panel. All three start false,
	/// so nothing is clickable until a Show coroutine finishes.
	/// </summary>
	public bool menupage,settingspage,exitpage;
	public GameObject sbg;
	public GUITexture settings_home,settings_moregames,sounddummy,soundbutton;
	public GameObject topbar;
	public GUIText totalcoins,skilltext;
	public GUITexture settingsbutton,fb,leaderboard,achievements,store,moregames,play,noads;
	public GameObject gplus;
	public GUITexture signin,signout,bg;
	/// <summary>
	/// Scratch ratios that SetUIResolution overwrites for each texture.
	/// </summary>
	private float DivideX,DivideY,DivideWidth,DivideHeight;
	/// <summary>
	/// The resolution the authored pixelInset values assume. Insets are scaled by Screen size
	/// divided by these values.
	/// </summary>
	public float ScreenWidth,ScreenHeight;
	public GUITexture[] allTextures; 
	public GUITexture Tittle;
	/// <summary>
	/// Static, so the value 2 that ShowMenu writes survives scene loads.
	/// </summary>
	public static int firsttime=1;
	/// <summary>
	/// Static and not read back from PlayerPrefs here. CheckSound writes it out and applies it to
	/// AudioListener.
	/// </summary>
	public static bool sound=true;
	
	/// <summary>
	/// Static guard so authenticate is attempted only in the first Awake of the app's lifetime.
	/// </summary>
	public static bool playgame=false;
	
	private const string FACEBOOK_APP_ID = "your app id";
	private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";
	
	/// <summary>
	/// Subscriptions are paired with the removals in OnDisable, so a disabled or destroyed menu
	/// stops receiving Play Games events.
	/// </summary>
	void OnEnable()
	{
		Prime31.GPGManager.authenticationSucceededEvent += HandleauthenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent += HandleauthenticationFailedEvent;
		Prime31.GPGManager.userSignedOutEvent += CheckGoogleSignin;
	}
	
	void HandleauthenticationFailedEvent (string obj)
	{
		Debug.Log ("Authentication failed :: "+obj);
	}
	
	void OnDisable()
	{
		Prime31.GPGManager.authenticationSucceededEvent -= HandleauthenticationSucceededEvent;
		Prime31.GPGManager.authenticationFailedEvent -= HandleauthenticationFailedEvent;
		Prime31.GPGManager.userSignedOutEvent -= CheckGoogleSignin;
	}
	
	/// <summary>
	/// Refreshes the sign-in/sign-out buttons first, then optionally opens the achievements or
	/// leaderboard UI as configured.
	/// </summary>
	void HandleauthenticationSucceededEvent (string obj)
	{
		CheckGoogleSignin ();
		if(GameConfigs2015.ShowAchievementsOnSignIn){
			GSConfig.ShowAchievements ();
		}
		if(GameConfigs2015.ShowLeaderBoardsOnSignIn){
			GSConfig.ShowLeaderBoard ();
		}
	
		
		
	}
	void Awake () {
		instance = this;	
		
		if(!playgame)
		{
			if(!Prime31.PlayGameServices.isSignedIn())
			{
				Prime31.PlayGameServices.authenticate();
			}
			playgame=true;
		}
		
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page,1);
			PlusButtonsAPIExample.mee.ShoweButtons();
		}
		
		CheckSound();
		
		menupage=false;
		settingspage=false;
		exitpage=false;
		// Parks the quit popup at y=10, far outside the 0–1 viewport range, until ShowExitPage
		// moves it to the origin.
		Quitpopup.transform.position=new Vector3(0,10,0);
	}
	
	public void ShowMenu()
	{
		StartCoroutine("ShowMenuElements");
		// Runs right after the coroutine starts, so firsttime is 2 before any element finishes
		// moving.
		firsttime=2;
	}
	IEnumerator ShowMenuElements()
	{
		// GUITexture and GUIText positions are viewport fractions, so y 0.94 sits near the top
		// edge. Durations are staggered from 0.5 to 1.9 seconds so elements arrive one after
		// another.
		iTween.MoveTo(topbar.gameObject,iTween.Hash("y",0.94f,"time",0.5,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(skilltext.gameObject,iTween.Hash("y",0.93f,"time",0.5,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(totalcoins.gameObject,iTween.Hash("y",0.93f,"time",0.5,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(settingsbutton.gameObject,iTween.Hash("x",0.91f,"time",0.5,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(fb.gameObject,iTween.Hash("x",0.16f,"time",0.7,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(gplus.gameObject,iTween.Hash("x",0,"time",0.9,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(noads.gameObject,iTween.Hash("x",0.11f,"time",0.5,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("y",0.13f,"time",1.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(achievements.gameObject,iTween.Hash("y",0.13f,"time",1.3,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(store.gameObject,iTween.Hash("y",0.13f,"time",1.5,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",0.13f,"time",1.7,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(play.gameObject,iTween.Hash("y",0.13f,"time",1.9,"easeType",iTween.EaseType.linear));
		// Matches the longest tween (play, 1.9 s), so taps are enabled only once every button has
		// settled.
		yield return new WaitForSeconds(1.9f);
		menupage=true;
		PlusButtonsAPIExample.mee.ShoweButtons();
	}
	
	void Start () {
		// Must run before SetUIResolution. With default arguments it returns only active
		// GUITextures on this object and its children.
		allTextures = transform.GetComponentsInChildren<GUITexture>();
		SetUIResolution();
		// Offsets by half the screen and sizes to 110%, so the background overfills the screen
		// around its anchor.
		bg.pixelInset=new Rect(-Screen.width/2,-Screen.height/2,Screen.width*1.1f,Screen.height*1.1f);
		
		CheckGoogleSignin();
		
		// Font scales with width, e.g. 0.03 × 1280 = 38 pixels after truncation.
		skilltext.GetComponent<GUIText>().fontSize=(int)(0.03f * Screen.width);
		totalcoins.GetComponent<GUIText>().fontSize=(int)(0.03f * Screen.width);
		totalcoins.GetComponent<GUIText>().text =PlayerPrefs.GetInt("TotalMoney").ToString();
		skilltext.GetComponent<GUIText>().text="1";
		// The checks run in ascending order and the last passing one wins: 0–3 gives 1, 4–6 gives
		// 2, 7–11 gives 3, 12–15 gives 4, 16 and up gives 5. A missing key reads as 0, so the text
		// shows 1.
		if(PlayerPrefs.GetInt("unlockLevels")>=4){
			skilltext.GetComponent<GUIText>().text="2";
		}
		if(PlayerPrefs.GetInt("unlockLevels")>=7){
			skilltext.GetComponent<GUIText>().text="3";
		}
		if(PlayerPrefs.GetInt("unlockLevels")>=12){
			skilltext.GetComponent<GUIText>().text="4";
		}
		if(PlayerPrefs.GetInt("unlockLevels")>=16){
			skilltext.GetComponent<GUIText>().text="5";
		}
		iTween.FadeTo(dummy.gameObject,iTween.Hash("alpha",0,"delay",0.2f));
		// Both panels start hidden. The settings tweens last only 0.01 s or less, so they snap
		// out.
		StartCoroutine("HideMenuElements");
		StartCoroutine("HideSettingspage");
		
		// The static test flag is moved to 2, so this shows at most once while it stays 2.
		if(gameConfigs.test==1){
			ShowAd();
			gameConfigs.test=2;
		}
	
	}
	
	private void SetUIResolution(){
		
		foreach(GUITexture texture in allTextures)
		{
			// Example: with ScreenWidth 800 and inset x 80, DivideX is 10, so on a 1600-wide
			// screen x becomes 160. A zero component gives an infinite ratio and maps back to 0.
			DivideX = ScreenWidth / texture.pixelInset.x;
			DivideY = ScreenHeight / texture.pixelInset.y;
			DivideWidth = ScreenWidth / texture.pixelInset.width;
			DivideHeight = ScreenHeight / texture.pixelInset.height;
			texture.pixelInset = new Rect(Screen.width / DivideX, Screen.height / DivideY, Screen.width / DivideWidth, Screen.height / DivideHeight);
		}
		
	
	}
	
	void waitAndCheckImage(){
		
		// Sign-out deletes PGSSignedIn, so this polls every second until Play Games stops
		// reporting a signed-in user, then refreshes the buttons.
		if(!PlayerPrefs.HasKey("PGSSignedIn") && Prime31.PlayGameServices.isSignedIn()){
			
			Invoke("waitAndCheckImage",1f);
		}else{
			CheckGoogleSignin();
		}
	}
	
	IEnumerator ShowExitPage()
	{
		// The half-second delay gives HideMenuElements time to slide the menu away before the
		// popup appears.
		yield return new WaitForSeconds(0.5f);
		Quitpopup.transform.position=new Vector3(0,0,0);
		exitpage=true;
	}
	IEnumerator HideExitPage()
	{
		yield return new WaitForSeconds(0.2f);
		Quitpopup.transform.position=new Vector3(0,10,0);
		exitpage=false;
	}
	
	void Update () {
		// Escape opens the quit popup only from the main menu page.
		if(Input.GetKeyDown(KeyCode.Escape) && menupage)
		{
			menupage=false;
			StartCoroutine("HideMenuElements");
			StartCoroutine("ShowExitPage");
		}
		// Button checks are independent ifs, so one tap can trigger every button whose rect
		// contains it.
		if(Input.GetMouseButtonDown(0))
		{	
			if(menupage)
			{
				if(settingsbutton.GetScreenRect().Contains(Input.mousePosition))
				{	
					PlayButtonSound();
					iTween.PunchScale(settingsbutton.gameObject,iTween.Hash("x",0.01,"y",0.01));
					menupage=false;
					StartCoroutine("HideMenuElements");
					StartCoroutine("ShowSettingspage");
					print ("settings");
				}
				if(fb.GetScreenRect().Contains(Input.mousePosition))
				{
					print ("fb");
					PlayButtonSound();
					iTween.PunchScale(fb.gameObject,iTween.Hash("x",0.01,"y",0.01));
					gameConfigs.mee.ShareNativePopup("links.example/games/fb/",gameConfigs.mee.gameName,gameConfigs.mee.description);
				}
				// The active check stops the hidden one of the sign-in/sign-out pair from
				// responding.
				if(signin.GetScreenRect().Contains(Input.mousePosition) && signin.gameObject.active)
				{
					PlayButtonSound();
					iTween.PunchScale(signin.gameObject,iTween.Hash("x",0.01,"y",0.01));
					if(!Prime31.PlayGameServices.isSignedIn()){
						Prime31.PlayGameServices.authenticate();
					}
					print ("signin");
				}
				if(signout.GetScreenRect().Contains(Input.mousePosition) && signout.gameObject.active)
				{
					PlayButtonSound();
					iTween.PunchScale(signout.gameObject,iTween.Hash("x",0.01,"y",0.01));
					Prime31.PlayGameServices.signOut();
					PlayerPrefs.DeleteKey("PGSSignedIn");
					// Refreshes the buttons through waitAndCheckImage after a delay, because the
					// signed-in state may not change right away.
					Invoke("waitAndCheckImage",1f);
				}
				if(leaderboard.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(leaderboard.gameObject,iTween.Hash("x",0.01,"y",0.01));
					GSConfig.ShowLeaderBoard ();
				}
				if(achievements.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(achievements.gameObject,iTween.Hash("x",0.01,"y",0.01));
					GSConfig.ShowAchievements ();
				}
				if(store.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(store.gameObject,iTween.Hash("x",0.01,"y",0.01));
					// JStore.store is set before the scene load, and the 0.2 s delay lets the
					// sound and punch start first.
					JStore.store=1;
					Invoke("StorePage",0.2f);
				}
				if(moregames.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(moregames.gameObject,iTween.Hash("x",0.01,"y",0.01));
					Application.OpenURL("market://search?q=pub:Sample Studio");
				}
				if(play.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(play.gameObject,iTween.Hash("x",0.01,"y",0.01));
					Invoke("NextPage",0.3f);
					print ("play");
				}
				if(noads.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					// Buys the first SKU in the list, with no punch animation.
					GoogleIAB.purchaseProduct(InAppPurchaseManager.allSkus[0]);
				}
			}
			if(settingspage)
			{
				if(soundbutton.GetScreenRect().Contains(Input.mousePosition))
				{	
					PlayButtonSound();
					// Flips the static flag, then CheckSound applies, persists and shows the new
					// state.
					sound=(!sound);
					CheckSound();
				}
				if(settings_home.GetScreenRect().Contains(Input.mousePosition))
				{	
					PlayButtonSound();
					iTween.PunchScale(settings_home.gameObject,iTween.Hash("x",0.01,"y",0.01));
					settingspage=false;
					StartCoroutine("HideSettingspage");
					StartCoroutine("ShowMenuElements");
				}	
				if(settings_moregames.GetScreenRect().Contains(Input.mousePosition))
				{	
					PlayButtonSound();
					iTween.PunchScale(settings_moregames.gameObject,iTween.Hash("x",0.01,"y",0.01));
					Application.OpenURL("market://search?q=pub:Sample Studio");
				}		
			}
			if(exitpage)
			{
				if(yes.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(yes.gameObject,iTween.Hash("x",0.01,"y",0.01));
					
					Application.Quit();
				}
				if(no.GetScreenRect().Contains(Input.mousePosition))
				{
					PlayButtonSound();
					iTween.PunchScale(no.gameObject,iTween.Hash("x",0.01,"y",0.01));
					exitpage=false;
					StartCoroutine("HideExitPage");
					StartCoroutine("ShowMenuElements");
				}
			}
		}
	}
	
	/// <summary>
	/// Also subscribed to the sign-out event. Exactly one of the two buttons is active after each
	/// call.
	/// </summary>
	public void CheckGoogleSignin(){
		if(Prime31.PlayGameServices.isSignedIn()){
			signin.gameObject.SetActive(false);
			signout.gameObject.SetActive(true);
		}else{
			signin.gameObject.SetActive(true);
			signout.gameObject.SetActive(false);
		}
	}
	
	void StorePage(){
		Application.LoadLevel("Store");
	}
	
	
	
	IEnumerator HideMenuElements()
	{
		iTween.MoveTo(topbar.gameObject,iTween.Hash("y",1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(skilltext.gameObject,iTween.Hash("y",1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(totalcoins.gameObject,iTween.Hash("y",1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(settingsbutton.gameObject,iTween.Hash("x",1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(fb.gameObject,iTween.Hash("x",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(gplus.gameObject,iTween.Hash("x",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(leaderboard.gameObject,iTween.Hash("y",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(achievements.gameObject,iTween.Hash("y",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(store.gameObject,iTween.Hash("y",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(moregames.gameObject,iTween.Hash("y",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(play.gameObject,iTween.Hash("y",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(noads.gameObject,iTween.Hash("x",-1.5f,"time",0.1,"easeType",iTween.EaseType.linear));
		// The panel is treated as gone after 0.5 s, although the 0.1 s tweens finish earlier.
		yield return new WaitForSeconds(0.5f);
		menupage=false;
	}	
	
	
	/// <summary>
	/// AudioListener.volume mutes or unmutes the whole game. sounddummy moves between two x
	/// positions as the on/off indicator, and the flag is stored as the string "True" or "False".
	/// </summary>
	void CheckSound()	
	{
		if(sound)
		{
			AudioListener.volume=1;
			sounddummy.transform.position=new Vector3(0.478f,0.311f,4f);
			PlayerPrefs.SetString("sound",sound.ToString());
			print (sound);	
		}
		if(!sound)
		{
			AudioListener.volume=0;
			sounddummy.transform.position=new Vector3(0.521f,0.311f,4f);
			PlayerPrefs.SetString("sound",sound.ToString());
			print (sound);
		}
	}
	IEnumerator ShowSettingspage()
	{
		// Slides the settings background and buttons in. settingspage turns on after 0.6 s, the
		// longest tween.
		iTween.MoveTo(sbg.gameObject,iTween.Hash("y",0,"time",0.3,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(settings_home.gameObject,iTween.Hash("y",0.1,"time",0.4,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(settings_moregames.gameObject,iTween.Hash("y",0.1,"time",0.6,"easeType",iTween.EaseType.linear));
		
		yield return new WaitForSeconds(0.6f);
		settingspage=true;
		PlusButtonsAPIExample.mee.HideButtons();
	}
	IEnumerator HideSettingspage()
	{
		// Near-instant tweens, used to hide settings at scene start or when going back to the
		// menu.
		iTween.MoveTo(sbg.gameObject,iTween.Hash("y",1,"time",0.01,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(settings_home.gameObject,iTween.Hash("y",-1.5,"time",0.01,"easeType",iTween.EaseType.linear));
		iTween.MoveTo(settings_moregames.gameObject,iTween.Hash("y",-1.5,"time",0.001,"easeType",iTween.EaseType.linear));
		yield return new WaitForSeconds(0.6f);
		settingspage=false;
	}
	
	void NextPage()
	{
		Application.LoadLevel("TrainSelection");
	}
	
	void PlayButtonSound(){
		// Uses one AudioSource for all buttons, so a new tap restarts the clip.
		GetComponent<AudioSource>().clip=buttonsound;
		GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Opens the Facebook feed dialog in a browser, with every query parameter URL-escaped and
	/// appended after the app id.
	/// </summary>
	private void ShareToFacebook(string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string redirectParameter)
		{
        Application.OpenURL(FACEBOOK_URL+ "?app_id=" + FACEBOOK_APP_ID
            + "&link=" + WWW.EscapeURL(linkParameter)
            + "&name=" + WWW.EscapeURL(nameParameter)
            + "&caption=" + WWW.EscapeURL(captionParameter)
            + "&description=" + WWW.EscapeURL(descriptionParameter)
            + "&redirect_uri=" + WWW.EscapeURL(redirectParameter));
    }
	
	/// <summary>
	/// Does nothing when gameConfigs.mee is null. Otherwise it also hides the buttons that
	/// ShowMenuElements shows.
	/// </summary>
	void ShowAd(){
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}
}
