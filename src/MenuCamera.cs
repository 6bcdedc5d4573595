using UnityEngine;
using System.Collections;

#if UNITY_ANDROID
using UnityEngine.Advertisements;
#endif

public class MenuCamera : MonoBehaviour {

public GUITexture dummy;
	
		public  GameObject daily;

	public GameObject test;
public GameObject t1;
public GameObject t2;
public GameObject t3;

public bool move;
bool test1;
void Start () {

#if UNITY_ANDROID
	if (!Advertisement.isInitialized) {
         Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
     }	
#endif
	
	
}



IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time,Quaternion startrot , Quaternion endrot){
    float i = 0f;
    float rate = 1f/time;
    while (i < 1f) {
        i += Time.deltaTime * rate;
        thisTransform.position = Vector3.Lerp(startPos, endPos, i);
		thisTransform.rotation = Quaternion.Lerp(startrot , endrot , i);
        yield return null;
    }
}

IEnumerator MoveCam()
{
	if(!test1)
	{
	test1=true;
	iTween.FadeTo(dummy.gameObject,iTween.Hash("alpha",0,"delay",0.2f));
		test.GetComponent<AudioSource>().enabled=true;
		StartCoroutine(MoveObject(gameObject.transform,transform.position,t3.transform.position,2f,transform.rotation , t3.transform.rotation));
		yield return new WaitForSeconds(1.5f);
		Newmenu.instance.ShowMenu();
		yield return new WaitForSeconds(0.5f);
		test.GetComponent<AudioSource>().enabled=false;
		GetComponent<AudioSource>().enabled=true;
		yield return new WaitForSeconds(GetComponent<AudioSource>().clip.length);
		test.GetComponent<AudioSource>().enabled=true;
	}
}

// Update is called once per frame
void Update () {

			
		if(!daily.gameObject.active)
		{
			StartCoroutine("MoveCam");
			
		}

}
}
