/*
 * Runs a second character to the object tagged SoldierJudgePos each time RetargetMeToParget is
 * called, and stops it there. Each arrival increments posCounter and moves that same marker to the
 * next of three fixed points, so one marker serves as every destination in turn. instace is set in
 * Awake so that SoldierController can call it.
 */
using UnityEngine;
using System.Collections;

public class SoldierJudgeController : MonoBehaviour {

	void Awake()
	{
		animator = gameObject.GetComponent<Animator>();
		instace = this;
		// FindWithTag returns null when no object has the tag, so reading .transform here throws
		// in that case.
		target = GameObject.FindWithTag("SoldierJudgePos").transform;
	}

	// Update is called once per frame
	void Update () {

		if(die)
		{
			this.enabled = false;
		}

		if(!moveToTarget)
			return;

		animator.Play("Run");
		
		float step = speed  * Time.deltaTime; // calculate distance to move
		
		transform.position  = Vector3.MoveTowards(transform.position , target.position , step);
	
	}

	void OnTriggerEnter(Collider other)
	{

		if(other.tag == "SoldierJudgePos")
		{

			posCounter ++ ;


			
			// After the third arrival posCounter goes past 3, and the marker stays where it is.
			switch(posCounter)
			{
			case 1:
				other.transform.position = new Vector3(72.77f ,.5f , -59.68f);
				break;
			case 2:
				other.transform.position = new Vector3(62.36f , .5f ,-59.44f);
				break;
			case 3:
				other.transform.position = new Vector3(55.6f , .5f , -61.3f);
				break;
			}
			animator.Play("Idle");
			transform.localRotation = transform.rotation * Quaternion.Euler(0,95 , 0);
			moveToTarget = false;
			
		}
	}

	/// <summary>
	/// Turns the character to face the marker before Update starts moving it.
	/// </summary>
	public void RetargetMeToParget()
	{
		transform.LookAt(target.position);
		moveToTarget = true;
	}

	IEnumerator Die()
	{
		die = true;
		animator.Play("Death");
		yield return new WaitForSeconds(5);

		ScoreManager.instnce.EndTheGame();

		Destroy(gameObject);
		
	}

	public float speed;
	
	public bool moveToTarget;

	public static SoldierJudgeController instace;

	Transform target;

	Animator animator;

	bool die;

	public int posCounter;



}
