using UnityEngine;

public class JFinish : MonoBehaviour {

	/// <summary>
	/// The body whose ports count.
	/// </summary>
	public Rigidbody who;
	private int nextport;

	/// <summary>
	/// Ports are passed in order from 0: true, moving on, when nr is the next one.
	/// </summary>
	public bool PassPort (int nr) {
		if (nr != nextport) {
			return false;
		}
		nextport++;
		return true;
	}
}
