/*
 * Walks the player through the navMeshTarget points. Start sets a slow speed and schedules
 * SkipButtonClicked after 5 seconds; that call schedules SkipIntroScene 5 seconds later, which
 * advances to the next target. ShootGunZone triggers turn the camera toward a look-at point.
 */
using UnityEngine;

public class HostagePlayerMovment : MonoBehaviour
{

    [SerializeField]
    private Transform[] navMeshTarget;
    [SerializeField]
    private Transform[] lookAtPositions;
    [SerializeField]
    private Transform playerCam;
    private int targetIndex;
    private NavMeshAgent navMeshAgent;
    private bool moveNextTarget;

    private bool skipIntro;

    void OnEnable()
    {
        Debug.Log("INACTIVE SCRIPT (╯°□°)╯︵ ┻━┻");
    }

	// Use this for initialization
	void Start ()
    {
        targetIndex = 0;
        navMeshAgent = this.GetComponent<NavMeshAgent>();
        navMeshAgent.speed = 0.5f;
        moveNextTarget = true;
        skipIntro = false;
        Invoke("SkipButtonClicked", 5);
    }

    public void SkipButtonClicked()
    {
        // Each call adds another delayed step, so two calls advance targetIndex twice.
        Invoke("SkipIntroScene", 5.0f);
    }
	
	// Update is called once per frame
	void Update()
    {
        if (moveNextTarget) {
            
            navMeshAgent.SetDestination(navMeshTarget[targetIndex].position);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "ShootGunZone")
        {
            Invoke("LookAtThis", 0.4f);
        }

        if(other.name == "Start")
        {
            navMeshAgent.speed = 0.5f;
        }
    }

    public void SkipIntroScene()
    {
        // targetIndex must stay below navMeshTarget.Length, because Update indexes the array every
        // frame.
        targetIndex++;
        skipIntro = true;
        moveNextTarget = true;
    }

    private void LookAtThis ()
    {
        // Only indices 1 and 2 have look-at points, and the 0.4 second delay means the index is
        // read when the call runs, not when the trigger fires.
        switch(targetIndex)
        {
            case 1:
                playerCam.LookAt(lookAtPositions[0].position);
                break;

            case 2:
                playerCam.LookAt(lookAtPositions[1].position);
                break;
        }
    }
}
