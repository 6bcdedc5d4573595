using UnityEngine;

public class Checkemptybodies : MonoBehaviour {

	public static Checkemptybodies Mee;
	/// <summary>
	/// The empty body of the wagon unloaded at each stop, first stop first.
	/// </summary>
	public GameObject[] Emptybodies;

	void Start () {
		Mee = this;
	}

	public void Createempty () {
		if (Move.finishcount >= 1 && Move.finishcount <= Emptybodies.Length && Emptybodies[Move.finishcount - 1]) {
			Emptybodies[Move.finishcount - 1].SetActive (true);
		}
	}
}
