/*
 * Spins its object about its local up axis by speed degrees per second.
 */
using UnityEngine;

public class FanRotate : MonoBehaviour {

	public float speed;

	void Update () {
		transform.Rotate(Vector3.up, speed * Time.deltaTime);
	}
}
