/*
 * Raises hunger and thirst points by one whenever their timers pass their intervals, 2 seconds by
 * default, and keeps the last woken instance in a static field.
 */
using UnityEngine;

public class FPSPlayer : MonoBehaviour {

	public static FPSPlayer instance;

	public float hungerInterval = 2.0f;
	public float thirstInterval = 2.0f;
	public int hungerPoints;
	public int thirstPoints;

	private float hungerTime;
	private float thirstTime;

	void Awake () {
		instance = this;
	}

	void Update () {
		hungerTime += Time.deltaTime;
		if (hungerTime >= hungerInterval) {
			hungerTime = 0;
			hungerPoints++;
		}
		thirstTime += Time.deltaTime;
		if (thirstTime >= thirstInterval) {
			thirstTime = 0;
			thirstPoints++;
		}
	}
}
