/*
 * Animates a settings panel on and off screen with iTween tweens. Start finds the panel's scene
 * objects by name, caches them, and publishes the component through the static field. Settingsup
 * and Settingsdown then tween those cached objects, so Start must run before either is called.
 */
using UnityEngine;

public class Settings: MonoBehaviour
{	
	/// <summary>
	/// Set to this component in Start; null until then.
	/// </summary>
	public static Settings mee;

	private GameObject Bribevia;
	
	private GameObject Footerup;
	private GameObject Footerdown;
	
	private GameObject Sound;
	private GameObject Setmoregames;
	private GameObject Sethome;
	
	private GameObject Facebook;
	
	private GameObject Title;
	
	private GameObject promo;
	
	
	// Use this for initialization
	void Start () {
	
		mee = this;
		
		// GameObject.Find only returns active objects with this exact name, so each element must
		// be active in the scene when Start runs.
		Bribevia = GameObject.Find("Bribevia");
		Footerup = GameObject.Find("Footerup");
		Footerdown = GameObject.Find("Footerdown");
		
		Sound = GameObject.Find("Sound");
		Setmoregames = GameObject.Find("Setmoregames");
		Sethome = GameObject.Find("Sethome");
		
		Facebook = GameObject.Find("Facebook");
		
		Title = GameObject.Find("Settingstitle");
		
		promo = GameObject.Find("promo");
			
	}
	
	public void Settingsup() {
		
		// Staggered delays bring the elements in one after another: Bribevia moves almost at once,
		// then footers at 1.75s, buttons at 1.85–1.95s, Facebook and promo at 2.25s.
		iTween.MoveTo(Bribevia, iTween.Hash("y", 0.32, "time", 0.05, "delay", 0.05, "easetype", "easeOutExpo"));
		iTween.FadeTo(Bribevia,  iTween.Hash( "alpha", 0.5, "time", 1, "delay", 1.5,"easetype", "easeOutExpo"));
		
		iTween.MoveTo(Footerup, iTween.Hash("y", 0.88, "time", 0.25, "delay", 1.75, "easetype", "easeOutExpo"));
		iTween.MoveTo(Footerdown, iTween.Hash("y", 0.005, "time", 0.25, "delay", 1.75, "easetype", "easeOutExpo"));
		
		iTween.MoveTo( Sound, iTween.Hash("y", 0.07, "time", 0.25, "delay", 1.95, "easetype", "easeOutExpo"));
		iTween.MoveTo(Setmoregames.gameObject, iTween.Hash("y", 0.07, "time", 0.25, "delay", 1.85, "easetype", "easeOutExpo"));
		iTween.MoveTo(Sethome, iTween.Hash("y", 0.07, "time", 0.25, "delay", 1.95,  "easetype", "easeOutExpo"));
		
		iTween.MoveTo(Facebook, iTween.Hash("y", 0.32,  "time", 0.25, "delay", 2.25, "easetype", "easeOutExpo"));
		iTween.MoveTo(promo, iTween.Hash("y", 0.25,  "time", 0.25, "delay", 2.25, "easetype", "easeOutExpo"));
		
		iTween.MoveTo(Title, iTween.Hash("y", 0.94, "time", 1, "delay", 1.5, "easetype", "easeOutExpo"));
		// Facebook's fade starts at 3s, after its move ends at 2.5s (2.25s delay plus 0.25s).
		iTween.FadeTo(Facebook, iTween.Hash("alpha", 1f, "time", 0.25, "delay", 3, "easetype", "easeOutExpo"));
	}
	
	public void Settingsdown() {
		
		// Pieces leave to y -1.5, except Footerup and Title, which go to y 1.5, above the screen.
		// The longest delay plus duration is 0.5 + 0.29, so everything is gone by about 0.79s.
		iTween.MoveTo(Bribevia, iTween.Hash("y", -1.5, "time", 0.29f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.FadeTo(Bribevia,  iTween.Hash( "alpha", 0, "time", 0.2, "delay", 0.3, "easetype", "easeInExpo"));
		
		iTween.MoveTo(Footerup, iTween.Hash("y", 1.5, "time", 0.29f, "delay", 0.5,  "easetype", "easeInExpo"));		
		iTween.MoveTo(Footerdown, iTween.Hash("y", -1.5, "time", 0.25f, "delay", 0.3, "easetype", "easeInExpo"));
		
		iTween.MoveTo(Sound, iTween.Hash("y", -1.5, "time", 0.29f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo(Setmoregames, iTween.Hash("y", -1.5, "time", 0.29f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo(Sethome, iTween.Hash("y", -1.5, "time", 0.29f, "delay", 0.5,  "easetype", "easeInExpo"));
		
		iTween.MoveTo(Facebook, iTween.Hash("y", -1.5,  "time", 0.29f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo(promo, iTween.Hash("y", -1.5,  "time", 0.25, "delay", 0.25, "easetype", "easeOutExpo"));
		
		iTween.MoveTo(Title, iTween.Hash("y", 1.5, "time", 0.25, "delay", 0.25, "easetype", "easeInExpo"));
		
	}
	
	
}
