using UnityEngine;

/// <summary>
/// Drives forward along its own facing and turns toward target2 near target, then back toward
/// target near target2.
/// </summary>
public class MoveObject : MonoBehaviour {

    public Transform target;
	public float speed;
    public Transform target2;
  


    /// <summary>
    /// 0 until the first Update turns toward target, then 1; each instance has its own.
    /// </summary>
    byte turnedToTarget = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        int stopDistance = 5;

        if (Vector3.Distance(transform.position, target.transform.position) >= stopDistance && turnedToTarget == 0)
        {
            transform.LookAt(target);
        }

        transform.position += transform.forward * speed * Time.deltaTime;

        // Setting the flag to 1 before the check means the test below only depends on the
        // distance.
        turnedToTarget = 1;
        if (Vector3.Distance(transform.position, target.transform.position) <= stopDistance && turnedToTarget == 1)
        {
            transform.LookAt(target2);

            transform.position += transform.forward * speed * Time.deltaTime;
        }
        if (Vector3.Distance(transform.position, target2.transform.position) <= stopDistance)
        {
            transform.LookAt(target);

            transform.position += transform.forward * speed * Time.deltaTime;
            turnedToTarget = 1;
        }

	
	}
}
