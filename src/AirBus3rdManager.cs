using UnityEngine;

public class AirBus3rdManager : MonoBehaviour {

    NavMeshAgent navMeshAgent;
	// Use this for initialization
	void Start () {
        navMeshAgent = GetComponent<NavMeshAgent>();
	}

    /// <summary>
    /// Each enable only writes a console message; Update and the trigger do nothing.
    /// </summary>
    void OnEnable()
    {
        Debug.Log("INACTIVE SCRIPT (╯°□°)╯︵ ┻━┻");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
    }
}
