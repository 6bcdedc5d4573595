/*
 * When a collider tagged Playerbody enters the trigger, each child of Objects gets a very heavy
 * Rigidbody and falls, then is frozen Timespan seconds later.
 */
using UnityEngine;

public class Rockfall : MonoBehaviour {
	public Transform Objects;
	public int Timespan = 3;
	
	// Use this for initialization
	void Start () {
	
	}
	void OnTriggerEnter (Collider col)
	{
		if(col.gameObject.tag == "Playerbody") {
			foreach (Transform v in Objects) {
				v.gameObject.AddComponent<Rigidbody>();
				v.gameObject.GetComponent<Rigidbody>().mass = 100000;
				Invoke("Freeze", Timespan);
			} 
		}
		
	}
	void Freeze(){
		foreach (Transform v in Objects) {
			// Making the body kinematic stops physics from moving it further, so each rock stays
			// where it is.
			v.gameObject.GetComponent<Rigidbody>().isKinematic = true;
		} 
	}
}
