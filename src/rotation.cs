using UnityEngine;

/// <summary>
/// Spins the object around its up axis every frame.
/// </summary>
public class rotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// The turn is 500 degrees per frame, so its speed depends on frame rate.
		transform.Rotate (Vector3.up * 500);

	}
}
