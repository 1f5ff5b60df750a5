/*
 * Runs the first level's timed tutorial, showing five instruction panels in turn and pausing the
 * game at each, then reveals the controls button; the resume button hides them all and unpauses.
 */
using UnityEngine;
using System.Collections;

public class level1Instruction : MonoBehaviour {
    public GameObject[] instruction;
    public GameObject controlsButton;

	// Use this for initialization
	void Start () 
    {
        StartCoroutine(startInstructions());
        controlsButton.SetActive(false);
	}
    IEnumerator startInstructions()
    {
        yield return new WaitForSeconds(5);

        instruction[0].SetActive(true);
        Time.timeScale = 0;
        // WaitForSeconds uses scaled time, so with timeScale at 0 this wait only counts down after
        // resume sets it back to 1, e.g. the second panel appears 10 seconds after the first is
        // dismissed.
        yield return new WaitForSeconds(10);

        instruction[1].SetActive(true);
        Time.timeScale = 0;
        yield return new WaitForSeconds(5);

       
        instruction[2].SetActive(true);
        Time.timeScale = 0;
        yield return new WaitForSeconds(0.25f);


        instruction[3].SetActive(true);
        Time.timeScale = 0;
        yield return new WaitForSeconds(0.25f);
       

        instruction[4].SetActive(true);
        Time.timeScale = 0;

        controlsButton.SetActive(true);

    }
	// Update is called once per frame
	void Update () {
	
	}
    void resumeInst()
    {
        foreach(GameObject go in instruction)
        {
            go.SetActive(false);
        }

        Time.timeScale = 1;
    }
    public void buttonName(string name)
    {
        if(name == "resume")
        {
            resumeInst();
        }

    }
}
