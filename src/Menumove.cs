/*
 * Keeps the screen awake, sets layer 0 to ignore layer 8, and, after one yield, applies torque
 * every frame so the rigidbody keeps spinning about its local x axis.
 */
using System.Collections;
using UnityEngine;

public class Menumove : MonoBehaviour
{
	private bool isstart;
	
	private void Start()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		base.StartCoroutine(this.waitforstart());
		// Raises the spin cap to 50 so the constant torque can reach higher rates.
		base.GetComponent<Rigidbody>().maxAngularVelocity = 50f;
		Physics.IgnoreLayerCollision(0, 8, true);
		Physics.IgnoreLayerCollision(8, 8, false);
	}

	private void Update()
	{
		if (this.isstart)
		{
			base.GetComponent<Rigidbody>().AddRelativeTorque(5000f, 0f, 0f);
		}
	}

	private IEnumerator waitforstart()
	{
		this.isstart = false;
		// Even a zero-second wait resumes on a later frame, so torque starts after Start.
		yield return new WaitForSeconds(0f);
		this.isstart = true;
	}
}
