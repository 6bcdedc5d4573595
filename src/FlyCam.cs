using UnityEngine;

/// <summary>
/// Steers toward the static waypoint list in order and loops back to index 0 after the last one.
/// </summary>
public class FlyCam : MonoBehaviour {
	int currentWaypoint;
	public float rotateSpeed =1.0f;
	public float moveSpeed = 10.0f;
	public float magnitudeMax = 10.0f;

	void Update () {
			//look for waypoints, if zero then skip this and skip update
			if(WaypointCam.waypoints.Length > 0){
				//Convert position to local first
				var waypointlocalposition = transform.InverseTransformPoint (new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z)); 
				var waypointPosition = new Vector3(WaypointCam.waypoints[currentWaypoint].position.x, WaypointCam.waypoints[currentWaypoint].position.y, WaypointCam.waypoints[currentWaypoint].position.z); 
				var rotation = Quaternion.LookRotation(waypointPosition - transform.position); 
				// Turns only part of the way each frame, so the camera arcs toward the target
				// instead of snapping.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotateSpeed); 
				//Convert forward direction to world space:
				var direction = transform.TransformDirection(Vector3.forward);
				transform.position += direction * moveSpeed * Time.deltaTime; 
	
				//if waypoint distance is small enough, move on to next waypoint
				if (waypointlocalposition.magnitude < magnitudeMax){
					currentWaypoint++;
					// Wrap so the flight loops forever.
					if (currentWaypoint >= WaypointCam.waypoints.Length){
						currentWaypoint = 0;
					}
				}
			}	
	}
}
