/*
 * Runs one level scene: it plays an opening bell-and-horn sequence and keeps the driving controls
 * hidden for the first 8 seconds. After that it counts down the level timer and draws the time,
 * speed and points HUD. Each frame, a tap is tested against the horn, bell, pause-menu and
 * tutorial-hint textures. Other scripts reach it through the static mee and static flags, and call
 * Checklevelcomplete and Checkcrash. Finishing loads Levelcomplete, and a crash or the timer
 * reaching zero loads LevelFailed.
 */
using UnityEngine;
using System.Collections;
using System;

public class Leveltarget : MonoBehaviour
{

	public AudioClip bellSound1, hornSound1, hornSound2;
	public TextMesh speedTxt;
	/// <summary>
	/// Value that Move.finishcount must equal for Checklevelcomplete to end the level.
	/// </summary>
	public int count;
	public Transform pausesetup;
	private Texture2D pause;
	private Texture2D Timerbg;
	/// <summary>
	/// Set by the first Checkcrash so that the fail coroutine starts only once per scene load.
	/// </summary>
	private bool isonetime = false;
	/// <summary>
	/// Set by waitforcontrol after 8 s; OnGUI draws and checks the timer only once this is true.
	/// </summary>
	private bool starttimer = false;
	/// <summary>
	/// These statics outlive scene loads, so Start and Awake reset them for every level.
	/// </summary>
	public static bool islevelcomplete;
	public static bool ispaused;
	public static int currentlevel;
	public GameObject speedoMeter, speedoMeterObj;

	/// <summary>
	/// Time allowance in seconds; Start copies it into targetseconds, which Update then counts
	/// down.
	/// </summary>
	public int Timeseconds;

	public GUITexture lightsBtn, hornBtn, bellBtn;
    public AudioClip hornSound;
    public AudioClip bellSound;
	Vector3 leftpos, rightpos , accelpos , basetex;
	public static Leveltarget mee;
	private GameObject Goodsobj;
	public static bool HornOn;
	
	public int Levelscore;
	public float Finishedtime;
	public static int SpeedLimit;
	public static int FailType;

	/// <summary>
	/// targetseconds is the remaining time; Update copies it into restSeconds, which OnGUI and
	/// Checklevelcomplete read.
	/// </summary>
	float guiTime, targetseconds;
	private float startTime;
	private float restSeconds;
	private int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	private float countDownSeconds;
	string text;
	GUIStyle myStyle = new GUIStyle ();
	Font myFont;
	public Color Timercolor;
	/// <summary>
	/// Gates the HUD and the pause button; ShowGui, the Close button and HidePause set it, and hide
	/// and ShowPause clear it.
	/// </summary>
	private bool showingGui = false;
	/// <summary>
	/// Resets the static fail reason, speed limit and horn flag, since statics still hold the
	/// previous level's values.
	/// </summary>
	void Awake ()
	{
		lightsBtn.enabled = false;
		FailType = 0;
		SpeedLimit = 50;
		HornOn = false;

		print ("length of bell sound " + bellSound1.length);	
      
     StartCoroutine ("soundsManager");

		// Replaces any inspector value with the scene object named hornSoundBtn; this throws if
		// that object is absent.
		hornBtn = GameObject.Find ("hornSoundBtn").GetComponent<GUITexture> ();



	}


	/// <summary>
	/// Each clip starts one second before the previous one ends, so the three sounds overlap
	/// slightly.
	/// </summary>
	IEnumerator soundsManager(){


		AudioSource.PlayClipAtPoint (bellSound1, Camera.main.transform.position);
		yield return new WaitForSeconds(bellSound1.length - 1);
		
		AudioSource.PlayClipAtPoint (hornSound1, Camera.main.transform.position);
		yield return new WaitForSeconds(hornSound1.length - 1);

		AudioSource.PlayClipAtPoint (hornSound2, Camera.main.transform.position);



	}

	void Start ()
	{
		// Clears the level's points and result flags, because waitforlevelfail reads
		// isLevelCompleted from these prefs.
		PlayerPrefs.SetInt ("XPoints", 0);
		PlayerPrefs.SetString ("isLevelCompleted", "false");
		PlayerPrefs.SetString ("isLevelFailed", "false");

		Timerbg = Resources.Load ("TimerBG") as Texture2D;
		myFont = Resources.Load ("Font/Gobold Bold") as Font;

		mee = this;
		ispaused = false;
		
		targetseconds = Timeseconds;
		// Scene names are "LEVEL" followed by the number, as in the restart in clickcontrol, so the text
		// from index 5 on must parse as an int or Start throws.
		currentlevel = int.Parse (Application.loadedLevelName.Substring (5).ToString ());
		islevelcomplete = false;
		pause = Resources.Load ("Pause") as Texture2D;
		// Stretches the pause background to the full screen in pixels.
		GameObject.Find ("PauseBg").GetComponent<GUITexture> ().pixelInset = new Rect (0, 0, Screen.width, Screen.height);
		
		leftpos= GameObject.Find("Left").transform.position;
		accelpos= GameObject.Find("Accel").transform.position;
		rightpos= GameObject.Find("Right").transform.position;
		basetex= GameObject.Find("Basetexture").transform.position;
		hide ();
		// hide runs here and again inside waitforcontrol, so the controls stay off-screen during
		// the 8 s intro.
		StartCoroutine (waitforcontrol());
		
		if(GameObject.Find("Goods")!=null)
		{
			Goodsobj = GameObject.Find("Goods");
		}
		
		if(currentlevel==1)
		{

			iTween.FadeTo (GameObject.Find ("Speedlever"), iTween.Hash ("alpha", 0.50, "time", 0.5, "delay", 4, "easeType", "easeOutExpo"));
			// On level 1 the game is slowed at 9 s to show the speed lever hint. Tapping the hint
			// in clickcontrol restores normal speed.
			Invoke ("Pauseit", 9);

		}
		// gameConfigs is used only when its static mee is set.
		if (gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.INGAME_page ,2);
		}

		Invoke ("ShowGui", 8);
	}
	/// <summary>
	/// Moves the lever hint into view in viewport coordinates and slows time to 0.1 rather than
	/// stopping it. At that speed the pause button in OnGUI is refused, because it needs a
	/// timeScale above 0.1.
	/// </summary>
	void Pauseit()
	{
		GameObject.Find ("Speedlever").transform.position = new Vector3 (0.3f, 0.4f, 0);
		Time.timeScale = 0.1f;
	}
	
	void Update ()
	{
		// Speed is capped at 158 because it also sets the dial angle in degrees below.
		if (Move.Speed >= 158) {
			Move.Speed = 158;
		}
		speedoMeter.transform.localEulerAngles = new Vector3 (0, 0, Move.Speed);
		
		if (Input.GetMouseButtonDown (0)) {
			clickcontrol (Input.mousePosition);
			

			
		}
		// HornOn stays true only while the press that started on the horn button is held.
		if (Input.GetMouseButtonUp (0)) {
			HornOn = false;
		}
		
		

		
		
		
		// Time.deltaTime is scaled, so the countdown runs at a tenth of its speed during the hint
		// slowdown and stops while paused.
		if (!Move.changecamera && !islevelcomplete) {


			targetseconds -= Time.deltaTime;
			restSeconds = targetseconds;

		}
		
	}
	public void Checklevelcomplete()
	{
		if(Move.finishcount==count)
		{
			StartCoroutine(waitforlevelcomplete());
			// Finishedtime is the time left at the moment of finishing; the timer keeps running
			// during the 2 s delay that follows.
			Finishedtime=restSeconds;
			Debug.Log ("Level Completed");
			PlayerPrefs.SetString ("isLevelCompleted", "true");
			
		}		

	
	}
	public void Checkcrash()
	{
		print ("LevelfailIs levelcomplete" + islevelcomplete);
		if(!isonetime)
		{

			StartCoroutine(waitforlevelfail());
			isonetime=true;
		}
		

		
	}
	/// <summary>
	/// Moves the control groups to x = 10, well past the right edge in viewport space, and disables
	/// the Controller texture.
	/// </summary>
	public void hide()
	{
		speedoMeterObj.SetActive (false);
		GameObject.Find ("Controls").transform.position = new Vector3 (10, 0, 0);
		GameObject.Find ("Controllersetup").transform.position = new Vector3 (10, 0, 0);
		GameObject.Find ("Controller").GetComponent<GUITexture> ().enabled = false;

		showingGui = false;

	}
	/// <summary>
	/// Does not set showingGui; every caller sets it itself.
	/// </summary>
	void unhide()
	{

		speedoMeterObj.SetActive (true);
		GameObject.Find ("Controls").transform.position = new Vector3 (0, 0, 0);
		GameObject.Find ("Controllersetup").transform.position = new Vector3 (0, 0, 0);
		GameObject.Find ("Controller").GetComponent<GUITexture> ().enabled = true;
	}
	IEnumerator waitforlevelfail()
	{
		hide();
		yield return new WaitForSeconds(0.5f);
		Time.timeScale=1;
		// A level already marked complete, in the 2 s before islevelcomplete is set too, is not sent
		// to the failed screen.
		if(PlayerPrefs.GetString ("isLevelCompleted") != "true")
		{
			Application.LoadLevel ("LevelFailed");
		}
	}
	IEnumerator waitforlevelcomplete()
	{
		hide();
		// Drag.Isbrake is set before the 2 s wait.
		Drag.Isbrake=true;
		yield return new WaitForSeconds(2);
		// Setting this only after the wait leaves the timer running until the scene changes.
		islevelcomplete = true;
		
		
		Application.LoadLevel ("Levelcomplete");
	}

	IEnumerator waitforcontrol()
	{
		hide();
		// This 8 s delay matches the ShowGui Invoke in Start, so the controls and the HUD appear
		// together.
		yield return new WaitForSeconds(8);
		unhide();
		starttimer=true;
	}
	
	/// <summary>
	/// Each check is separate, with no else, so one tap can trigger several buttons. Rects are in
	/// screen pixels, matching Input.mousePosition.
	/// </summary>
	void clickcontrol(Vector2 pos)
	{
		
		if (hornBtn.GetScreenRect ().Contains (pos)) {
            AudioSource.PlayClipAtPoint (hornSound, Camera.main.transform.position);
			HornOn= true;
			Debug.Log ("Horn" + HornOn);
			
		}
		
		if (bellBtn.GetScreenRect ().Contains (pos)) {

            AudioSource.PlayClipAtPoint (bellSound, Camera.main.transform.position);
			
		}
		
		// Restores full speed, slides the pause items down to y = -1.5 below the screen, then
		// shows the controls and HUD again.
		if (GameObject.Find("Close").GetComponent<GUITexture>().GetScreenRect().Contains(pos))
		{
			Time.timeScale=1;

			iTween.FadeTo (GameObject.Find ("PauseBox").gameObject, iTween.Hash ("alpha", 0 , "time"  , 0.15f ,"delay" ,0.15,"easetype" , "easeInExpo"));
			iTween.FadeTo (GameObject.Find("PauseBg").gameObject, iTween.Hash ("alpha",  0 ,"time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo"));
			iTween.MoveTo(GameObject.Find("PauseTitle").gameObject, iTween.Hash("y",-1.5 ,"time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo" ));
			iTween.MoveTo(GameObject.Find("PauseHome").gameObject , iTween.Hash("y",-1.5 ,"time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo" ));
			iTween.MoveTo(GameObject.Find("PauseMoregames").gameObject , iTween.Hash("y",-1.5, "time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo" ));
			iTween.MoveTo(GameObject.Find("PauseRestart").gameObject , iTween.Hash("y",-1.5,"time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo" ));
			iTween.MoveTo(GameObject.Find("Sound").gameObject , iTween.Hash("y",-1.5,"time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo" ));
			iTween.MoveTo(GameObject.Find("Close").gameObject , iTween.Hash("y",-1.5, "time"  , 0.15f,"delay" ,0.15,"easetype" , "easeInExpo" ));
			unhide();
			ispaused=false;
			showingGui = true;


			



			
			
		}
		
		if (GameObject.Find ("PauseRestart").GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
			
			// Time.timeScale survives scene loads, so it is reset here, since it is 0 while
			// paused.
			Application.LoadLevel ("LEVEL" + currentlevel);
			Time.timeScale=1;

			
			
			
		}
		if (GameObject.Find ("PauseHome").GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
			Application.LoadLevel ("Menu");
			Time.timeScale=1;
			
			
		}
		

		// Dismissed hints are moved to (100, 100, 100) so that later taps no longer hit them.
		if(currentlevel==1)
		{
			if (GameObject.Find("Speedlever") && GameObject.Find("Speedlever").GetComponent<GUITexture>().HitTest(pos)) {
				Time.timeScale=1;
				iTween.FadeTo(GameObject.Find("Speedlever"), iTween.Hash("alpha",  0, "time"  , 0.25, "delay" ,0.15,"easeType" , "easeInExpo" ));
				GameObject.Find("Finger").gameObject.SetActive(false);
				GameObject.Find("Speedlever").gameObject.transform.position = new Vector3(100 ,100 ,100);
			}
			if (GameObject.Find("Brake") && GameObject.Find("Brake").GetComponent<GUITexture>().HitTest(pos)) {
				Time.timeScale=1;
				iTween.FadeTo(GameObject.Find("Brake"), iTween.Hash("alpha",  0 , "time"  , 0.25 ,"delay" ,0.15,"easeType" , "easeInExpo" ));
				GameObject.Find("Brake").gameObject.transform.position = new Vector3(100 ,100 ,100);
			}
			
		}
		
		if (currentlevel == 2) {
			if (GameObject.Find("Turntrack").GetComponent<GUITexture>().HitTest(pos)) {
				Time.timeScale=1;
				iTween.FadeTo(GameObject.Find("Turntrack"), iTween.Hash("alpha", 0, "time"  , 0.25 ,"delay" ,0.15,"easeType" , "easeInExpo" ));
				GameObject.Find("Turntrack").gameObject.transform.position = new Vector3(100 ,100 ,100);
				GameObject.Find("Finger").SetActive(false);
			}
			
		}
		
		if (currentlevel == 3) {
			// This hint is only faded, not moved, so later taps on the same spot still match and
			// set timeScale to 1.
			if (GameObject.Find("Traintrack").GetComponent<GUITexture>().HitTest(pos)) {
				Time.timeScale=1;
				iTween.FadeTo(GameObject.Find("Traintrack"), iTween.Hash("alpha",  0, "time"  , 0.25 , "delay" ,0.15,"easeType" , "easeInExpo" ));
			}
			
		}
		
		if (GameObject.Find("HornText") && GameObject.Find("HornText").GetComponent<GUITexture>().HitTest(pos)) {
			Time.timeScale=1;
			iTween.FadeTo(GameObject.Find("HornText"), iTween.Hash("alpha",  0 , "time",.25 , "delay" ,0.15,"easeType" , "easeInExpo" ));
		}
		
		
		
		
		
		
	}
	
	IEnumerator waitforpause () {
		yield return new WaitForSeconds(1);
		Time.timeScale = 0.0f;
		print ("pause");
	}


	void ShowGui () {
		showingGui = true;

	}


	/// <summary>
	/// The timer is rounded up. For example, a restSeconds of 75.3 gives 76, shown as 01:16. A
	/// value of 0.4 gives 1, shown as 00:01. Any value in (-1, 0] gives 0, which marks a crash with
	/// FailType 1.
	/// </summary>
	void OnGUI ()
	{
		if (showingGui) {
			if (!crashcheck.iscrashed && !islevelcomplete && !ispaused && starttimer) {
				myStyle.font = myFont;
				
				myStyle.normal.textColor = Color.yellow;
				// Font size follows screen width; a 900 px wide screen gives size 20.
				myStyle.fontSize = Screen.width/45;
				
				myStyle.fontStyle = FontStyle.Normal;
				roundedRestSeconds =  Mathf.CeilToInt(restSeconds);
				if (roundedRestSeconds == 0) {
					crashcheck.iscrashed = true;
					FailType = 1;
					Checkcrash ();
				}
				
				// Math.Abs keeps the digits positive if a negative count is ever shown.
				displaySeconds = Math.Abs(roundedRestSeconds % 60);
				displayMinutes = Math.Abs(roundedRestSeconds / 60);
				text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
				GUI.Label (new Rect (Screen.width * 0.145F, Screen.height * 0.005f, Screen.width / 3, Screen.width / 3), " " + text, myStyle);
				GUI.Label (new Rect (Screen.width * 0.06F, Screen.height * 0.005f, Screen.width / 3, Screen.width / 3), " " + Move.Speed.ToString (), myStyle);
				GUI.Label (new Rect (Screen.width * 0.25F, Screen.height * 0.005f, Screen.width / 3, Screen.width / 3), " " + PlayerPrefs.GetInt ("XPoints").ToString (), myStyle);
				
			}
		}
		
		
		// The pause button appears only while the HUD is showing, with no crash and no finished
		// level.
		if (!islevelcomplete && !crashcheck.iscrashed && showingGui && GUI.Button (new Rect (Screen.width / 1.1f, Screen.width / 60, (Screen.width / 20), (Screen.width / 20)), pause, myStyle)) {
			
			// Refuses a pause while time is already stopped or slowed to 0.1 for a hint.
			if (Time.timeScale > 0.1f) {
				ShowPause ();
			}
			
		}


	}
	
	/// <summary>
	/// The pause panel is activated before hide, and time is then frozen; HidePause undoes these
	/// same steps.
	/// </summary>
	void ShowPause ()
	{
		pausesetup.gameObject.SetActive (true);
		hide ();
		ispaused = true;
		Time.timeScale = 0;
		showingGui = false;
	}
	
	public void HidePause ()
	{
		Time.timeScale = 1;
		unhide ();
		ispaused = false;
		showingGui = true;
		pausesetup.gameObject.SetActive (false);
		
	}

	/// <summary>
	/// Toggles between the paused and running states according to ispaused.
	/// </summary>
	void CheckPause ()
	{
		if (ispaused) {
			HidePause ();
		}
		else if (!ispaused) {
			ShowPause ();
		}
	}
}
