using UnityEngine;

public class Trainsound : MonoBehaviour {
	/// <summary>
	/// Null until Start runs; the last instance to start wins.
	/// </summary>
	public static Trainsound mee;
	// Use this for initialization
	void Start () {
		mee= this;
	}
}
