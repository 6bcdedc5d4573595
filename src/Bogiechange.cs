using UnityEngine;

public class Bogiechange : MonoBehaviour {

	public static Bogiechange mee;

	void Start () {
		mee = this;
	}

	/// <summary>
	/// The children are the bogies of trains 1 to 5; only Menu.Trainnumber's show.
	/// </summary>
	public void Changebogies () {
		int i = 0;
		foreach (Transform bogies in transform) {
			i++;
			bogies.gameObject.SetActive (i == Menu.Trainnumber);
		}
	}
}
