using UnityEngine;

public class monsterHealth : MonoBehaviour {

	// Use this for initialization
	public static int health = 100;
	void Start () 
    {

        // A static value outlives the scene, so it is set back to full on every Start.
        health = 100;
	}
	
	// Update is called once per frame
	void Update () {
        print(health);
	}
}
