/*
 * Eases the menu camera toward named anchor objects while keeping it aimed at the object tagged
 * "Playerbody". In the upgrade view it moves toward "camview5". Otherwise, while Menu.inlevel is
 * set, it moves toward "camviewtop" at a speed that ramps up through a coroutine. A repeating
 * invoke picks a random camview. Cam holds a chase-camera calculation behind the player at a set
 * distance and height.
 */
using System;
using System.Collections;
using UnityEngine;

public class Menucam : MonoBehaviour
{

	public static float height = 6f;

	private Transform Player1;

	private int camview;

	public static float angle;

	private float speed;

	private float distance = 10f;

	public float heightDamping = 2f;

	public float rotationDamping = 3f;

	private void Start()
	{
		Menu.inlevel = true;
		this.Player1 = GameObject.FindWithTag("Playerbody").transform;
		if (!Menu.islevelcomplete)
		{
			this.camview = 1;
			base.InvokeRepeating("changecam", 6f, 7f);
		}
		else
		{
			base.InvokeRepeating("changecam", 6f, 7f);
		}
	}

	private void changecam()
	{
		// The integer Range excludes its upper bound, so the result is 2, 3 or 4.
		this.camview = UnityEngine.Random.Range(2, 5);
	}

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
		}
		if (Menu.isupgrade)
		{
			// Lerp with t = 1.5 * deltaTime covers a fixed share of the remaining gap each frame,
			// e.g. 3% at 0.02 s, so the motion slows as the camera nears the anchor.
			base.transform.position = Vector3.Lerp(base.transform.position, GameObject.Find("camview5").transform.position, 1.5f * Time.deltaTime);
			base.transform.LookAt(this.Player1.transform);
		}
		else if (Menu.inlevel)
		{
			// The coroutine starts once: it sets the speed to 0.5, then to 2 after half a second.
			if (this.speed == 0f)
			{
				base.StartCoroutine(this.waitforspeed());
			}
			base.transform.position = Vector3.Lerp(base.transform.position, GameObject.Find("camviewtop").transform.position, this.speed * Time.deltaTime);
			base.transform.LookAt(this.Player1.transform);
		}
	}

	private IEnumerator waitforspeed()
	{
		this.speed = 0.5f;
		yield return new WaitForSeconds(0.5f);
		this.speed = 2f;
	}

	private void Cam()
	{
		if (!this.Player1)
		{
			return;
		}
		// Turns the player's yaw by angle, and puts the target height 6 above the player.
		float wantedRotationAngle = this.Player1.eulerAngles.y - Menucam.angle;
		float wantedHeight = this.Player1.position.y + Menucam.height;
		float currentRotationAngle = base.transform.eulerAngles.y;
		float currentHeight = base.transform.position.y;
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, this.rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, this.heightDamping * Time.deltaTime);
		Quaternion rotation = Quaternion.Euler(0f, currentRotationAngle, 0f);
		base.transform.position = this.Player1.position;
		// Backs the camera off by distance along the rotated forward vector. For example, at yaw
		// 90 that vector is (1,0,0), so the camera sits 10 units back on x.
		base.transform.position -= rotation * Vector3.forward * this.distance;
		// Uses the separately damped height in place of the y value from the offset.
		base.transform.position = new Vector3(base.transform.position.x, currentHeight, base.transform.position.z);
		base.transform.LookAt(this.Player1);
	}
}
