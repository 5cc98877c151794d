/*
 * Moves a computer-controlled soldier through five firing positions, where it shoots at one target
 * list per weapon. Each moveToPosN flag makes Update run it toward posN. Touching the trigger
 * tagged SoldierPosN clears that flag, turns the soldier, picks a gun and starts Shoot every 4
 * seconds. Shoot uses up the magazine, may waste a shot while errors remain, and sends HitMe to
 * the current target. When a list is finished it stops the repeating Shoot, switches off that
 * stage's icon in EnemyTargetsResultManager, sets the next move flag and sends
 * SoldierJudgeController on to its next spot. targetIndex is shared by all three target lists.
 */
using UnityEngine;
using System.Collections;

public class SoldierController : MonoBehaviour {

	public bool endTheGame;
	
	void Awake(){
		animator = gameObject.GetComponent<Animator>();
		audioSource = gameObject.GetComponent<AudioSource>();
		
		//For Gun
		m16.SetActive(true);
		
		// Hardness is fixed once in Awake, so a later change to power does not alter errors.
		AssineHardness();
	}
	
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// While endTheGame is set, lastTarget receives HitMe on every frame.
		if(endTheGame)
		{
			lastTarget.SendMessage("HitMe");
		}
		
		
		
		// Disabling the component stops Update from the next frame, but the movement below still
		// runs on this one.
		if(die)
		{
			this.enabled = false;
		}
		
		
		//For Movement
		if(moveToPos1)
		{
			
			MoveToPos(pos1);
		}
		
		if(moveToPos2)
		{
			MoveToPos(pos2);
		}
		
		if(moveToPos3)
		{
			MoveToPos(pos3);
		}
		
		if(moveToPos4)
		{
			MoveToPos(pos4);
		}
		
		if(moveToPos5)
		{
			MoveToPos(pos5);
		}
		
		
	}
	
	void AssineHardness()
	{
		
		// power maps to the number of shots that may be wasted: 100 gives 0, 75 gives 3 and 50
		// gives 5. Any other value keeps the errors set in the Inspector.
		switch(power)
		{
		case 100:
			errors = 0;
			break;
		case 75:
			errors = 3;
			break;
		case 50 :
			errors =5;
			break;
		}
	}
	
	void MoveToPos(Transform pos)
	{
		animator.Play("Run");
		
		// speed is in units per second, and MoveTowards stops exactly at the target without
		// overshooting.
		float step = speed  * Time.deltaTime; // calculate distance to move
		
		transform.position  = Vector3.MoveTowards(transform.position , pos.position , step);
	}
	
	void OnTriggerEnter(Collider other)
	{
		
		switch(other.tag)
		{
		case "SoldierPos1":
			moveToPos1 = false;
			animator.Play("Aiming");
			// The yaw offset is applied on top of the current facing, so the final direction
			// depends on how the soldier arrived.
			transform.localRotation = transform.rotation * Quaternion.Euler(0, 53 , 0);
			guntype = GunType.M16;
			// Destroying the marker keeps this trigger from firing a second time.
			Destroy(other.gameObject);
			
			// The first shot comes 4 seconds after arrival, and each later shot 4 seconds after
			// the one before.
			InvokeRepeating("Shoot" , 4 , 4);
			break;
			
		case "SoldierPos2":
			moveToPos2 = false;
			animator.Play("Aiming");
			transform.localRotation = transform.rotation * Quaternion.Euler(0, 0.27F , 0);
			guntype = GunType.ShootGun;
			Destroy(other.gameObject);
			
			//for Gun
			m16.SetActive(false);
			shootGun.SetActive(true);
			
			if(tableShootGun)
			{
				tableShootGun.SetActive(false);
			}
			
			
			
			InvokeRepeating("Shoot" , 4 , 4);
			break;
			
		case "SoldierPos3":
			moveToPos3 = false;
			animator.Play("Aiming");
			transform.localRotation = transform.rotation * Quaternion.Euler(0, 8.27F , 0);
			guntype = GunType.Gun;
			Destroy(other.gameObject);
			
			m16.SetActive(false);
			shootGun.SetActive(false);
			gun.SetActive(true);
			
			
			
			InvokeRepeating("Shoot" , 4 , 4);
			break;
			
		case "SoldierPos4":
			moveToPos4 = false;
			animator.Play("Aiming");
			transform.localRotation = transform.rotation * Quaternion.Euler(0, 8.27F , 0);
			guntype = GunType.Gun;
			Destroy(other.gameObject);
			
			m16.SetActive(false);
			shootGun.SetActive(false);
			gun.SetActive(true);
			
			
			
			
			
			
			InvokeRepeating("Shoot" , 4 , 4);
			break;
			
		case "SoldierPos5":
			moveToPos5 = false;
			animator.Play("Aiming");
			transform.localRotation = transform.rotation * Quaternion.Euler(0, 8.27F , 0);
			// Setting targetIndex to -1 marks the final stage: the Gun branch of Shoot then hits
			// lastTarget instead of gunTargets. guntype stays Gun from the previous stage.
			targetIndex =-1;
			Destroy(other.gameObject);
			
			InvokeRepeating("Shoot" , 4 , 4);
			break;
		}		
	}
	
	void Shoot()
	{
		switch(guntype)
		{
		case GunType.M16:
			
			animator.Play("Cut");
			animator.Play("M16Shoot");
			
			
			GetComponent<AudioSource>().PlayOneShot(shoot , 1);
			
			
			
			
			// A shot that empties the magazine hits nothing; it plays Reload and refills after 2
			// seconds. With m16Counter at 3, the first two shots can hit and the third reloads.
			m16Counter--;
			
			//condition to reload
			if(m16Counter == 0)
			{
				animator.Play("Reload");
				Invoke("Reload" , 2);
				return;
			}
			else
			{
				
				if(errors > 0)
				{
					// Random.Range on integers excludes the upper bound, so this gives 1 to 3.
					// While errors remain, each shot has a 1-in-3 chance of being wasted; the
					// other guns use Range(1, 3) for a 1-in-2 chance.
					int n = Random.Range(1, 4);
					
					if(n == 1)
					{
						errors -- ;
					}
					else
					{
						
						
						m16Targets[targetIndex].SendMessage("HitMe");
						targetIndex++;
					}
				}
				else
				{
					
					m16Targets[targetIndex].SendMessage("HitMe");
					targetIndex++;
				}
				
				if(targetIndex >= m16Targets.Length)
				{
					// Slot 0 of the result icons stands for the M16 stage, slot 1 for the shotgun,
					// slots 2 and 3 for the two pistol stages and slot 4 for the last target.
					EnemyTargetsResultManager.instance.targetsTextures[0].sprite = EnemyTargetsResultManager.instance.offTexture;
					CancelInvoke("Shoot");
					guntype = GunType.ShootGun;
					moveToPos2 = true;
					
					if(SoldierJudgeController.instace)
					{
						SoldierJudgeController.instace.RetargetMeToParget();
					}
					targetIndex = 0;
					
					
					
				}
			}
			break;
			
		case GunType.ShootGun:
			
			animator.Play("Cut");
			animator.Play("M16Shoot");
			
			
			
			GetComponent<AudioSource>().PlayOneShot(shoot , 1);
			
			
			
			
			shootGunCounter--;
			
			//condition to reload
			if(shootGunCounter == 0)
			{
				animator.Play("Reload");
				Invoke("Reload" , 2);
				return;
			}
			else
			{
				
				if(errors > 0)
				{
					int n = Random.Range(1, 3);
					
					if(n == 1)
					{
						errors -- ;
					}
					else
					{
						
						
						
						shootGunTargets[targetIndex].SendMessage("HitMe");
						targetIndex++;
					}
				}
				else
				{
					
					shootGunTargets[targetIndex].SendMessage("HitMe");
					targetIndex++;
				}
				
				if(targetIndex >= shootGunTargets.Length)
				{
					EnemyTargetsResultManager.instance.targetsTextures[1].sprite = EnemyTargetsResultManager.instance.offTexture;
					CancelInvoke("Shoot");
					moveToPos3 = true;
					
					
					targetIndex = 0;
					
					// The shotgun goes back onto the table object when there is one.
					shootGun.SetActive(false);
					if(tableShootGun)
					{
						tableShootGun.SetActive(true);
					}
					
					if(SoldierJudgeController.instace)
					{
						SoldierJudgeController.instace.RetargetMeToParget();
					}
				}
			}
			break;
			
		case GunType.Gun:
			
			animator.Play("Gun Cut");
			animator.Play("Gun Shoot");
			
			
			
			GetComponent<AudioSource>().PlayOneShot(shoot , 1);
			
			gunCounter -- ;
			
			//condition to reload
			if(gunCounter == 0)
			{
				animator.Play("Reload");
				Invoke("Reload" , 2);
				return;
			}
			else
			{
				
				if(errors > 0)
				{
					int n = Random.Range(1, 3);
					
					if(n == 1)
					{
						errors -- ;
					}
					else
					{
						// Once the soldier is at position 5, a non-wasted shot hits lastTarget and
						// returns before the stage checks below.
						if(targetIndex == -1)
						{
							lastTarget.SendMessage("HitMe");
							EnemyTargetsResultManager.instance.targetsTextures[4].sprite = EnemyTargetsResultManager.instance.offTexture;
							return;
						}
						
						gunTargets[targetIndex].SendMessage("HitMe");
						targetIndex ++;
					}
				}
				else
				{
					
					if(targetIndex == -1)
					{
						lastTarget.SendMessage("HitMe");
						EnemyTargetsResultManager.instance.targetsTextures[4].sprite = EnemyTargetsResultManager.instance.offTexture;
						return;
						
					}else{
						
						
						
						
						gunTargets[targetIndex].SendMessage("HitMe");
						targetIndex ++;
					}
				}
				
				// This length check comes before the 6-target check. After targetIndex is reset to
				// 0, the second check cannot fire on the same shot.
				if(targetIndex >= gunTargets.Length)
				{
					CancelInvoke("Shoot");
					EnemyTargetsResultManager.instance.targetsTextures[3].sprite = EnemyTargetsResultManager.instance.offTexture;
					moveToPos5 = true;
					
					targetIndex = 0;
					
					if(SoldierJudgeController.instace)
					{
						SoldierJudgeController.instace.RetargetMeToParget();
					}
				}
				
				// Gun targets are split over two positions. After 6 hits at position 3 the soldier
				// moves to position 4 with targetIndex still at 6, then carries on through the
				// rest of gunTargets. secoundTime stops this split from happening again.
				if(targetIndex >= 6 && !secoundTime)
				{
					EnemyTargetsResultManager.instance.targetsTextures[2].sprite = EnemyTargetsResultManager.instance.offTexture;
					CancelInvoke("Shoot");
					moveToPos4 = true;
					secoundTime = true;
					
					
					if(SoldierJudgeController.instace)
					{
						SoldierJudgeController.instace.RetargetMeToParget();
					}
				}
			}
			break;
		}
	}
	
	
	/// <summary>
	/// All three magazines are refilled together whatever gun is held: 3 M16 shots, 2 shotgun shots
	/// and 6 pistol shots.
	/// </summary>
	void Reload()
	{
		m16Counter = 3;
		shootGunCounter = 2;
		gunCounter = 6;
	}
	
	/// <summary>
	/// Marks the soldier dead, which disables Update on the next frame. After the 5-second death
	/// animation it asks ScoreManager to end the game and removes the soldier.
	/// </summary>
	IEnumerator Die()
	{
		die = true;
		animator.Play("Death");
		yield return new WaitForSeconds(5);
		
		ScoreManager.instnce.EndTheGame();
		
		Destroy(gameObject);
		
		
		
	}
	
	//For Movemenent
	
	
	public float speed;
	
	public bool moveToPos1;
	public bool moveToPos2 ;
	public bool moveToPos3;
	public bool moveToPos4;
	public bool moveToPos5;
	
	public Transform pos1;
	public Transform pos2;
	public Transform pos3;
	public Transform pos4;
	public Transform pos5;
	
	
	AudioSource audioSource;
	Animator animator;
	
	bool die;
	
	public int power;
	
	public int errors;
	
	public int m16Counter;
	public int shootGunCounter;
	public int gunCounter;
	
	public AudioClip shoot;
	
	public GunType guntype ;
	
	public enum GunType
	{
		M16,
		ShootGun,
		Gun
	}
	
	public GameObject[] m16Targets;
	
	public GameObject[] shootGunTargets;
	
	public GameObject[] gunTargets;
	
	public GameObject lastTarget;
	
	/// <summary>
	/// Position in the current stage's target list; -1 means the final stage, where lastTarget is
	/// used instead of a list.
	/// </summary>
	public int targetIndex ;
	
	public GameObject m16;
	public GameObject shootGun;
	public GameObject gun;
	public GameObject tableShootGun;
	
	
	
	bool secoundTime;
}
