/*
 * Counts seconds in a static field that survives scene loads, starting at 60 and restartable from
 * zero.
 */
using UnityEngine;
public class TestTimer:MonoBehaviour{
	public static int time1 = 60;
	public  static TestTimer instance;
	void Start () {
		instance = this;
		DontDestroyOnLoad(gameObject);
		InvokeRepeating("Timer", 1, 1); 
	}
	public void Timer(){		
		time1 = time1 + 1;
	}
	void Update () {
	}
	public void ResetTimer(){
		CancelInvoke("Timer");
		time1 =0;
		InvokeRepeating("Timer", 1, 1); 
	}
}
