/*
 * Spawns particle bursts at contacts that involve handleMe, scaled by the impact speed.
 */
using UnityEngine;

public class JCollide : MonoBehaviour {

	public GameObject prefab;
	public Collider handleMe;

	void OnCollisionEnter (Collision c) {
		int contacts = c.contacts.Length;
		
		foreach (var contact in c.contacts) {
			var velocity = c.relativeVelocity.magnitude;

			if (contact.thisCollider == handleMe || contact.otherCollider == handleMe) {
				GameObject newPart = Instantiate(prefab, contact.point, Quaternion.identity);
				ParticleEmitter emitter = newPart.GetComponent(typeof(ParticleEmitter)) as ParticleEmitter;
				// Emission grows with speed squared and is shared across contacts. For example, a
				// speed of 3 with 2 contacts gives 45.
				emitter.minEmission = velocity*velocity*10/contacts;
				emitter.maxEmission = velocity*velocity*10/contacts;
				emitter.emit = true;
				emitter.emitterVelocityScale = 0.01f*velocity/contacts;
			}
		}
	
	}
}
