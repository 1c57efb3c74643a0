using UnityEngine;

public class Rotate : MonoBehaviour {

	public float angle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Spins about its own forward axis by angle degrees each frame, so the turn rate depends
		// on frame rate.
		this.transform.RotateAround(transform.position, transform.forward, angle);
	}
}
