/*
 * Animates a level-selection screen in and out with iTween and no per-frame logic. Start caches
 * each screen element by scene name and publishes the instance through the static mee so other
 * scripts can call Levelsup and Levelsdown. Levelsup queues delayed tweens that hide the menu
 * background, slide the header, footer and controls in, and then dim each level tile by the
 * unlocked count stored in PlayerPrefs. Levelsdown queues tweens that push everything off to y =
 * ±1.5 and bring the menu background back. Both methods also flip Menu.inlevel, so that flag reads
 * true from the moment Levelsup is called.
 */
using UnityEngine;

public class Levels : MonoBehaviour {

	/// <summary>
	/// Stays null until Start runs, so a caller that reaches it earlier gets nothing.
	/// </summary>
	public static Levels mee;
	GameObject Level1;
	GameObject Level2;
	GameObject Level3;
	GameObject Level4;
	GameObject Level5;
	GameObject Level6;
	GameObject Level7;
	GameObject Level8;
	GameObject Level9;
	GameObject Level10;
	GameObject Levelbg;
	GameObject Menubg;
	GameObject Leveltitle;
	GameObject Levelhome;
	GameObject Levelmoregames;
	GameObject Levelbox;
	GameObject Levelnext;
	GameObject Levelprevious;
	GameObject Levelplay;
	GameObject Footerup;
	GameObject Footerdown;
	
	/// <summary>
	/// Every field is filled here by exact scene name; GameObject.Find returns null for objects
	/// that are missing or inactive at this moment, and both show and hide methods pass these
	/// fields straight to iTween.
	/// </summary>
	void Start () {
		mee = this;
		Levelbg = GameObject.Find ("Levelbg");	
		Menubg = GameObject.Find ("Menubg");
		Leveltitle = GameObject.Find ("Leveltitle");		
		Levelhome = GameObject.Find ("Levelhome");		
		Levelmoregames = GameObject.Find ("Levelmoregames");		
		Levelbox = GameObject.Find ("Levelbox");		
		Levelnext = GameObject.Find ("Levelnext");		
		Levelprevious = GameObject.Find ("Levelprevious");		
		Levelplay = GameObject.Find ("Levelplay");
		Footerup = GameObject.Find("Footerup");
		Footerdown = GameObject.Find("Footerdown");
		// Tiles Level1 to Level10 follow the "Level" + number naming that the unlock loop in
		// Levelsup relies on when it looks them up again by name.
		Level1 = GameObject.Find ("Level1");
		Level2 = GameObject.Find ("Level2");
		Level3 = GameObject.Find ("Level3");
		Level4 = GameObject.Find ("Level4");
		Level5 = GameObject.Find ("Level5");
		Level6 = GameObject.Find ("Level6");
		Level7 = GameObject.Find ("Level7");
		Level8 = GameObject.Find ("Level8");
		Level9 = GameObject.Find ("Level9");
		Level10 = GameObject.Find ("Level10");
	}
	
	
	void Update () {

	}
	
	/// <summary>
	/// Every tween is queued at once and ordered only by its delay, so the screen builds up over
	/// about two seconds: background at 0.25 s, title at 1 s, tiles and footer at 1.25 s, unlock
	/// dimming at 1.5 s, controls at 1.75 to 1.95 s, tile positions at 2 s.
	/// </summary>
	public void Levelsup()
	{
		Menu.inlevel = true;
		// With a 0.01 s duration these two calls act as an instant snap of the background to y 0
		// and full transparency at the 0.25 s mark.
		iTween.MoveTo (Levelbg, iTween.Hash ("y", 0, "time", 0.01f, "delay", 0.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Levelbg, iTween.Hash ("alpha", 0, "time", 0.01f, "delay", 0.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Menubg, iTween.Hash ("alpha", 0, "time", 1f, "delay", 0.25, "easetype", "easeOutExpo"));
		iTween.MoveTo (Leveltitle, iTween.Hash ("y", 0.945, "time", 1f, "delay", 1, "easetype", "easeOutExpo"));
		iTween.MoveTo (Levelhome, iTween.Hash ("y", 0.07, "time", 1f, "delay", 1.75, "easetype", "easeOutExpo"));
		iTween.MoveTo (Levelmoregames, iTween.Hash ("y", 0.07, "time", 1f, "delay", 1.75, "easetype", "easeOutExpo"));
		iTween.MoveTo (Levelbox, iTween.Hash ("y", 0.30, "time", 1f, "delay", 1.85, "easetype", "easeOutExpo"));
		iTween.MoveTo (Levelnext, iTween.Hash ("y", 0.23, "time", 0.01f, "delay", 1.95, "easetype", "easeOutExpo"));
		iTween.MoveTo (Levelprevious, iTween.Hash ("y", 0.23, "time", 0.01f, "delay", 1.95, "easetype", "easeOutExpo"));
		iTween.FadeTo (Levelplay, iTween.Hash ("alpha", 1, "time", 0.1f, "delay", 1.95, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level1, iTween.Hash ("alpha", 1, "time", 0.4, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level2, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level3, iTween.Hash ("alpha", 1, "time", 0.55, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level4, iTween.Hash ("alpha", 1, "time", 0.6, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level5, iTween.Hash ("alpha", 1, "time", 0.65, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level6, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level7, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level8, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level9, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level10, iTween.Hash ("alpha", 1, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.MoveTo (Footerup, iTween.Hash ("y", 0.88, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		iTween.MoveTo (Footerdown, iTween.Hash ("y", 0.01, "time", 0.5, "delay", 1.25, "easetype", "easeOutExpo"));
		// Runs from 1 s to 1.5 s, so the box is already transparent before its slide-in starts at
		// 1.85 s.
		iTween.FadeTo(Levelbox, iTween.Hash ("alpha",0f, "time", 0.5, "delay",1, "easetype", "easeOutExpo"));	
		// The previous button is dimmed to 0.2 at 0.3 s, long before it moves into place at 1.95
		// s.
		iTween.FadeTo(Levelprevious, iTween.Hash ("alpha",0.2, "time", 0.3, "delay", 0.3, "easetype", "easeOutExpo"));

		// A 0.001 s duration at a 2 s delay places every tile after the fades have started; the
		// heights repeat the pattern 0.673, 0.4, 0.6, 0.4, 0.673 for tiles 1 to 5 and again for 6
		// to 10.
		iTween.MoveTo (Level1.gameObject, iTween.Hash ("y", 0.673, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level2.gameObject, iTween.Hash ("y", 0.4, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level3.gameObject, iTween.Hash ("y", 0.6, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level4.gameObject, iTween.Hash ("y", 0.4, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));			
		iTween.MoveTo (Level5.gameObject, iTween.Hash ("y", 0.673, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level6.gameObject, iTween.Hash ("y", 0.673, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level7.gameObject, iTween.Hash ("y", 0.4, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level8.gameObject, iTween.Hash ("y", 0.6, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		iTween.MoveTo (Level9.gameObject, iTween.Hash ("y", 0.4, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));			
		iTween.MoveTo (Level10.gameObject, iTween.Hash ("y", 0.673, "time", 0.001f, "delay", 2, "easetype", "easeOutExpo"));	
		// i runs 1 to 10, matching the ten tile names, and these fades start at 1.5 s while some
		// fade-to-1 tweens from above are still running (Level5 runs 1.25 s to 1.9 s).
		for (int i = 1; i < 11; i++)
		{
			// Tiles numbered up to the stored count get alpha 0.5 and the rest 0.2; with
			// LevelsUnlocked = 3, tiles 1 to 3 end at 0.5 and 4 to 10 at 0.2. GetInt returns 0
			// when the key is absent, which dims all ten tiles.
			if(i<=PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
			{
				iTween.FadeTo(GameObject.Find ("Level"+ i), iTween.Hash("alpha", 0.5, "time", 0.5, "delay", 1.5, "easeType", "easeOutExpo"));
			}
			else
			{
				iTween.FadeTo(GameObject.Find ("Level"+ i), iTween.Hash("alpha", 0.2, "time", 0.5, "delay", 1.5, "easeType", "easeOutExpo"));
			}
		}
	}
	
	/// <summary>
	/// Hides the screen much faster than Levelsup shows it: most pieces leave between 0.25 s and
	/// 0.65 s, and only the background's final fade waits until 2.25 s.
	/// </summary>
	public void Levelsdown()
	{
		Menu.inlevel = false;
		// The background slides below the screen at 0.25 s, but its fade to 0 is delayed to 2.25
		// s, after every other tween here has finished.
		iTween.MoveTo (Levelbg, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.25, "easetype", "easeInExpo"));
		iTween.FadeTo (Levelbg, iTween.Hash ("alpha", 0, "time", 0.25f, "delay", 2.25, "easetype", "easeInExpo"));
		// Restores the menu background to alpha 0.4 almost at once, at 0.05 s, whereas Levelsup
		// faded it to 0.
		iTween.FadeTo (Menubg, iTween.Hash ("alpha", 0.4f, "time", 0.01f, "delay", 0.05, "easetype", "easeInExpo"));
		iTween.MoveTo (Leveltitle, iTween.Hash ("y", 1.5, "time", 0.25f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo (Levelhome, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo (Levelmoregames, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo (Levelplay, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.5, "easetype", "easeInExpo"));
		iTween.MoveTo (Levelbox, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.25, "easetype", "easeInExpo"));
		// A 0.01 s duration makes the next and previous buttons jump off screen rather than slide.
		iTween.MoveTo (Levelnext, iTween.Hash ("y", -1.5, "time", 0.01f, "delay", 0.5, "easetype", "easeOutExpo"));
		iTween.MoveTo (Levelprevious, iTween.Hash ("y", -1.5, "time", 0.01f, "delay", 0.5, "easetype", "easeOutExpo"));
		// Tiles move off only at 0.65 s, after the staggered fades below have taken them to alpha
		// 0.
		iTween.MoveTo (Level1.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level2.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level3.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level4.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level5.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level6.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level7.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level8.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level9.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Level10.gameObject, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));		
		iTween.MoveTo (Footerup, iTween.Hash ("y", 1.5, "time", 0.25f, "delay", 0.65, "easetype", "easeInExpo"));
		iTween.MoveTo (Footerdown, iTween.Hash ("y", -1.5, "time", 0.25f, "delay", 0.5, "easetype", "easeInExpo"));
		// Fade delays step by 0.05 s for tiles 1 to 5 and repeat for 6 to 10, so tiles 1 and 6, 2
		// and 7 and so on vanish together, from 0.05 s to 0.25 s.
		iTween.FadeTo (Level1, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.05, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level2, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.1, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level3, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.15, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level4, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.2, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level5, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.25, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level6, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.05, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level7, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.1, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level8, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.15, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level9, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.2, "easetype", "easeOutExpo"));
		iTween.FadeTo (Level10, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.25, "easetype", "easeOutExpo"));
		// The play button fades out at 0.25 s, so it is already invisible when it moves down at
		// 0.5 s.
		iTween.FadeTo (Levelplay, iTween.Hash ("alpha", 0, "time", 0.1f, "delay", 0.25, "easetype", "easeOutExpo"));
	}
}
