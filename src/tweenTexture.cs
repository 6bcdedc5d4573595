/*
 * Exposes a static handle to hide the object or to start, after 9 seconds, an endless bounce; an
 * object named Finger also fades.
 */
using UnityEngine;

public class tweenTexture : MonoBehaviour {
	float yLimit =  0.04f;

		private float moveto;
		bool moveUp = false;
		public static tweenTexture mee;
		void Start () {
		mee = this;
		}
		void Update () {
	}
	public void Relocate(){
			this.transform.position = new Vector3(100.0f,0.0f,0.0f);
	}
	public void Fistlevel(){
		Invoke ("tweenY", 9);
		if(name=="Finger"){

			iTween.FadeTo(gameObject,iTween.Hash("alpha",0.4,"time",0.001,"delay",9));

		}
	}
	/// <summary>
	/// Together with tweenY2 through OnComplete, loops 0.2 up then 0.2 down, 0.03 s per leg.
	/// </summary>
	void tweenY(){
		iTween.MoveTo(gameObject, iTween.Hash("y",transform.position.y+0.2f,"time",0.03f,"delay",0,"easetype","easeOutExpo","OnComplete","tweenY2"));
	}
	void tweenY2(){
		iTween.MoveTo(gameObject, iTween.Hash("y",transform.position.y-0.2f,"time",0.03f,"delay",0,"easetype","easeOutExpo","OnComplete","tweenY"));
	}
}
