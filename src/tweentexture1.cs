/*
 * Offers a static handle whose tweenagain starts an endless sideways shake, 0.1 right then back,
 * in 0.02 s legs.
 */
using UnityEngine;

public class tweentexture1 : MonoBehaviour {
	public static tweentexture1 mee;
	// Use this for initialization
	void Start () {
		mee = this;
	}

	public void tweenagain(){

		// Reissued every cycle, since tweenagain2 calls back into tweenagain on completion.
		iTween.FadeTo(gameObject,iTween.Hash("alpha",0.4,"time",0.001,"delay",1));
		iTween.MoveTo(gameObject, iTween.Hash("x",transform.position.x+0.1f,"time",0.02f,"delay",0.001,"easetype","easeOutExpo","OnComplete","tweenagain2"));
	}
	void tweenagain2(){
		iTween.MoveTo(gameObject, iTween.Hash("x",transform.position.x-0.1f,"time",0.02f,"delay",0.001,"easetype","easeOutExpo","OnComplete","tweenagain"));
	}
}
