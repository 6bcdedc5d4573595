/*
 * Shows the level-complete panel. Start checks the saved win flags, advances the stored unlock
 * counters, then resizes and animates the panel elements with iTween. It fills the score,
 * earned-cash and total-money texts, credits the cash to PlayerPrefs, submits the money to the
 * leaderboard and schedules Showad. Update passes each left-button press to clickcontrol, which
 * hit-tests the Next and Restart textures and loads a scene.
 */
using UnityEngine;

public class Levelcomplete : MonoBehaviour {
	public Transform Levelgroup;
	private GameObject Levelscore;
	private GameObject Totalscore;
	private GameObject Cash;
	
	public GUITexture runrun3d2Gui;
	
	private float buildTexPageWidth = 1280;
	private float buildTexPageHeight = 800;

    /// <summary>
    /// Scales a texture's inset by its ratio to the 1280x800 reference: on a 1920x1200 screen a
    /// 640x400 texture becomes 960x600.
    /// </summary>
    void GuiTextureSizer(GUITexture guitextureName, float textureWidth, float textureHeight){
		guitextureName.pixelInset = new Rect(0, 0, (Screen.width)*(textureWidth/buildTexPageWidth), (Screen.height)*(textureHeight/buildTexPageHeight));
	}

	void Start () {
		// Advances the counter only for a completed level, as the check below.
		if(LevelSelection.clickedLevel >= PlayerPrefs.GetInt("unlockLevels") && PlayerPrefs.GetString("isLevelCompleted") == "true" && PlayerPrefs.GetString("isLevelFailed") == "false"){
			PlayerPrefs.SetInt("unlockLevels",PlayerPrefs.GetInt("unlockLevels") + 1);
		}
		// Both saved string flags must match exactly; otherwise no sound, animation or reward
		// runs, but the time scale below is still reset.
		if(PlayerPrefs.GetString("isLevelCompleted") == "true" && PlayerPrefs.GetString("isLevelFailed") == "false") {
			GetComponent<AudioSource>().Play ();
			Levelscore = GameObject.Find("Levelscore");
			Totalscore = GameObject.Find("Totalscore");
			Cash = GameObject.Find("Cash");
			
			
			foreach(Transform child in Levelgroup) {

				// Each child needs a GUITexture. The new inset width and height both divide
				// Screen.width, so the height does not follow the screen height.
				Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280,720);
           		child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/Guitexscale.ydashval, Screen.width/Guitexscale.zval);
			}

			iTween.FadeTo(GameObject.Find("Bg").gameObject,iTween.Hash("alpha", 0.5, "time",.1F, "delay",.1, "easetype","easeInExpo"));

			iTween.MoveTo(GameObject.Find("Next").gameObject, iTween.Hash("y",0.08, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y",0.08, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y",0.08, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Scorepopup").gameObject, iTween.Hash("y",0.03, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Gametext").gameObject, iTween.Hash("y",0.67, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Facebook").gameObject, iTween.Hash("y",0.29, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(runrun3d2Gui.gameObject, iTween.Hash("y",0.38, "time",.1, "delay",.15, "easetype","easeOutExpo"));
			

			GameObject.Find("Bg").GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width, Screen.height);
			
			iTween.MoveTo(Levelscore, iTween.Hash("x",0.4, "time",.1, "delay",.1, "easetype","easeOutExpo"));
			iTween.MoveTo(Totalscore, iTween.Hash("x",0.4, "time",.1, "delay",.1, "easetype","easeOutExpo"));
			iTween.MoveTo(Cash, iTween.Hash("x",0.4, "time",.1, "delay",.1, "easetype","easeOutExpo"));
			
			// Integer division: a 1280-pixel-wide screen gives a font size of 25.
			Levelscore.GetComponent<GUIText>().fontSize = Screen.width/50;
			Totalscore.GetComponent<GUIText>().fontSize = Screen.width/50;
			Cash.GetComponent<GUIText>().fontSize = Screen.width/50;
			
			Levelscore.GetComponent<GUIText>().text = ""+Leveltarget.mee.Levelscore;
			
			// Advances the stored unlock count only when this level is the highest unlocked one,
			// so replaying an earlier level leaves it unchanged.
			if(Leveltarget.currentlevel == PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)) {
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)+1);
			}
			
			
			float cashtotal=0;
			
			// A Finishedtime above half of Timeseconds pays 2.5x the score, otherwise 2x: a score
			// of 100 yields 250 or 200.
			if(Leveltarget.mee.Finishedtime > Leveltarget.mee.Timeseconds/2) {
				cashtotal = (Leveltarget.mee.Levelscore*2.5f);
			}
			else {
				cashtotal = (Leveltarget.mee.Levelscore*2f);
			}
			Totalscore.GetComponent<GUIText>().text = ""+cashtotal;
			
			// The cast truncates, so a score of 3 at 2.5x (7.5) adds 7 to the saved money.
			PlayerPrefs.SetInt(gameEnum.Money, PlayerPrefs.GetInt(gameEnum.Money) + (int)cashtotal);
			
			Cash.GetComponent<GUIText>().text = ""+PlayerPrefs.GetInt(gameEnum.Money);

			// The leaderboard receives the accumulated money balance, not this level's score.
			Prime31.PlayGameServices.submitScore(GSConfig.LeaderBoardID, PlayerPrefs.GetInt(gameEnum.Money));
			GSConfig.checkAchievments();


			Invoke("Showad",0.64f);
		}

		Time.timeScale = 1f;
		if(Time.timeScale <= 1f) {
			Time.timeScale = 1f;
			print ("time " + Time.timeScale);
		}
	}

	/// <summary>
	/// Delayed by the Invoke in Start. When gameConfigs.mee is missing, only the log line runs.
	/// </summary>
	void Showad() {
		if(gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
		print(" add in Level complete");
	}

		
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
				clickcontrol(Input.mousePosition);
			}
	}
	
	void clickcontrol(Vector2 pos) {
		
		if (runrun3d2Gui.GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
		}
		
		// Level 10 clears Menu.islevelcomplete before returning to level selection; every other
		// level sets it.
		if (GameObject.Find("Next").GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
			if(Leveltarget.currentlevel != 10) {
				Menu.islevelcomplete = true;
			}
			else {
				Menu.islevelcomplete = false;
			}
			
			Application.LoadLevel("LevelSelection");
		}
		if (GameObject.Find("Restart").GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
			Application.LoadLevel("Menu");
		}
		
		if (GameObject.Find("Facebook").GetComponent<GUITexture>().HitTest(pos)) {
		}
	}
}
