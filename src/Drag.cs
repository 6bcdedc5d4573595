using UnityEngine;

public class Drag : MonoBehaviour {
	/// <summary>
	/// Set when the level completes; the train then brakes to a stop.
	/// </summary>
	public static bool Isbrake;
}
