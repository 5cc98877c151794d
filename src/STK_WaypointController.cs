/*
 * Numbers the waypoints on and below this object from 1, inactive ones included, targets the first
 * and turns the arrow toward the current target each frame. ChangeTarget advances one waypoint and
 * stops at the last; ArrowActivator shows or hides the arrow.
 */
using UnityEngine;

public class STK_WaypointController : MonoBehaviour {

	public static STK_WaypointController instance;

	// The arrow that points at the current target.
	public GameObject arrow;
	public Transform currentTarget;

	STK_Waypoint[] waypoints;
	int index;

	void Awake () {
		instance = this;
		waypoints = GetComponentsInChildren<STK_Waypoint>(true);
		for (int i = 0; i < waypoints.Length; i++) {
			waypoints[i].waypointNumber = i + 1;
		}
		currentTarget = waypoints[0].transform;
	}

	void Update () {
		if (arrow && currentTarget)
			arrow.transform.LookAt(currentTarget);
	}

	void ChangeTarget () {
		if (index < waypoints.Length - 1)
			index++;
		currentTarget = waypoints[index].transform;
	}

	public void ArrowActivator (bool active) {
		arrow.SetActive(active);
	}
}
