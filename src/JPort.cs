/*
 * Reports to finish when its tracked rigidbody enters this trigger.
 */
using UnityEngine;

public class JPort : MonoBehaviour {

	public JFinish finish;
	public int nr;
	public bool passed;

	void OnTriggerEnter(Collider colInfo) {
		if (colInfo.attachedRigidbody != finish.who) {
			return;
		}

		// passed takes whatever PassPort returns for this port's number.
		passed = finish.PassPort(nr);
	}

}
