/*
 * On start, fetches this object's NavMeshAgent and sends it once toward desti's position; later
 * moves of desti aren't followed.
 */
using UnityEngine;
using UnityEngine.AI;

public class AgentControl : MonoBehaviour {
    public Transform desti;
    private NavMeshAgent agent;

    void Start() {
        agent = GetComponent<NavMeshAgent>();
        agent.SetDestination(desti.position);
    }
}
