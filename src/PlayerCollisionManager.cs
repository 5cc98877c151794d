/*
 * Routes each collision of the player by the other object's exact name. Weapon zones switch the
 * weapon, hide the current waypoint marker and let ammo pickups appear, while waypoint and prone
 * zones drive guidance and stance. The four last-point zones end the level: they stop the timer,
 * copy score, time and targets down into Gen, and load the Score System scene. Most triggers are
 * destroyed after use so they fire once. Renaming a scene object stops its case from matching.
 */
using UnityEngine;

public class PlayerCollisionManager : MonoBehaviour {
	
	[SerializeField]
	private GameObject[] dSSPlayerNeededObjs ;
	[SerializeField]
	private GameObject playerUI ;

	public FPSRigidBodyWalker fPSRigidBodyWalker ;
	
	public static PlayerCollisionManager instance ;

	[SerializeField]
	private CnControls.SimpleButton fireButton;
	
	[SerializeField]
	private GameObject ironManCollider ;
	


	private GameObject playerCrossHair ;
	
	public float airbusRotValue = 0.21f;

	void Start () {
		instance = this ;

		// Looked up by name. Unity appends "(Clone)" to instantiated objects, so this matches a
		// spawned copy of an object named Crosshair.
		playerCrossHair = GameObject.Find("Crosshair(Clone)") ;
		
		// Levels 2 and 5 start with weapon 3 and weapon 7 already selected. Other levels select
		// nothing here.
		switch (Gen.levelNumer){
		case 2 :
			PlayerWeapons.instance.SelectWeaponOnCollision(3) ;
			break ;
		case 5 :
			PlayerWeapons.instance.SelectWeaponOnCollision(7) ;
			break ;
		}
	}
	
	void Update () {
	
	}

	void OnCollisionEnter (Collision other) {
		
		switch(other.transform.name) {
		
		case "M16 Zone" :
			PlayerWeapons.instance.SelectWeaponOnCollision(7) ;
			
			WayPointsManager.instance.HideCurrentWayPoint() ;
			// The static pickup can be absent. Only that one instance receives showAmmo, and it
			// then reactivates every ammo pickup.
			if(PickUpsManager.instance){
				PickUpsManager.instance.showAmmo = true ;
			}else {
				print("No Pick up");
			}
			Destroy(other.gameObject);
			break ;
		
		case "ShootGun Zone" : 
			PlayerWeapons.instance.SelectWeaponOnCollision(3) ;
			
			
			WayPointsManager.instance.HideCurrentWayPoint() ;
			if (Gen.levelNumer == 2)
				WeaponBehavior.instacnce.bulletsPerClip = 5 ;
			if(PickUpsManager.instance) {
				PickUpsManager.instance.showAmmo = true ;
			}else {
				print("No Pick up");
			}
			Destroy(other.gameObject);
			break ;
		
		case "Gun Zone" :
			PlayerWeapons.instance.SelectWeaponOnCollision(2) ;
			// Only levels 1, 2 and 6 hide the waypoint here. Level 4 changes airbusRotValue.
			if (Gen.levelNumer == 1 || Gen.levelNumer == 2 || Gen.levelNumer == 6){
				WayPointsManager.instance.HideCurrentWayPoint() ;
			}
			if (Gen.levelNumer == 4)
				airbusRotValue = -0.0029f;
			if(PickUpsManager.instance){
				PickUpsManager.instance.showAmmo = true ;
			}else {
				print("No Pick up");
			}
			Destroy(other.gameObject);
			break;
		
		case "Gun Gantlet Last Point" :
			// Gen's static fields keep the results across the scene load. The Airbus, Hostage and
			// Iron Man last points repeat this same sequence.
			TimeManager.instance.StopTimer() ;
			Gen.score = ScoreManager.instnce.playerScore ;
			Gen.levelTimeElapsed = TimeManager.instance.endLevelTime ;
			Gen.TargetsDown = ScoreManager.instnce.playerTargetsDown ;
			Gen.success = true ;
			Application.LoadLevel("Score System");
			break ;
		case "DSS Sniper" : 
			// Null slots in the array are skipped.
			for (int t = 0 ; t < dSSPlayerNeededObjs.Length ; t ++){
				if (dSSPlayerNeededObjs[t]){
					dSSPlayerNeededObjs[t].SetActive(true);
				}
			}
			PlayerWeapons.instance.SelectWeaponOnCollision(7);
			Destroy(other.gameObject);
			break ;

		case "Way Point Zone" : 
		
			print("Way Point Zone Collision" );
			WayPointsManager.instance.HideCurrentWayPoint() ;
			WayPointsManager.instance.ShowNextWayPoint();
			Destroy(other.gameObject);
			break ;


		case "Airbus Last Point":
			TimeManager.instance.StopTimer() ;
			Gen.score = ScoreManager.instnce.playerScore ;
			Gen.levelTimeElapsed = TimeManager.instance.endLevelTime ;
			Gen.TargetsDown = ScoreManager.instnce.playerTargetsDown ;
			Gen.success = true  ;
			Application.LoadLevel("Score System");
			break;
		
		// This zone is not destroyed, so it hides the current waypoint on every entry.
		case "Hid Point Zone" :
			WayPointsManager.instance.HideCurrentWayPoint();
		
			break;
		
		case "Hostage Last Point" :
			TimeManager.instance.StopTimer();
			Gen.score = ScoreManager.instnce.playerScore ;
			Gen.levelTimeElapsed = TimeManager.instance.endLevelTime ;
			Gen.TargetsDown = ScoreManager.instnce.playerTargetsDown ;
			Gen.success = true  ;
			Application.LoadLevel("Score System");
			break;
		
		case "Iron Man Last Point" :
			TimeManager.instance.StopTimer();
			Gen.score = ScoreManager.instnce.playerScore ;
			Gen.levelTimeElapsed = TimeManager.instance.endLevelTime ;
			Gen.TargetsDown = ScoreManager.instnce.playerTargetsDown ;
			Gen.success = true  ;
			Application.LoadLevel("Score System");
			break;


		case "Gun Ammo":
			WayPointsManager.instance.HideCurrentWayPoint() ;
			WayPointsManager.instance.ShowNextWayPoint();
			STK_WaypointController.instance.ArrowActivator(false);	
			if (Gen.levelNumer == 6)
				WeaponBehavior.instacnce.ammo = 3 ;
			
			Destroy(other.transform.gameObject);
			break ;

		case "Run Area" : 
	
			
		break ;
		
		case "Walk Area":
	
			
		break ;
		
		case "Start Prone Area" :
			InputControl.instance.ProneDown(true);
			Destroy(other.gameObject);
		break ;
		
		case "End Prone Area" :
			InputControl.instance.ProneDown(false);
			
			Destroy(other.gameObject);
		break ;
		
		
		case "Notify Msg" : 
			// The other object needs a NotifyMessage component. The zone is destroyed even when
			// the message is dropped because another notification is still showing.
			Notification.instacne.PopNotification(2f, other.transform.GetComponent<NotifyMessage>().GetMsg()) ;
			Destroy(other.gameObject);
		break ;
		
		
		case "ironManCollider" :
			ironManCollider.SetActive(false);
			Destroy(other.gameObject) ;
		break ;
		}
		
	}
}
