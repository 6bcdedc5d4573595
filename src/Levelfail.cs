/*
 * Shows the level-failed panel when the level was not saved as completed. Start marks the level
 * failed, pushes the driving controls off screen, resizes its own child textures, slides and fades
 * the panel in with iTween and schedules Showad. Update forwards each left-button press to
 * clickcontrol, which loads the Menu scene for Home or reloads the current scene for Restart.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour {
	void Start () {
		// Keeps a failure from showing after a win was already saved; only then is the failed flag
		// that Levelcomplete reads set.
		if(PlayerPrefs.GetString("isLevelCompleted") != "true") {
		PlayerPrefs.SetString("isLevelFailed", "true");
			// GUITexture positions are viewport fractions, so x=10 places these controls well
			// outside the visible 0..1 range.
			GameObject.Find("Left").transform.position = new Vector3(10f,0f,0f);	
			GameObject.Find("Accel").transform.position = new Vector3(10f,0f,0f);
			GameObject.Find("Right").transform.position = new Vector3(10f,0f,0f);
			GameObject.Find("Basetexture").transform.position = new Vector3(10f,0f,0f);	
			
			
			foreach(Transform child in transform) {
			
				Guitexscale.buttoncalculations(child.GetComponent<GUITexture>().pixelInset.width,child.GetComponent<GUITexture>().pixelInset.height,1280,720);
           		child.GetComponent<GUITexture>().pixelInset = new Rect(0, 0, Screen.width/Guitexscale.ydashval, Screen.width/Guitexscale.zval);
			}
			GameObject.Find("Bg").GetComponent<GUITexture>().pixelInset = new Rect(0,0,Screen.width, Screen.height);
			iTween.MoveTo(GameObject.Find("Title").gameObject, iTween.Hash("y",0.63, "time",.1F, "delay",.1, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Home").gameObject, iTween.Hash("y",0.325, "time",.1F, "delay",.15, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Moregames").gameObject, iTween.Hash("y",0.2, "time",.1F, "delay",.18, "easetype","easeOutExpo"));
			iTween.MoveTo(GameObject.Find("Restart").gameObject, iTween.Hash("y",0.45, "time",.1F, "delay",.17, "easetype","easeOutExpo"));
			
			iTween.FadeTo(GameObject.Find("Box").gameObject,iTween.Hash("alpha", 1, "time",.1F, "delay",.2, "easetype","easeOutExpo"));
			iTween.FadeTo(GameObject.Find("Bg").gameObject,iTween.Hash("alpha", 0.5, "time",.1F, "delay",.12, "easetype","easeOutExpo"));
			Invoke("Showad",0.64f);
		}
	}

	void Showad() {
		if(gameConfigs.mee) {
			gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page,2);
			PlusButtonsAPIExample.mee.HideButtons();
		}
	}
		
	void Update () {
		if(Input.GetMouseButtonDown(0)) {
				clickcontrol(Input.mousePosition);
			}
	}
	
	void clickcontrol(Vector2 pos) {
		
		if (GameObject.Find("Home").GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
			Application.LoadLevel("Menu");
		}
		if (GameObject.Find("Restart").GetComponent<GUITexture>().GetScreenRect().Contains(pos)) {
			// Reloads whichever scene is open, replaying the level from its start.
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
}
