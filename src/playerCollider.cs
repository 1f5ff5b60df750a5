/*
 * Scripted stop of a navmesh-driven vehicle: touching an agentStop trigger brakes it and switches
 * to the secondary camera, and after a delay the scene hands over to the player with the next task
 * shown and the game paused.
 */
using UnityEngine;
using UnityEngine.UI;

public class playerCollider : MonoBehaviour {
    public NavMeshAgent agent;
    public RCC_UIController carcontrol;
    public Camera mainCam, secondaryCam;
    public GameObject seatedModel;
    private bool isbrake;
    public GameObject arrow;
    public GameObject taskPanel;
    public Text nextTask;
	// Use this for initialization
	void Start () 
    {
        arrow.SetActive(false);
	
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (isbrake)
        {
            carcontrol.pressing = true;
            agent.SetDestination(transform.position);

        }
        else
            carcontrol.pressing = false;
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "agentStop")
        {
            Destroy(other.gameObject);
            isbrake = true;
            mainCam.enabled = false;
            secondaryCam.enabled = true;
            Invoke("stopAgent", 1);
        }
    }

    void stopAgent()
    {
        // Remaining distance is used as seconds, so 12 units left means stop runs 12 seconds
        // later.
        Invoke("stop", agent.remainingDistance);
    }
    void stop()
    {
        seatedModel.SetActive(true);
        arrow.SetActive(true);
        // Clearing the brake before the agent is destroyed keeps Update from touching it
        // afterwards.
        isbrake = false;
        agent.GetComponent<Animation>().Stop();

        mainCam.enabled = true;
        secondaryCam.enabled = false;
        Destroy(agent.gameObject);
        taskPanel.SetActive(true);
        nextTask.text = "Park Car In C130 Landed On High Way Follow The Arrow";
        Time.timeScale = 0;

    }

}
