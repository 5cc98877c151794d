/*
 * Moves a character between four tagged judge positions. A Retarget call faces the next position
 * and starts the run, and Update steps toward it. Touching any JudgePos trigger stops it in idle.
 * It starts aimed at JudgePos1, and moveToTarget decides whether it moves.
 */
using UnityEngine;
using System.Collections;

public class PlayerJudgeController : MonoBehaviour {

	public float speed ;
	public bool moveToTarget ;
	private bool die ; 
	private Transform target ;
	private Animator animator ;  

	public static PlayerJudgeController instace;

	void Awake () 
	{
		animator = gameObject.GetComponent<Animator>();
		instace = this;
		target = GameObject.FindWithTag("JudgePos1").transform;
	}
	
	void Update () 
	{

		


		if(die == true)
			this.enabled = false;

		if(moveToTarget == false)
			return ;

		animator.Play("Run");
		// Example: speed 3 and a 0.02 s frame give 0.06 units. MoveTowards never passes the
		// target.
		float distToMove = speed * Time.deltaTime;
		transform.position = Vector3.MoveTowards(transform.position, target.position, distToMove);


	}

	void OnTriggerEnter(Collider other )
	{
		switch(other.tag)
		{
			case "JudgePos1":
			// Any of the four positions stops the run, not only the current target.
			case "JudgePos2":
			case "JudgePos3":
			case "JudgePos4":
				 animator.Play("Idle");
				 transform.localRotation = transform.rotation*Quaternion.Euler(0, -95, 0);
				 moveToTarget = false;
				 break;
		}
	}

	public void RetargetMeToPos2()
	{
		target = GameObject.FindWithTag("JudgePos2").transform;
		transform.LookAt(target.position);
		moveToTarget = true;
	}

	public void RetargetMeToPos3()
	{
		target = GameObject.FindWithTag("JudgePos3").transform;
		transform.LookAt(target.position);
		moveToTarget = true;
	}

	public void RetargetMeToPos4()
	{
		target = GameObject.FindWithTag("JudgePos4").transform;
		transform.LookAt(target.position);
		moveToTarget = true;
	}

	IEnumerator Die(){
		// Setting die disables this component on the next Update. After 5 seconds the game is
		// ended and the object destroyed.
		die = true;
		animator.Play("Death");
		yield return new WaitForSeconds(5f);
		ScoreManager.instnce.EndTheGame();
		Destroy(gameObject);
	}

}
