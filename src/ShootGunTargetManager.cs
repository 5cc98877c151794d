/*
 * Handles a hit on a target. HitMe credits the player score and targets-down count when red is
 * set, or the enemy score otherwise, then spawns exp at the target and destroys it.
 */
using UnityEngine;

public class ShootGunTargetManager : MonoBehaviour {

	// Use this for initialization
	void Start () {


	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void SpawnExp()
	{
		Instantiate(exp , transform.position  , transform.rotation);
		Destroy(gameObject);
	}

	public void HitMe()
	{
		if(red)
		{
			ScoreManager.instnce.playerScore++;
			ScoreManager.instnce.playerTargetsDown ++;
			
			// Turning off the collider stops further hits on this target during the rest of the
			// frame, since Destroy only removes the object at the end of the frame.
			GetComponent<SphereCollider>().enabled = false;
			GameObject effect = Instantiate(Resources.Load("Score Effect", typeof(GameObject))) as GameObject;
			effect.transform.position = gameObject.transform.position;
			
		}
		else
		{
			ScoreManager.instnce.enemyScore++;
		}
		SpawnExp();

		if(red && ScoreManager.instnce.red)
		{
			ScoreManager.instnce.IncreaseShootGunCounter();
		}
	}

	void IncreaseSpeed()
	{
		print ("IncreaseSpeed");
		Time.timeScale = 1;
	}

	public GameObject exp;
	public bool red;
	public GameObject ragdoll;
}
