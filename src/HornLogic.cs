using UnityEngine;

/// <summary>
/// Start and Update are empty, so attaching this has no effect.
/// </summary>
public class HornLogic : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
