/*
 * On a hard enough hit, frees a kinematic body and knocks it away, reacting only once.
 */
using UnityEngine;

public class JCollateralDamage : MonoBehaviour {

	public float forceFactor = 20.0f;
	public float yOffset = 0.5f;
	public float impactFactor = 5.0f;

	void OnCollisionEnter (Collision col)
	{
		// For example, a relative speed of 8 against an impactFactor of 5 passes and pushes with a
		// force of magnitude 160.
		if (col.relativeVelocity.magnitude > impactFactor) {
			var pos = transform.position;
			pos.y += yOffset;
			var pos2 = col.contacts[0].point;
			pos2.y += yOffset;
			transform.position = pos; 
			GetComponent<Rigidbody>().isKinematic = false;
			GetComponent<Rigidbody>().AddForceAtPosition(col.relativeVelocity*forceFactor, pos2);
			GetComponent<Rigidbody>().AddForce(Vector3.up*(col.relativeVelocity.magnitude));
			// Removing only this component keeps the body live but stops any later hits from being
			// handled.
			Destroy(this);
		}
	}
}
