/*
 * Marks a point on a route and tells its parent object to advance the target, either each frame a
 * player is within radius or when a Player-tagged collider enters its trigger. Some named
 * waypoints first run tutorial steps or hide an arrow, then advance after a delay through Invoke.
 */
using UnityEngine;

public class STK_Waypoint : MonoBehaviour {

	[HideInInspector]
	public int waypointNumber;
	public Transform player;
	public int radius;

	GameObject controller;

	void Start () {
		// The parent receives every ChangeTarget message; RequireReceiver makes Unity log an error
		// if nothing there handles it.
		controller = transform.parent.gameObject;
	}

	void Update () {
		if(player)
		if(Vector3.Distance(transform.position, player.position) < radius) {
			controller.SendMessage("ChangeTarget",SendMessageOptions.RequireReceiver);
		}
	}

	void OnTriggerEnter (Collider col) {
		if (col.gameObject.tag == "Player") {
			if (transform.name == "Waypoint 1") {
				if (TutorialManager.instance && !TutorialManager.instance.tutorialEnd) {
					TutorialManager.instance.ShowRotateMessage ();
				}
				print ("ShowRotateMessage");
			}
			if (TutorialManager.instance && !TutorialManager.instance.tutorialEnd && transform.name == "Waypoint 3") {
				Invoke ("ShowShootTheTarget", 2f);
				PlayerWeapons.instance.SelectWeaponOnCollision (2);
				TutorialManager.instance.HideArrowPointSystem ();
				// These branches return early, so ChangeTarget is sent only from the delayed
				// callback.
				return;
			} else if (Gen.levelNumer == 4 && transform.name == "Waypoint 2") {
				print ("Done");
				Invoke ("DeActivateArrow", 0.3f);
				return;
			}

			controller.SendMessage ("ChangeTarget", SendMessageOptions.RequireReceiver);
		}
	}

	void DeActivateArrow () {
		STK_WaypointController.instance.ArrowActivator (false);
		controller.SendMessage ("ChangeTarget", SendMessageOptions.RequireReceiver);
	}

	void ShowShootTheTarget () {
		TutorialManager.instance.ShowShootTheTarget ();
		controller.SendMessage ("ChangeTarget", SendMessageOptions.RequireReceiver);
	}
	void OnDrawGizmosSelected () {
		// Reassigned here because gizmo drawing can run in the editor before Start has cached the
		// parent.
		controller = transform.parent.gameObject;
		controller.SendMessage ("OnDrawGizmosSelected", radius, SendMessageOptions.DontRequireReceiver);
	}
}
