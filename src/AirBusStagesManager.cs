/*
 * Walks an agent through one of two waypoint lists, picked by stageType 1 or 2. Start sends it to
 * the first point. Each trigger tagged NavMeshTarget sets a speed for the point just reached,
 * advances to the next point and destroys the trigger, until the last index is reached. The A key
 * also advances. When outside code sets targetsDown, Update restores speed 2 with rotation on and
 * clears the flag.
 */
using UnityEngine;

public class AirBusStagesManager : MonoBehaviour {
    NavMeshAgent navMeshAgent;
    [SerializeField]
    Transform restPosition;

  
    [SerializeField]
    Transform[] stage01;

    [SerializeField]
    Transform[] stage02;

    [SerializeField]
    Transform lookAtTarget;

    /// <summary>
    /// Public flag that other code sets; Update reads it once and clears it.
    /// </summary>
    public bool targetsDown;

    int stage01Index;
    int stage02Index;
    [SerializeField]
    int stageType;


	// Use this for initialization
    void OnEnable()
    {

    }

	void Start () {
        navMeshAgent = gameObject.GetComponent<NavMeshAgent>();
        targetsDown = false;
        // Both indices start at 0, so SetDestination and SetNavMeshSpeed begin on the first entry
        // of the active list.
        stage01Index = stage02Index = 0;

        if(stageType == 1)
        {
            navMeshAgent.SetDestination(stage01[stage01Index].position);
        }

        if (stageType == 2)
        {
            navMeshAgent.SetDestination(stage02[stage02Index].position);
        }

	}
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.A))
        {
            GoToNextNavMeshTarget();
        }

        if (targetsDown)
        {
            navMeshAgent.updateRotation = true;
            navMeshAgent.speed = 2;
            targetsDown = false;
        }
	}

    void OnTriggerEnter(Collider other)
    {

        if (other.tag == "NavMeshTarget")
        {

            // End test: with three stage01 points, reaching index 2 gives 2 + 1 == 3, so no new
            // destination is set.
            if (stage02Index + 1 == stage02.Length || stage01Index + 1 == stage01.Length)
            {
                Debug.Log("Reached End: " + stage02Index);
                Debug.Log("Reached End: " + stage01Index);
            }
            else
            {
                Debug.Log("GoToNextNavMeshTarget");
                // Speed is picked from the index of the point just reached, before
                // GoToNextNavMeshTarget moves the index on.
                SetNavMeshSpeed();
                GoToNextNavMeshTarget();
            }
            // The trigger is destroyed in both branches, so it cannot fire a second time.
            Destroy(other.gameObject);

        }
    }

    void GoToNextNavMeshTarget()
    {

        if(stageType == 1)
        {
            stage01Index++;

            navMeshAgent.SetDestination(stage01[stage01Index].position);
            Debug.Log("01 goto: " + stage01Index);
        }

        if (stageType == 2)
        {
            stage02Index++;

            navMeshAgent.SetDestination(stage02[stage02Index].position);
            Debug.Log("02 goto: " + stage02Index);
        }
    }

    void SetNavMeshSpeed()
    {
        if (stageType == 2)
        {
            // Indices without a case, such as 1, keep the speed from the last leg. At 3 the agent
            // stops, and its rotation is set by hand to face lookAtTarget.
            switch (stage02Index)
            {

                case 0:
                    navMeshAgent.speed = 5.5f;
                    break;
                case 2:
                    navMeshAgent.speed = 2;
                    break;
                case 3:
                    navMeshAgent.speed = 0;
                    navMeshAgent.updateRotation = false;
                    transform.LookAt(lookAtTarget.position);
                    break;
                case 4:
                    navMeshAgent.speed = 6;
                    break;
            }
        }
        else if (stageType == 1)
        {
            // Index 2 has no case, so the speed 1 set at index 1 carries over to the next leg.
            switch (stage01Index)
            {

                case 0:
                    navMeshAgent.speed = 6;
                    break;
                case 1:
                    navMeshAgent.speed = 1;
                    break;
                case 3:
                    navMeshAgent.speed = 5;
                    break;
                case 4:
                    navMeshAgent.speed = 1;
                    break;
                case 5:
                    navMeshAgent.speed = 6;
                    break;
            }
        }
    }

}
