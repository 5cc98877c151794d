/*
 * Button handlers for a serialized agent. Pressing sets speed 2 and lets the agent face its path;
 * releasing drops speed to 0.2 and turns rotation off, so the agent creeps unless the button is
 * held.
 */
using UnityEngine;

public class AirBusPlayerRunButtonManager : MonoBehaviour {

    [SerializeField]
    private NavMeshAgent navMeshAgent;

    public void RunButtomDown()
    {
        navMeshAgent.updateRotation = true;
        navMeshAgent.speed = 2;
    }

    public void RunButtomUp()
    {
        navMeshAgent.updateRotation = false;
        navMeshAgent.speed = 0.2f;
    }
}
