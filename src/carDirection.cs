/*
 * Each LateUpdate compares the object's x with the previous frame's value to set the forward and
 * backward flags. OnGUI draws a label with custom style 36 while the object is moving backward.
 */
using UnityEngine;

public class carDirection : MonoBehaviour {
	public bool isMovingForward;
	public bool isMovingBackward;
	public Vector3 LastPOS;
	public Vector3 NextPOS;
	 
	//GUI settings
	public GUISkin skin;
	
	void LateUpdate()
	{
		NextPOS.x = transform.position.x;
		if (LastPOS.x < NextPOS.x)
		{
			isMovingForward = true;
			isMovingBackward = false;
		}
		if (LastPOS.x > NextPOS.x)
		{
			isMovingBackward = true;
			isMovingForward = false;
		}
		else if(LastPOS.x == NextPOS.x)
		{
			isMovingForward = false;
			isMovingBackward = false;
		}
		// Saved after the comparison, so the next frame compares against this frame's x.
		LastPOS.x = NextPOS.x;
		print("Moving Forward"+isMovingForward+",Moving back"+isMovingBackward);
		
	}

	void OnGUI()
	{
		if (isMovingBackward == true)
		{
			GUI.Label(new Rect(Screen.width * 0.04f, Screen.height * 0.27f, Screen.width * 0.5f, Screen.height * 0.3f), "" , skin.customStyles[36]);
		}
	}

}
