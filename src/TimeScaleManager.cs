using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps one agent at max speed while the player taps and returns it to min about 0.5 s after taps
/// stop.
/// </summary>
public class TimeScaleManager : MonoBehaviour {




	#region Properties
	public float timeScale;
	public bool isPlayerPresing;
	public bool clickFlipFlop;
	public static TimeScaleManager instance;

	private NavMeshAgent grapNavMeshAgent;
	private bool isNavMeshGrapped;
	private float maxNavMeshSpeed , minNavMeshSpeed;
	private bool insideTrigger;
	#endregion


	#region Flow Methods
	void Awake()
	{
		instance = this;
	}
	// Use this for initialization
	void Start () {
		maxNavMeshSpeed = 3.5f;
		minNavMeshSpeed = 1;
		isNavMeshGrapped = false;
		isPlayerPresing = false;
		clickFlipFlop = true;
	}

	/// <summary>
	/// you can give the camera movement speed a custom transition
	/// </summary>
	/// <param name="nma">Nma.</param>
	/// <param name="maxSpeed">Max speed.</param>
	/// <param name="minSpeed">Min speed.</param>

	public void GrapNavMeshAgentToggle(NavMeshAgent nma , float maxSpeed , float minSpeed)
	{
		UnityEngine.Debug.Log ("Grapping NavMeshAgent");
		UnityEngine.Debug.Log ("maxSpeed: "+maxSpeed+" minSpeed "+minSpeed);
		isNavMeshGrapped = true;
		grapNavMeshAgent = nma;
		maxNavMeshSpeed = maxSpeed;
		minNavMeshSpeed = minSpeed;
		grapNavMeshAgent.speed = minSpeed;

	}

	// Update is called once per frame
	void Update () {
		
		if (isNavMeshGrapped) {
			UnityEngine.Debug.Log ("navMesh.speed: "+grapNavMeshAgent.speed);
		}

		// Every frame without a press queues a reset 0.5 s ahead. A press cancels all of them by
		// name, so max speed lasts until the resets queued after it fire.
		if (isPlayerPresing) {

			CancelInvoke ("ResetMyTimeScale");
			isPlayerPresing = false;
		} else {

			Invoke("ResetMyTimeScale" ,0.5f);
		}

	}
	#endregion

	#region Public Methods
	/// <summary>
	/// if the User is bullzy , and front of the screen double or more the movement speed
	/// of the SoldierMovement , or third camera 
	/// </summary>
	public void RightHandClicked()
	{
		// clickFlipFlop is only set true here, so of the two hand taps only this one takes effect.
		if (clickFlipFlop) {
			
			UnityEngine.Debug.Log ("Click");
			if (isNavMeshGrapped) {
				
				grapNavMeshAgent.speed = maxNavMeshSpeed;
			}
			isPlayerPresing = true;
		}
	}
	/// <summary>
	/// if the User is bullzy , and front of the screen double or more the movement speed
	/// of the SoldierMovement , or third camera 
	/// </summary>
	public void LeftHandClicked()
	{
		if (!clickFlipFlop) {
			
			if (isNavMeshGrapped) {
				
				grapNavMeshAgent.speed = maxNavMeshSpeed;

			}
			isPlayerPresing = true;
			Invoke("ResetMyTimeScale" ,0.5f);
		}
	}

	public void TimeScaleButtonClicked()
	{
		isPlayerPresing = true;
		// This sets the field only, not Time.timeScale.
		instance.timeScale = 1f;
		Invoke("ResetMyTimeScale" , 0.1f);
		Debug.Log ("old time scale button was clicked ...");
	}

	public void MakeTimeScaleNormal()
	{
		CancelInvoke ("ResetMyTimeScale");
		if (isNavMeshGrapped) {

			grapNavMeshAgent.speed = maxNavMeshSpeed;

		}
	}
	#endregion



	#region Task
	public void ResetMyTimeScale()
	{
		isPlayerPresing = false;
		if (GunGantletPlayerMovement.instance) {
			// While the gauntlet player faces Left or Right, the agent is held at 0.1 and the
			// min-speed reset is skipped.
			if (GunGantletPlayerMovement.instance.dir == "Left" || GunGantletPlayerMovement.instance.dir == "Right") {

				grapNavMeshAgent.speed = 0.1f;
				insideTrigger = true;
			} else {
				insideTrigger = false;
			}
		}
		if (isNavMeshGrapped && !insideTrigger) {

			grapNavMeshAgent.speed = minNavMeshSpeed;
	
		}
	}
	#endregion

}
