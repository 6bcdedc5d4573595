/*
 * Plays a timed three-shot camera intro. Each shot fades in, puts the camera at a start transform,
 * tweens it with iTween over animTime and fades out three seconds later. Control then passes to
 * camfollow.
 */
using UnityEngine;

public class Intro : MonoBehaviour {

	public Transform[] animPosses;
	public Transform[] animFromPosses;
	public float animTime;
	int i=1;
	GameObject lookObj;
	bool canLookAt;
	// Use this for initialization
	void Start () {
		canLookAt=false;
		// Dashboard is sized before it is deactivated, because GameObject.Find does not return
		// inactive objects.
		GameObject.Find("Dashboard").GetComponent<GUITexture>().pixelInset = new Rect(0, 0,Screen.width, Screen.height);
		
		GameObject.Find("Dashboard").SetActive(false);
		ChangeMyCam1();
		// Timing runs from Start: shot 2 begins at 4 s and shot 3 at 8 s. The handoff follows at
		// 11 s.
		Invoke("ChangeMyCam2",4);	
		Invoke ("ChangeMyCam3",8);
	
		
	}
	
	void BgFi(){
		
		GameObject.Find("BgFade").GetComponent<BgFade>().FadeIn();
		
		
	}
	
	void BgFo(){
		
		GameObject.Find("BgFade").GetComponent<BgFade>().FadeOut();
		
		
	}
	
	void ChangeMyCam1()
	{			Debug.Log("1");
		
		
		BgFi();
		
		
	
		gameObject.transform.position=animFromPosses[0].transform.position;
		// Only x is tweened, so the camera keeps the start transform's y and z.
		iTween.MoveTo(gameObject, iTween.Hash("x", animPosses[0].transform.position.x, "time", animTime,"delay", 0,"easetype", "linear"));
		Invoke("BgFo",3);
	}
	void ChangeMyCam2()
	{		Debug.Log("2");
		BgFi();
		gameObject.transform.position=animFromPosses[1].transform.position;
		iTween.MoveTo(gameObject, iTween.Hash("x", animPosses[1].transform.position.x, "time", animTime,"delay", 0,"easetype", "linear"));
		transform.eulerAngles=new Vector3(transform.eulerAngles.x,0,transform.eulerAngles.z);
		Invoke("BgFo",3);
		
		
	
	}
	void ChangeMyCam3()
	{
		canLookAt=true;
		Debug.Log("3");
		BgFi();
		transform.eulerAngles=new Vector3(90,transform.eulerAngles.y,transform.eulerAngles.z);
		gameObject.transform.position=animFromPosses[2].transform.position;
		transform.eulerAngles=new Vector3(30,90,0);
		iTween.MoveTo(gameObject, iTween.Hash("x", animPosses[2].transform.position.x, "y", animPosses[2].transform.position.y, "z", animPosses[2].transform.position.z, "time", animTime,"delay", 0,"easetype", "linear"));
		
		Invoke("BgFo",3);
		Invoke("ChangeCam",3);
	
	}
	void ChangeCam()
	{		BgFi();
		GetComponent<camfollow>().enabled=true;
		// Disabling this component stops Update, which ends the per-frame LookAt.
		GetComponent<Intro>().enabled=false;
		canLookAt=false;
	
	}
	
	
	// Update is called once per frame
	void Update () {
		
	
		if(canLookAt)
		transform.LookAt(GameObject.Find("Body_Main02").transform);
		
		
		
	
	}
}
