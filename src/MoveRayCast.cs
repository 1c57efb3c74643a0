using UnityEngine;

public class MoveRayCast : MonoBehaviour {
	private RaycastHit hit;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Casts up to 80 units straight ahead of this object.
		if (Physics.Raycast(transform.position, transform.forward, out hit, 80)) 
		{

		}
	}
}
