/*
 * Switches the held weapon. SelectWeaponOnCollision sets the gun type for slots 2, 3 and 7,
 * keeping it for any other slot, records the slot and activates only the weapon at that index. The
 * Take methods choose 7, 2 and 3; CheckMyGunToRelaod sends Reload to the current weapon when its
 * clip is empty.
 */
using UnityEngine;

public class PlayerWeapons : MonoBehaviour {

	public enum GunType {
		M16,
		ShotGun,
		Gun
	}

	public static PlayerWeapons instance;

	public GunType gunType;

	// The weapon objects by slot: 2 Gun, 3 ShotGun, 7 M16.
	public GameObject[] weapons;

	private int currentSlot;

	void Awake () {
		instance = this;
	}

	public void SelectWeaponOnCollision (int slot) {
		switch (slot) {
			case 2:
				gunType = GunType.Gun;
				break;
			case 3:
				gunType = GunType.ShotGun;
				break;
			case 7:
				gunType = GunType.M16;
				break;
		}
		currentSlot = slot;
		for (int i = 0; i < weapons.Length; i++) {
			if (weapons[i])
				weapons[i].SetActive(i == slot);
		}
	}

	void TakeM16 () {
		SelectWeaponOnCollision(7);
	}

	void TakeAGun () {
		SelectWeaponOnCollision(2);
	}

	void TakeShootGun () {
		SelectWeaponOnCollision(3);
	}

	void CheckMyGunToRelaod () {
		WeaponBehavior weapon = weapons[currentSlot].GetComponent<WeaponBehavior>();
		if (weapon.bulletsLeft == 0)
			weapon.SendMessage("Reload");
	}
}
