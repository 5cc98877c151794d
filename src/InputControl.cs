/*
 * Holds the prone flag that ProneDown sets, behind a static instance.
 */
using UnityEngine;

public class InputControl : MonoBehaviour {

	public static InputControl instance;

	public bool prone;

	void Awake () {
		instance = this;
	}

	public void ProneDown (bool down) {
		prone = down;
	}
}
