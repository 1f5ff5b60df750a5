using UnityEngine;

public class movTarget : MonoBehaviour {

    // Use this for initialization
    private NavMeshAgent agent;
	void Start () 
    {
        agent = GetComponent<NavMeshAgent>();
	}
	
	// Update is called once per frame
	void Update () 
    {

        if (Input.GetKeyDown(KeyCode.G))
        {
            // The player's position is read once at the key press, so the agent does not follow
            // later movement.
            agent.SetDestination(GameObject.FindGameObjectWithTag("Player").transform.position);
        
        }
	}
}
