/*
 * Moves this object's NavMeshAgent in two legs, led by named triggers. On enable it heads for
 * playerTurn, and a trigger named PlayerTurn sends it on to endTearget. A trigger named
 * SwitchTo3rd turns this object off, turns on each object in neededObjects and hides hideObjects.
 */
using UnityEngine;

public class AirBusPlayerManager : MonoBehaviour {

    NavMeshAgent navMeshAgent;
    [SerializeField]
    Transform playerTurn;
    [SerializeField]
    Transform endTearget;
    [SerializeField]
    Transform thirdPlayerNewPosition;
    [SerializeField]
    GameObject[] neededObjects;
    [SerializeField]
    GameObject hideObjects;
	// Use this for initialization

    void OnEnable()
    {
        navMeshAgent = GetComponent<NavMeshAgent>();
        // The agent moves along its path without turning to face it.
        navMeshAgent.updateRotation = false;
        navMeshAgent.SetDestination(playerTurn.position);

    }


	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.name == "PlayerTurn")
        {
            navMeshAgent.SetDestination(endTearget.position);
        }

        if (other.name == "SwitchTo3rd")
        {
            // Deactivating this object does not stop this call, so the loop and hideObjects below
            // still run.
            gameObject.SetActive(false);
            foreach (GameObject item in neededObjects)
            {
                item.SetActive(true);
            }
            hideObjects.SetActive(false);
        }
    }
}
