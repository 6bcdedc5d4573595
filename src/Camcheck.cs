/*
 * Records in static flags, readable by other scripts, which trigger zones the object has entered,
 * and on camera triggers briefly swaps camfollow's static camview before restoring it.
 * OnTriggerEnter dispatches on the collider's tag: camera triggers start waitforcam, and signal
 * triggers schedule RemoveSignal three seconds later.
 */
using UnityEngine;
using System.Collections;
public class Camcheck : MonoBehaviour {
	public static bool iscamcheck;
    public static bool issubway;
    public static bool isnearfinish;
    int camvalue;
    void Start () {
        iscamcheck = false;
        issubway = false;
        isnearfinish = false;
    }
    void OnTriggerEnter ( Collider col )
    {
        if (col.gameObject.tag == "objecrtCollider")
        {

        }
        if ( col.gameObject.tag == "Camtrigger" )
        {
            // The view is saved only when no swap is running, so a second trigger during a swap
            // still restores the first saved value.
            if (!iscamcheck)
            {
                camvalue = camfollow.camview;
            }
            StartCoroutine (waitforcam());
        }
        
		if (col.gameObject.tag == "Subwayenter") {
            issubway = true;
        }
        if (col.gameObject.tag == "Subwayexit") {
		  issubway = false;
        }
        if (col.gameObject.tag == "Nearfinish")
        {
            isnearfinish = true;
        }
        if (col.gameObject.tag == "signalTrigger")
        {
            Invoke("RemoveSignal", 3);
        }
    }


    void RemoveSignal()
    {
        GameObject.Find("signalMain").GetComponent<Animator>().enabled = true;
        Debug.Log("Remove Signal");
    }
    IEnumerator waitforcam(){
        // Integer Random.Range excludes its maximum, so this is 4 or 5, used both as the wait in
        // seconds and as the temporary camview.
        int timecount = Random.Range(4, 6);
        iscamcheck = true;
        camfollow.camview  =  timecount;
		yield return new WaitForSeconds(timecount);
        camfollow.angle = 0;
        camfollow.camview  = camvalue;
        iscamcheck = false;
        print("asdfasdfasdfasdf");
		
	}
	
}
