/*
 * Sends characters off once the shared counter Move.finishcount reaches their stage. At 1, 2 or 3,
 * objects tagged character1, character2 or character3 loop the Z_SUIT2 animation at 0.75 speed and
 * walk forward. Each one is deactivated destroytime seconds later. The Incha object tagged
 * character2 also gets the SkinnedMeshRenderer on its "default" child switched on.
 */
using UnityEngine;

public class moveto : MonoBehaviour
{
	private int targetpoint;

	public float speed;

	public bool dest1crowd;

	public bool dest2crowd;

	public bool dest3crowd;

	public float destroytime;

	private GameObject takeoff;

	private Transform takeoffpassengers;

	private void Start()
	{
		// Resetting these flags here overrides any values set in the inspector.
		this.dest1crowd = false;
		this.dest2crowd = false;
		this.dest3crowd = false;
	}

	private void Update()
	{
		if (Move.finishcount == 1)
		{
			if (base.gameObject.tag == "character1")
			{
				base.GetComponent<UnityEngine.Animation>()["Z_SUIT2"].speed = 0.75f;
				base.gameObject.GetComponent<UnityEngine.Animation>().Play();
				base.gameObject.GetComponent<UnityEngine.Animation>().wrapMode = WrapMode.Loop;
				// The move is in local space and scaled by deltaTime, so the character walks 1.5
				// units per second.
				base.transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
				// A coroutine starts on every frame while the stage matches. The first one
				// deactivates the object destroytime seconds after the walk began, and
				// deactivating it stops Update and the remaining coroutines.
				base.StartCoroutine(wait());
			}
		}
		if (Move.finishcount == 2)
		{
			if (base.name == "Incha" && base.gameObject.tag == "character2")
			{
				this.transform.FindChild("default").gameObject.GetComponent<SkinnedMeshRenderer>().enabled = true;
			}
			if (base.gameObject.tag == "character2")
			{
				base.GetComponent<UnityEngine.Animation>()["Z_SUIT2"].speed = 0.75f;
				base.gameObject.GetComponent<UnityEngine.Animation>().Play();
				base.gameObject.GetComponent<UnityEngine.Animation>().wrapMode = WrapMode.Loop;
				base.transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
				base.StartCoroutine(wait());
			}
		}
		if (Move.finishcount == 3)
		{
			if (base.gameObject.tag == "character3")
			{
				base.GetComponent<UnityEngine.Animation>()["Z_SUIT2"].speed = 0.75f;
				base.gameObject.GetComponent<UnityEngine.Animation>().Play();
				base.gameObject.GetComponent<UnityEngine.Animation>().wrapMode = WrapMode.Loop;
				base.transform.Translate(Vector3.forward * 1.5f * Time.deltaTime);
				base.StartCoroutine(wait());
			}
		}
	}

	private System.Collections.IEnumerator wait()
	{
		yield return new WaitForSeconds(this.destroytime);
		// Only objects with one of the three character tags are deactivated.
		if (base.transform.tag == "character1" || base.transform.tag == "character2" || base.transform.tag == "character3")
		{
			base.gameObject.SetActive(false);
		}
	}
}
