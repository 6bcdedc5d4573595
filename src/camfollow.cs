using UnityEngine;

public class camfollow : MonoBehaviour {

	/// <summary>
	/// 1 follows from behind; Camcheck sets 4 or 5 for a while, which circles the train.
	/// </summary>
	public static int camview = 1;
	public static float angle;
	public float height = 6f;
	public float distance = 10f;
	public float circlespeed = 30f;
	private Transform Player1;

	void Start () {
		Player1 = GameObject.FindWithTag ("Playerbody").transform;
	}

	void LateUpdate () {
		if (camview == 4 || camview == 5) {
			angle += circlespeed * Time.deltaTime;
		}
		Quaternion rotation = Quaternion.Euler (0, Player1.eulerAngles.y - angle, 0);
		transform.position = Player1.position - rotation * Vector3.forward * distance + Vector3.up * height;
		transform.LookAt (Player1);
	}
}
