/*
 * Moves a vehicle and its two animated pushers along a nav mesh. SkipButtonClicked, called from
 * IntroCamManager, starts the push toward the first target. A SpeedUp trigger raises the wheel and
 * animation speeds, and the EndTarget trigger stops everything, writes the result into Gen and
 * loads the score scene. Update spins the four wheels and keeps tp1 and tp2 unrotated.
 */
using UnityEngine;
public class HostageTeamManager : MonoBehaviour
{
    [SerializeField]
    private Transform wheel1, wheel2, wheel3, wheel4;
    [SerializeField]
    private Animator playerAC1;
    [SerializeField]
    private Animator playerAC2;
    [SerializeField]
    private Transform[] Target;
    [SerializeField]
    private Transform tp1;
    [SerializeField]
    private Transform tp2;
    private NavMeshAgent navMeshAgent;
    private float wheelSpeed;

    public static HostageTeamManager instance;

	// Use this for initialization
	void Start () {
        instance = this;
        navMeshAgent = this.GetComponent<NavMeshAgent>();
        // Rotation updates are off, so the agent changes only the position.
        navMeshAgent.updateRotation = false;
        navMeshAgent.speed = 0.15f;
        wheelSpeed = 0;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "EndTarget")
        {
            tp1.position = new Vector3(tp1.position.x, 0, tp1.position.z);
            tp2.position = new Vector3(tp2.position.x, 0, tp2.position.z);
            playerAC1.SetBool("StopPush", true);
            playerAC2.SetBool("StopPush", true);
            wheelSpeed = 0;
            navMeshAgent.speed = 0;
            TimeManager.instance.StopTimer();
            Gen.score = 200;
            // The elapsed time is read from TimeManager after its timer has been stopped.
            Gen.levelTimeElapsed = TimeManager.instance.endLevelTime;
            Gen.TargetsDown = 0;
            Gen.success = true;
            Application.LoadLevel("Score System");
        }

        if(other.name == "SpeedUp" )
        {
            Debug.Log("SpeedUp");
            // SpeedUp changes the wheel and animator speeds but leaves navMeshAgent.speed as it
            // is.
            SelectionScreenManager.instance.speedUp = true;
            wheelSpeed = 1.5f;
            playerAC1.speed = 1.5f;
            playerAC2.speed = 1.5f;

        }

    }

    private float wheelrotate;
    public void SkipButtonClicked()
    {
        wheelSpeed = 0.9f;
        navMeshAgent.speed = 0.3f;
        playerAC1.SetBool("Start", true);
        playerAC2.SetBool("Start", true);
        CancelInvoke("SkipButtonClicked");
        navMeshAgent.SetDestination(Target[0].position);
    }

    // Update is called once per frame
    void Update () {
        rotateWheels();
        tp1.eulerAngles = new Vector3(0, 0, 0);
        tp2.eulerAngles = new Vector3(0, 0, 0);
    }

    void rotateWheels ()
    {
        // The angle grows by wheelSpeed every frame and wraps at 360, so at 0.9 a wheel turns once
        // every 400 frames; the speed is per frame, not per second.
        wheelrotate += wheelSpeed;
        if (wheelrotate >= 360)
            wheelrotate = 0;
        wheel1.eulerAngles = new Vector3(wheelrotate, 0, 0);
        wheel2.eulerAngles = new Vector3(wheelrotate, 0, 0);
        wheel3.eulerAngles = new Vector3(wheelrotate, 0, 0);
        wheel4.eulerAngles = new Vector3(wheelrotate, 0, 0);

    }
}
