using UnityEngine;

public class ring : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Empty, so passing through a ring changes no state in this class.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
     
    }
}
