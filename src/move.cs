using UnityEngine;

/// <summary>
/// Moves the object along its local up axis at a steady speed.
/// </summary>
public class move : MonoBehaviour {


	public float speed = 8.0f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by deltaTime, so the speed is units per second and stops when timeScale is 0.
		transform.Translate (Vector3.up * speed * Time.deltaTime);

	}
}
