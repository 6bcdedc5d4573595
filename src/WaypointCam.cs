/*
 * Collects this object's transforms, itself included, into a static waypoint array that FlyCam
 * reads, and draws each one as gizmo spheres in the editor.
 */
using UnityEngine;

public class WaypointCam : MonoBehaviour {
	public static Transform[] waypoints;
	public Color WaypointsColor = new Color(1.0f, 0.0f, 0.0f, 1.0f);
	public bool draw = true;

    #region ------------- Unity methods -------------
	void Awake () {
		waypoints = gameObject.GetComponentsInChildren<Transform>();
	}

	void OnDrawGizmos () {
        if (!draw)
            return;

		// Re-gathered on every draw so the gizmos follow children added or moved in the editor.
		waypoints = gameObject.GetComponentsInChildren<Transform>();
        foreach (Transform t in waypoints)
        {
            Gizmos.color = WaypointsColor;
            Gizmos.DrawSphere(t.position, 1.0f);
            Gizmos.color = WaypointsColor;
            Gizmos.DrawWireSphere(t.position, 6.0f);
        }
	}
    #endregion
}
