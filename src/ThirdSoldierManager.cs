/*
 * Drives a NavMeshAgent soldier toward entries of targets, registering per-level speed ranges with
 * TimeScaleManager, which switches the agent between those speeds as the player presses input.
 * Enabling the object hides the scope and neededObjs and, outside level 1, shows the power bar and
 * time-scale buttons; disabling reverses this. MoveToTarget starts movement, and trigger contacts
 * then advance the sequence: a "3 Pos" marker moves the player to the current target, bumps index,
 * deactivates this soldier and schedules ShowNeededGun. Other named triggers change animation or
 * speed, or load the results scene.
 */
using UnityEngine;

public class ThirdSoldierManager : MonoBehaviour {

	#region Properties
	[SerializeField]
	private Transform airBusNewposition;
	public GameObject timeScaleInputButtonL, timeScaleInputButtonR;
	public GameObject myCam, cam, player;
	public GameObject[] neededObjs;
	public GameObject scopeTexture;
	private Animator animator;
	public Transform[] targets;
	public int index;
	private NavMeshAgent navMeshAgent;
	/// <summary>
	/// While true, Update re-sends the current target as the agent's destination every frame.
	/// </summary>
	public bool move = false;
	public static ThirdSoldierManager instance;
	[SerializeField]
	private GameObject powerBar , endCollider , tankInHand;
	private bool wasDisabled = false;
	#endregion

	#region Flow Methods
	void Awake(){
		instance = this;
		animator = GetComponent<Animator> ();
	}

	// Use this for initialization
	void Start () 
	{
		if (Gen.levelNumer == 5)
			endCollider.SetActive(false);

		animator = GetComponent<Animator> ();
		navMeshAgent = GetComponent<NavMeshAgent> ();

		// On level 6 the else branch first registers (7, 3), then the separate check at the end of
		// Start replaces it with (3, 1), because the last registration wins.
		if (Gen.levelNumer == 5)
			TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 2, 1);


		else if (Gen.levelNumer == 4)
			TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 5, 3);
		
		else
			TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 7, 3);
		
		if (Gen.levelNumer == 6) {
			TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent , 3 ,1);
		}
		
	
	}

	void OnEnable(){
		if (Gen.levelNumer == 6) {
			animator.Play ("run");
		}
		if (Gen.levelNumer != 1)
			powerBar.SetActive (true);
		scopeTexture.SetActive (false);
		for (int i = 0; i < neededObjs.Length; i++) {
			neededObjs [i].SetActive (false);
			
		}
		if (Gen.levelNumer != 1) {

			timeScaleInputButtonR.SetActive (true);
			timeScaleInputButtonL.SetActive (true);
		}
		// For an object enabled at load, OnEnable runs before Start, so Start hides endCollider
		// and this call shows it again 15 seconds later.
		if (Gen.levelNumer == 5)
		{
			Invoke("ShowEndTargetCollider" , 15f);
		}
	}

	void ShowEndTargetCollider ()
	{
		endCollider.SetActive(true);
	}

	void OnDisable()
	{
		if (Gen.levelNumer != 1)
			powerBar.SetActive (false);
		wasDisabled = true;
		for (int i = 0; i < neededObjs.Length; i++) {
			neededObjs [i].SetActive (true);
		}
		if (Gen.levelNumer != 1) {
			timeScaleInputButtonL.SetActive (false);
			timeScaleInputButtonR.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update () 
	{

		if (move) {
			
			navMeshAgent.SetDestination (targets [index].position);
		}
	}

	void OnDisableOrEnable()
	{


	}
	#endregion

	#region Tasks
	public void MoveToTarget(int targetIndex)
	{

		index = targetIndex;
		move = true;
	}


	/// <summary>
	/// Colliders are matched by exact GameObject name, so renaming a marker in the scene silently
	/// disables its branch.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{ 

		if (other.transform.name == "3 Pos") {
			Destroy(other.transform.gameObject);
			// The player is placed using index before it is incremented; ShowNeededGun runs
			// afterwards and sees the new value. For example, with index 0 the player goes to
			// targets[0], index becomes 1, and on level 1 the camera is sent "TakeShootGun".
			player.transform.position = targets [index].position;
			Invoke ("ShowNeededGun", 0.023f);

			index++;
			move = true;
			gameObject.SetActive (false );
			ScoreManager.instnce.ShowNeededObj ();
			if (timeScaleInputButtonL || timeScaleInputButtonR) {
				timeScaleInputButtonL.SetActive (false);
				timeScaleInputButtonR.SetActive (false);
			}
			if (Gen.levelNumer == 4) {
				TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 5, 3);
				// The agent is disabled while the transform is moved, so the move is not
				// overridden by the agent; re-enabling it places it at the new pose.
				navMeshAgent.enabled = false;
				transform.position = airBusNewposition.position;
				transform.rotation = airBusNewposition.rotation;
				navMeshAgent.enabled = true;
			
			}

		}


		if (Gen.levelNumer == 4) 
		{
			// The ladder sets a very slow range (0.3 to 0.1) so the climb animation plays at a
			// crawl.
			if (other.name == "Ladder") {
				animator.Play ("Ladder");
				TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 0.3f , 0.1f);
			}

			if (other.name == "SlowDown") {
				Debug.Log ("Slow Down");
				TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 2, 1);
			}

			if (other.name == "SwitchTo3rd") {
				animator.Play ("M16 Run");
				TimeScaleManager.instance.GrapNavMeshAgentToggle (navMeshAgent, 5, 3);
			}
		}
		

		if (Gen.levelNumer == 6) {
			if (other.name == "Pos") {
				animator.Play ("run");
				tankInHand.SetActive (false);
			}
		}

		// Each of these end markers loads the "LevelsResult" scene.
		if (other.name == "Gun Gantlet Last Point") {

			Application.LoadLevel ("LevelsResult");
		}
		if (other.name == "AirBus Last Point") {

			Application.LoadLevel ("LevelsResult");
		}
		if (other.name == "HostageEnd") {
			Application.LoadLevel ("LevelsResult");
		}	
		if (other.name == "IronmanEnd") {
			Application.LoadLevel ("LevelsResult");
		}	
		// Hands control to the desert intro player: this soldier and its camera are deactivated
		// before ShowPlayer is called.
		if (other.name == "DesertLastPoint") {
			gameObject.SetActive (false);
			if (myCam) {
				myCam.SetActive (false);
			}
			DesertStreetShootIntroPlayerManager.instance.ShowPlayer ();
		}
	}
	void MakeTimeScaleNormal()
	{
		TimeScaleManager.instance.timeScale = 2;
		Debug.Log ("time x2");
	}
		
	/// <summary>
	/// Picks a camera message from the level and the already incremented index. Levels other than
	/// 1, 2 and 6, or indexes outside the listed ones, send nothing. SendMessage calls the method
	/// with that name on cam's components.
	/// </summary>
	void ShowNeededGun()
	{
		if (Gen.levelNumer == 1) 
		{
			if (index == 1) {
				cam.SendMessage ("TakeShootGun");
			} else if (index == 2) {
				cam.SendMessage ("TakeAGun");

			} else if (index == 3) {
				cam.SendMessage ("CheckMyGunToRelaod");
			}
		} 
		else if (Gen.levelNumer == 2) 
		{
	
			if (index == 1) {
				player.SetActive (true);
				GunGantletPlayerMovement.instance.ShowTheNeededObjs ();
				cam.SendMessage ("TakeAGun");
			} else if (index == 2) {
				player.SetActive (true);
				cam.SendMessage ("TakeShootGun");
			} else if (index == 3) {
				player.SetActive (true);
				cam.SendMessage ("TakeM16");
			}
        }
		else if (Gen.levelNumer == 6)
		{

			if (index == 1) {
				player.SetActive (true);
				cam.SendMessage ("TakeM16");
			} else if (index == 2) {
				player.SetActive (true);
				cam.SendMessage ("TakeAGun");

			} 
		} 

	}
	#endregion
}
