/*
 * Moves this object around a loop of four waypoints using the same prefix-flag scheme as
 * MoveAround. The flags count how many waypoints have been reached, and each frame the matching
 * branch steps toward the next waypoint at speed units per second and faces it. Reaching the
 * fourth waypoint clears the flags.
 */
using UnityEngine;

public class MoveAroundShort : MonoBehaviour {
	public Transform target_one;
	public Transform target_two;
	public Transform target_three;
	public Transform target_four;
	
	public float speed;
	/// <summary>
	/// targetN is true once waypoints 1..N have been reached; flags are only set as a prefix.
	/// </summary>
	private bool target;
	private bool target2;
	private bool target3;
	private bool target4;
	private float distance;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (target == false && target2 == false 
			&& target3 == false && target4 == false)
		{
			distance = Vector3.Distance(transform.position, target_one.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_one.position, step);
				transform.LookAt(target_one);
			} 
			else 
			{
				target = true;
			}
		}

		else if (target == true && target2 == false 
		         && target3 == false && target4 == false)
		{
			distance = Vector3.Distance(transform.position, target_two.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_two.position, step);
				transform.LookAt(target_two);
			} 
			else 
			{
				target = true;
				target2 = true;
			}
		}
			
		else if (target == true && target2 == true 
		         && target3 == false && target4 == false)
		{
			distance = Vector3.Distance(transform.position, target_three.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_three.position, step);
				transform.LookAt(target_three);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
			}
		}

		else if (target == true && target2 == true 
		         && target3 == true && target4 == false)
		{
			distance = Vector3.Distance(transform.position, target_four.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_four.position, step);
				transform.LookAt(target_four);
			} 
			else 
			{
				// Reaching waypoint 4 clears every flag in this step, so the next frame heads back
				// to target_one without a separate reset branch.
				target = false;
				target2 = false;
				target3 = false;
				target4 = false;
			}
		}
			
	}
}
