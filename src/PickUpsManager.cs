/*
 * Spins a pickup and applies its effect when the player enters its trigger, then destroys it.
 * Every pickup overwrites the static instance in Start, so instance points to whichever pickup
 * started last.
 */
using UnityEngine;

public class PickUpsManager : MonoBehaviour {

	private enum PickUpType{
		Water ,
		EnergyBar ,
		Ammo ,
	}

	[SerializeField]
	private int waterToAdd ;

	[SerializeField]
	private int ammoToAdd ;

	[SerializeField]
	private AudioClip pickupSound ;

	[SerializeField]
	private PickUpType pickUpType ;

	public static PickUpsManager instance ;

	public bool showAmmo ;
	private float spinAngle = 0;

	void Start () {
		instance = this ;
		showAmmo = false ;
		// These overwrite the inspector values, so every pickup gives 2 ammo and 1 water.
		ammoToAdd = 2 ;
		waterToAdd = 1 ;
	}
	
	void FixedUpdate () {
		spinAngle += 0.01f;
		transform.rotation = Quaternion.EulerAngles(new Vector3(0,spinAngle,0));
		if (showAmmo){
			// FindObjectsOfTypeAll also returns inactive objects, which lets hidden ammo pickups
			// be switched on. Once showAmmo is true, this repeats on every physics step.
			foreach (PickUpsManager pickUp in Resources.FindObjectsOfTypeAll<PickUpsManager>()) {
				if (pickUp.pickUpType == PickUpType.Ammo) {
					pickUp.gameObject.SetActive(true) ;
				}
			}
		}
	}
	void OnTriggerEnter (Collider other){
		if (other.tag == "Player") {
			switch (pickUpType) {
				case PickUpType.Water :
					if (PlayerDB.instance){
						PlayerDB.instance.SetPlayerEnergy(waterToAdd);
					}
					// Thirst drops by waterToAdd but never below 0. Example: 3 minus 1 gives 2,
					// and 0 minus 1 is clamped to 0.
					if (FPSPlayer.instance.thirstPoints - waterToAdd >= 0) {
						FPSPlayer.instance.thirstPoints -= waterToAdd ;
					} else {
						FPSPlayer.instance.thirstPoints = 0 ;
					}
				break ;
				case PickUpType.Ammo :
					PlayAudioAtPos.instance.PlayClipAt(pickupSound,transform.position,0.75f,1,1) ;
					WeaponBehavior.instacnce.ammo += ammoToAdd ;
				break;
				case PickUpType.EnergyBar :
					
				break;
			}
			Destroy(gameObject);
		}
	}
}
