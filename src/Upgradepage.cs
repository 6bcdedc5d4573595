/*
 * Slides and fades the pieces of one screen into view and back out with iTween, and sets
 * Menu.isupgrade to record whether that screen is showing. Awake stores this instance in the
 * static mee field and finds each piece by its name in the scene. Upgradeup and Upgradedown then
 * queue timed tweens on those pieces. The pieces must exist and be active when Awake runs, because
 * GameObject.Find only returns active objects.
 */
using UnityEngine;

public class Upgradepage : MonoBehaviour {

	/// <summary>
	/// Static handle to the instance set in Awake, so other code can call Upgradeup or Upgradedown
	/// without holding a reference. If more than one instance wakes, the last one to run Awake is
	/// kept.
	/// </summary>
	public static Upgradepage mee;

	/// <summary>
	/// Each reference is filled once in Awake by GameObject.Find. A name with no active match
	/// leaves its field null.
	/// </summary>
	private GameObject Upgradetitle;
	private GameObject Upgradehome;
	private GameObject Upgrademoregames;
	private GameObject Footerup;
	private GameObject Footerdown;
	private GameObject Upgradedetails;
	private GameObject Upgradebuy;
	private GameObject Select;
	private GameObject Status;
	private GameObject Next;
	private GameObject Previous;
	private GameObject Trainname;
	private GameObject Money;
	private GameObject Cash;


	/// <summary>
	/// Awake runs before any Start, so the references are set before a Start method elsewhere could
	/// call through mee.
	/// </summary>
	void Awake () {
		mee=this;
		Cash = GameObject.Find ("Cash");
		Upgradetitle = GameObject.Find ("Upgradetitle");
		Upgradehome = GameObject.Find ("Upgradehome");
		Upgrademoregames = GameObject.Find ("Upgrademoregames");
		Footerup = GameObject.Find ("Footerup");
		Footerdown = GameObject.Find ("Footerdown");
		Upgradedetails = GameObject.Find ("Upgradedetails");
		Upgradebuy = GameObject.Find ("Upgradebuy");
		Select = GameObject.Find ("Select");
		Status = GameObject.Find ("Status");
		Next = GameObject.Find ("Next");
		Previous = GameObject.Find ("Previous");
		Trainname = GameObject.Find ("Trainname");
		Money = GameObject.Find ("Money");
	}

	void Start () {

	}
	
	/// <summary>
	/// Sets the flag first, then queues every tween at once. Each tween waits for its own delay, so
	/// the pieces arrive in stages. Footerdown, Upgradedetails and Upgradebuy start at 0.75 s, the
	/// title at 1.25 s, and home, moregames and Footerup at 1.5 s. Money and Cash start at 2 s.
	/// Each takes 0.5 s, so the screen is complete 2.5 s after the call. A MoveTo given only "y"
	/// changes only that axis and leaves x and z as they are.
	/// </summary>
	public void Upgradeup() {

		Menu.isupgrade = true;
		iTween.MoveTo (Upgradetitle, iTween.Hash ("y", .95,
		                                          "time", 0.5,
		                                          "delay", 1.25,
		                                          "easetype", "easeOutExpo"));
		iTween.MoveTo (Upgradehome, iTween.Hash ("y", .07,
		                                         "time", 0.5,
		                                         "delay", 1.5,
		                                         "easetype", "easeOutExpo"));
		iTween.MoveTo (Upgrademoregames, iTween.Hash ("y", .07,
		                                              "time", 0.5,
		                                              "delay", 1.5,
		                                              "easetype", "easeOutExpo"));
		iTween.MoveTo (Footerup, iTween.Hash ("y", .88,
		                                      "time", 0.5,
		                                      "delay", 1.5,
		                                      "easetype", "easeOutExpo"));
		iTween.MoveTo (Footerdown, iTween.Hash ("y", .005,
		                                        "time", 0.5,
		                                        "delay", 0.75,
		                                        "easetype", "easeOutExpo"));
		// This piece moves along x rather than y, so it slides in sideways to x = 0.72.
		iTween.MoveTo (Upgradedetails, iTween.Hash ("x", .72,
		                                         "time", 0.5,
		                                         "delay", 0.75,
		                                         "easetype", "easeOutExpo"));
		iTween.MoveTo (Upgradebuy, iTween.Hash ("y", .4,
		                                        "time", 0.5,
		                                        "delay", 0.75,
		                                        "easetype", "easeOutExpo"));
		// These five tweens take 0.01 s after a 0.5 s delay, so they snap into place at about 0.51
		// s. That is before the earliest FadeTo starts at 0.75 s, so each piece is already in
		// position while its alpha rises from the 0 that Upgradedown leaves.
		iTween.MoveTo (Select, iTween.Hash ("y", .405,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeOutExpo"));
		iTween.MoveTo (Status, iTween.Hash ("y", .4,
		                                        "time", 0.01f,
		                                        "delay", .5,
		                                        "easetype", "easeOutExpo"));
		iTween.MoveTo (Next, iTween.Hash ("y", .31,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeOutExpo"));
		iTween.MoveTo (Previous, iTween.Hash ("y", .31,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeOutExpo"));
		iTween.MoveTo (Trainname, iTween.Hash ("y", .314,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeOutExpo"));
		// The fades are staggered by piece. Trainname starts at 0.75 s, Select and Next at 1.25 s,
		// and Status and Previous at 1.5 s. Each reaches full alpha 0.5 s after its delay.
		iTween.FadeTo (Select, iTween.Hash ("alpha", 1,
		                                    "time", 0.5,
		                                    "delay", 1.25,
		                                    "easetype", "easeOutExpo"));
		iTween.FadeTo (Status, iTween.Hash ("alpha", 1,
		                                    "time", 0.5,
		                                    "delay", 1.5,
		                                    "easetype", "easeOutExpo"));
		iTween.FadeTo (Next, iTween.Hash ("alpha", 1,
		                                    "time", 0.5,
		                                    "delay", 1.25,
		                                    "easetype", "easeOutExpo"));
		iTween.FadeTo (Previous, iTween.Hash ("alpha", 1,
		                                    "time", 0.5,
		                                    "delay", 1.5,
		                                    "easetype", "easeOutExpo"));
		iTween.FadeTo (Trainname, iTween.Hash ("alpha", 1,
		                                    "time", 0.5,
		                                    "delay", 0.75,
		                                    "easetype", "easeOutExpo"));
		// Money and Cash come in last, at 2 s, after every other piece has begun moving.
		iTween.MoveTo (Money, iTween.Hash ("y", .92,
		                                   "time", 0.5,
		                                   "delay", 2,
		                                   "easetype", "easeOutExpo"));
		iTween.MoveTo (Cash, iTween.Hash ("y", .99,
		                                   "time", 0.5,
		                                   "delay", 2,
		                                   "easetype", "easeOutExpo"));
	}

	/// <summary>
	/// Clears the flag at once, so anything that reads Menu.isupgrade sees false during the 0.5 s
	/// before the pieces start to leave. The easeInExpo easing starts slowly and speeds up on the
	/// way out, which mirrors the easeOutExpo used on the way in.
	/// </summary>
	public void Upgradedown() {

		Menu.isupgrade=false;
		// Most pieces go to y = 1.5 or -1.5 over 0.25 s after a 0.5 s delay, so the screen is
		// cleared 0.75 s after the call. Upgradedetails leaves along x, as it arrived.
		iTween.MoveTo (Upgradetitle, iTween.Hash ("y", 1.5,
		                                          "time", 0.25,
		                                          "delay", 0.5,
		                                          "easetype", "easeInExpo"));
		iTween.MoveTo (Upgradehome, iTween.Hash ("y", -1.5,
		                                         "time", 0.25,
		                                         "delay", 0.5,
		                                         "easetype", "easeInExpo"));
		iTween.MoveTo (Upgrademoregames, iTween.Hash ("y", -1.5,
		                                              "time", 0.25,
		                                              "delay", 0.5,
		                                              "easetype", "easeInExpo"));
		iTween.MoveTo (Footerup, iTween.Hash ("y", 1.5,
		                                      "time", 0.25,
		                                      "delay", 0.5,
		                                      "easetype", "easeInExpo"));
		iTween.MoveTo (Footerdown, iTween.Hash ("y", -1.5,
		                                        "time", 0.25,
		                                        "delay", 0.5,
		                                        "easetype", "easeInExpo"));
		iTween.MoveTo (Upgradedetails, iTween.Hash ("x", 1.5,
		                                         "time", 0.25,
		                                         "delay", 0.5,
		                                         "easetype", "easeInExpo"));
		iTween.MoveTo (Upgradebuy, iTween.Hash ("y", -1.5,
		                                        "time", 0.25,
		                                        "delay", 0.5,
		                                        "easetype", "easeInExpo"));
		// Select waits 0.51 s while the other four snapping pieces wait 0.5 s. All of them jump
		// out in 0.01 s.
		iTween.MoveTo (Select, iTween.Hash ("y", -1.5,
		                                    "time", 0.01f,
		                                    "delay", .51,
		                                    "easetype", "easeInExpo"));
		iTween.MoveTo (Status, iTween.Hash ("y", -1.5,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeInExpo"));
		iTween.MoveTo (Next, iTween.Hash ("y", -1.5,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeInExpo"));
		iTween.MoveTo (Previous, iTween.Hash ("y", -1.5,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeInExpo"));
		iTween.MoveTo (Trainname, iTween.Hash ("y", -1.5,
		                                    "time", 0.01f,
		                                    "delay", .5,
		                                    "easetype", "easeInExpo"));
		// Each of these five pieces fades to alpha 0 in 0.01 s at 0.35 s, so it is invisible by
		// about 0.36 s. It then jumps away at 0.5 s, so the piece disappears in place rather than
		// being seen to jump. This also leaves alpha at 0 for the fade-in in Upgradeup.
		iTween.FadeTo (Select, iTween.Hash ("alpha", 0,
		                                    "time", 0.01f,
		                                    "delay", .35,
		                                    "easetype", "easeInExpo"));
		iTween.FadeTo (Status, iTween.Hash ("alpha", 0,
		                                    "time", 0.01f,
		                                    "delay", .35,
		                                    "easetype", "easeInExpo"));
		iTween.FadeTo (Next, iTween.Hash ("alpha", 0,
		                                    "time", 0.01f,
		                                    "delay", .35,
		                                    "easetype", "easeInExpo"));
		iTween.FadeTo (Previous, iTween.Hash ("alpha", 0,
		                                    "time", 0.01f,
		                                    "delay", .35,
		                                    "easetype", "easeInExpo"));
		iTween.FadeTo (Trainname, iTween.Hash ("alpha", 0,
		                                    "time", 0.01f,
		                                    "delay", .35,
		                                    "easetype", "easeInExpo"));
		// Money and Cash leave upward on the same 0.5 s delay and 0.25 s time as the rest, unlike
		// their later entry.
		iTween.MoveTo (Money, iTween.Hash ("y", 1.5,
		                                   "time", 0.25f,
		                                   "delay", 0.5,
		                                   "easetype", "easeInExpo"));
		iTween.MoveTo (Cash, iTween.Hash ("y", 1.5,
		                                   "time", 0.25f,
		                                   "delay", 0.5,
		                                   "easetype", "easeInExpo"));
	}
}
