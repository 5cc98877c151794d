using UnityEngine;

public class WeaponBehavior : MonoBehaviour {

	public static WeaponBehavior instacnce;

	public int ammo;
	public int bulletsPerClip;
	public int bulletsLeft;

	// The weapon shown is the one in hand.
	void OnEnable () {
		instacnce = this;
	}

	void Reload () {
		int taken = Mathf.Min(bulletsPerClip - bulletsLeft, ammo);
		ammo -= taken;
		bulletsLeft += taken;
	}
}
