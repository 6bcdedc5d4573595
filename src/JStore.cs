using UnityEngine;

public class JStore : MonoBehaviour {
	/// <summary>
	/// Set by the menu before it loads the store scene.
	/// </summary>
	public static int store;
}
