/*
 * Slides its object to y 0 (up) or y -1.5 (down) with iTween, 0.25 s after a 0.5 s delay.
 */
using UnityEngine;

public class Storepage : MonoBehaviour {

	public static Storepage mee;

	void Start () {
		mee = this;
	}

	public void Storeup () {
		iTween.MoveTo (gameObject, iTween.Hash ("y", 0, "time", 0.25, "delay", 0.5, "easetype", "easeOutExpo"));
	}

	public void Storedown () {
		iTween.MoveTo (gameObject, iTween.Hash ("y", -1.5, "time", 0.25, "delay", 0.5, "easetype", "easeInExpo"));
	}
}
