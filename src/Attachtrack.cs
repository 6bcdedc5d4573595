using UnityEngine;

/// <summary>
/// Only holds inspector references; Start and Update do nothing.
/// </summary>
public class Attachtrack : MonoBehaviour {

	public GameObject track;
	public GameObject trackobstacle;
	public Vector3 setposition;
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
