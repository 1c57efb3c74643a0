using UnityEngine;

public class GuiScript : MonoBehaviour {
	
	public GUISkin skin;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	
	/// <summary>
	/// Fills the whole screen with custom style 7, so the skin needs at least 8 custom styles.
	/// </summary>
	void OnGUI()
	{
		GUI.Box(new Rect(0,0,Screen.width,Screen.height),string.Empty,skin.customStyles[7]);
	}
}
