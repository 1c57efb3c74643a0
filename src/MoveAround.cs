/*
 * Drives this object around a fixed loop of nineteen waypoints, one leg at a time, from Update.
 * Nineteen boolean flags record how many waypoints have been reached. Each frame the if/else chain
 * picks the first leg whose flags match, steps toward that waypoint and turns to face it. On
 * arrival it sets the flags for that leg, and when every flag is true the final else clears them
 * so the route starts again at target_one. After the movement, the static GameTimer.gamelevel is
 * read, and on levels 2 and 3 speed is changed according to how far along the loop the object is.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveAround : MonoBehaviour {
	/// <summary>
	/// Waypoints in visiting order, one through nineteen. Each must be assigned before its leg
	/// runs, because its position is read directly.
	/// </summary>
	public Transform target_one;
	public Transform target_two;
	public Transform target_three;
	public Transform target_four;
	public Transform target_five;
	public Transform target_six;
	public Transform target_seven;
	public Transform target_eight;
	public Transform target_nine;
	public Transform target_ten;
	public Transform target_eleven;
	public Transform target_tewele;
	public Transform target_thirteen;
	public Transform target_fourteen;
	public Transform target_fifteen;
	public Transform target_sixteen;
	public Transform target_seventeen;
	public Transform target_eighteen;
	public Transform target_ninteen;
	
	int temp;
	/// <summary>
	/// Movement speed. On most legs it is units per second, since it is scaled by Time.deltaTime,
	/// but legs one and seven use it as a per-frame factor. On levels 2 and 3, Update overwrites
	/// it, and the new value stays for later laps.
	/// </summary>
	public float speed;
	/// <summary>
	/// Progress flags: targetN is true once waypoint N has been reached. They are only ever set as
	/// a prefix, with 1..N all true and the rest false. Their pattern therefore encodes one number,
	/// the count of waypoints reached, and that count picks the current leg.
	/// </summary>
	private bool target;
	private bool target2;
	private bool target3;
	private bool target4;
	private bool target5;
	private bool target6;
	private bool target7;
	private bool target8;
	private bool target9;
	private bool target10;
    private bool target11;
	private bool target12;
	private bool target13;
	private bool target14;
	private bool target15;
	private bool target16;
	private bool target17;
	private bool target18;
	private bool target19;
	/// <summary>
	/// Distance to the current waypoint, remeasured each frame and used only for that frame's
	/// arrival check.
	/// </summary>
	private float distance;


	public float TimeLeft = 5.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Leg 1 runs when no waypoint has been reached yet. Only the first four flags are tested,
		// but by the prefix rule a false target already means all flags are false.
		if (target == false && target2 == false 
			&& target3 == false && target4 == false)
		{
			distance = Vector3.Distance(transform.position, target_one.position);
			// Arrival threshold of 1 unit: movement toward a waypoint stops once the object is
			// within 1 unit, so it does not land exactly on it.
			if (distance > 1) 
			{
				// This leg moves a fixed 0.07 × speed per frame, not scaled by frame time. With
				// speed 10 that is 0.7 units a frame, or 42 units per second at 60 frames per
				// second.
				float step = speed*0.07f;
				// Vector3.MoveTowards moves at most step along the straight line and stops on the
				// target if it is closer than step, so it never overshoots.
				transform.position = Vector3.MoveTowards(transform.position, target_one.position, step);
				// Faces the waypoint on every frame of the leg, so the object's forward axis
				// follows the path.
				transform.LookAt(target_one);
			} 
			else 
			{
				// No movement happens on the arrival frame; on the next frame the chain selects
				// leg 2.
				target = true;
			}
		}
		
		else if (target == true && target2 == false 
			&& target3 == false && target4 == false)
		{
			// Legs 2 to 19 repeat leg 1's pattern: measure the distance, step while more than 1
			// unit away, face the waypoint, and on arrival mark it reached.
			distance = Vector3.Distance(transform.position, target_two.position);
			if (distance > 1) 
			{
				// This step is frame-rate independent, at speed units per second. For example,
				// speed 10 at 50 frames per second gives 0.2 units per frame.
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_two.position, step);
				transform.LookAt(target_two);
			} 
			else 
			{
				// Setting the earlier flags again keeps the prefix rule; only the newest flag
				// actually changes.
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
			// Leg 4 still tests only four flags. From leg 5 on, each condition lists every earlier
			// flag as true and the next one as false.
			distance = Vector3.Distance(transform.position, target_four.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_four.position, step);
				transform.LookAt(target_four);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
			}
		}

		else if (target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_five.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_five.position, step);
				transform.LookAt(target_five);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
			}
		}

		else if (target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == false)
		{

			distance = Vector3.Distance(transform.position, target_six.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_six.position, step);
				transform.LookAt(target_six);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
			}
		}

		else if (target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_seven.position);
			if (distance > 1) 
			{
				// Like leg 1, leg 7 uses a fixed per-frame step, here 0.15 × speed. Speed 8 gives
				// 1.2 units per frame whatever the frame rate.
				float step = speed*0.15f;
				transform.position = Vector3.MoveTowards(transform.position, target_seven.position, step);
				transform.LookAt(target_seven);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
			}
		}

		else if (target == true && target2 == true
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true && target8 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_eight.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_eight.position, step);
				transform.LookAt(target_eight);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
			}
		}

		else if (target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_nine.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_nine.position, step);
				transform.LookAt(target_nine);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_ten.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_ten.position, step);
				transform.LookAt(target_ten);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_eleven.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_eleven.position, step);
				transform.LookAt(target_eleven);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == false)
		{
			
			// The twelfth waypoint is held in target_tewele.
			distance = Vector3.Distance(transform.position, target_tewele.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_tewele.position, step);
				transform.LookAt(target_tewele);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_thirteen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_thirteen.position, step);
				transform.LookAt(target_thirteen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == true &&   target14 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_fourteen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_fourteen.position, step);
				transform.LookAt(target_fourteen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
				target14 = true;
			}
		}
			
		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == true && target14 == true && target15 == false)
		{
			
			distance = Vector3.Distance(transform.position, target_fifteen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_fifteen.position, step);
				transform.LookAt(target_fifteen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
				target14 = true;
				target15 = true;
				
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == true && target14 == true && target15 == true && target16 == false)
			   {
			
			distance = Vector3.Distance(transform.position, target_sixteen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_sixteen.position, step);
				transform.LookAt(target_sixteen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
				target14 = true;
				target15 = true;
				target16 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == true && target14 == true && target15 == true && target16 == true && target17 == false)
			   {
			
			distance = Vector3.Distance(transform.position, target_seventeen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_seventeen.position, step);
				transform.LookAt(target_seventeen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
				target14 = true;
				target15 = true;
				target16 = true;
				target17 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == true && target14 == true && target15 == true && target16 == true && target17 == true && target18 == false)
			   {
			
			distance = Vector3.Distance(transform.position, target_eighteen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_eighteen.position, step);
				transform.LookAt(target_eighteen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
				target14 = true;
				target15 = true;
				target16 = true;
				target17 = true;
				target18 = true;
			}
		}

		else if(target == true && target2 == true 
			&& target3 == true && target4 == true && target5 == true && target6 == true && target7 == true 
			   && target8 == true && target9 == true && target10 == true && target11 == true && target12 == true && target13 == true && target14 == true && target15 == true && target16 == true && target17 == true && target18 == true && target19 == false)
			{
			
			// This is the last leg. Arriving sets all nineteen flags, which sends the next frame
			// into the reset branch below.
			distance = Vector3.Distance(transform.position, target_ninteen.position);
			if (distance > 1) 
			{
				float step = speed*Time.deltaTime;
				transform.position = Vector3.MoveTowards(transform.position, target_ninteen.position, step);
				transform.LookAt(target_ninteen);
			} 
			else 
			{
				target = true;
				target2 = true;
				target3 = true;
				target4 = true;
				target5 = true;
				target6 = true;
				target7 = true;
				target8 = true;
				target9 = true;
				target10 = true;
				target11 = true;
				target12 = true;
				target13 = true;
				target14 = true;
				target15 = true;
				target16 = true;
				target17 = true;
				target18 = true;
				target19 = true;
			}
		}
		else
		{
			// Because the flags are kept as a prefix, this branch is reached only when all
			// nineteen are true. Clearing them costs one frame without movement, after which leg 1
			// heads back to target_one, so the route repeats lap after lap.
			target = false;
			target2 = false;
			target3 = false;
			target4 = false;
			target5 = false;
			target6 = false;
			target7 = false;
			target8 = false;
			target9 = false;
			target10 = false;
			target11 = false;
			target12 = false;
			target13 = false;
			target14 = false;
			target15 = false;
			target16 = false;
			target17 = false;
			target18 = false;
			target19 = false;
		}



		// The speed rules run after this frame's movement, so a change takes effect on the next
		// frame. Nothing restores the Inspector value, so a changed speed carries into later laps.
		// On other levels, speed is left alone.
		if (GameTimer.gamelevel == 2)
		{
			// By the prefix rule, both flags being true means at least fourteen waypoints have
			// been reached. From then on speed is 8, even after the loop resets.
			if(target7 == true && target14 == true)
			{
				speed = 8f;
			}
		}

		// Level 3 checks run in order, and the last one that matches wins. After waypoint 12 only
		// the first matches, giving 10. After waypoint 15 the first two match, ending at 13. After
		// waypoint 16 all three match, ending at 10.
		if (GameTimer.gamelevel == 3)
		{
			if(target3 == true && target12 == true)
			{
				speed = 10f;
			}

			// Under the prefix rule this holds from fifteen waypoints reached; the target13 test
			// adds nothing beyond target15.
			if(target13 == true && target15 == true)
			{
				speed = 13f;
			}

			// From sixteen waypoints reached, this replaces the 13 set just above. On later laps
			// speed stays 10 until waypoint 15 raises it to 13 again.
			if(target15 == true && target16 == true)
			{
				speed = 10f;
			}
		}
			
	}








}
