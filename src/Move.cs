using UnityEngine;

public class Move : MonoBehaviour {

	public static int Speed;
	public static int finishcount;
	public static bool changecamera;
	public static bool iscrashed;
	public static bool isfrontcheck;
	public static bool isbackcheck;

	/// <summary>
	/// Speed gained or lost each second, in the km/h that the speedometer shows.
	/// </summary>
	public float Rate = 30f;

	private GUITexture Accel;
	private float change;
	private bool isstopcounted;

	void Start () {
		// Statics outlive the scene, so each level starts with them cleared.
		Speed = 0;
		finishcount = 0;
		changecamera = false;
		iscrashed = false;
		isfrontcheck = false;
		isbackcheck = false;
		Drag.Isbrake = false;
		Accel = GameObject.Find ("Accel").GetComponent<GUITexture> ();
	}

	void Update () {
		bool accelerate = !Drag.Isbrake && Input.GetMouseButton (0) && Accel.GetScreenRect ().Contains (Input.mousePosition);
		change += (accelerate ? Rate : -Rate) * Time.deltaTime;
		Speed = Mathf.Clamp (Speed + (int)change, 0, 158);
		change -= (int)change;
		transform.Translate (Vector3.forward * (Speed / 3.6f) * Time.deltaTime);

		// Standing in the station counts the stop once; leaving its front zone allows the next.
		if (Speed == 0 && isfrontcheck && isbackcheck && !isstopcounted) {
			isstopcounted = true;
			finishcount++;
			// The station's border goes off 3 s after the stop, so the train can drive on.
			GetComponentsInChildren<frontcheck> ()[0].StartCoroutine ("waitforbordercheck");
			if (Goodstransfer.mee) {
				Goodstransfer.mee.Moveposition ();
			}
		}
		if (!isfrontcheck) {
			isstopcounted = false;
		}
	}
}
