using UnityEngine;

public class NewCoins : MonoBehaviour {
	public Transform target_one;
	private float distance;
	public GameObject Objectman;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance(transform.position, target_one.position);
		// The first frame within 15 units spawns one copy, 60 units ahead along this object's
		// forward, and then this script stops.
		if (distance < 15) {
			Instantiate (Objectman, transform.position + transform.forward * 60 , transform.rotation);
			enabled = false;
		}		
	}
}
