/*
 * Stores the chosen mode in the static GameMode (1 for DessertMode, 2 for IcelandMode), which
 * GameTimer also writes when pausing, then opens "Game Levels"; Escape returns to
 * "GameStartScene".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelection : MonoBehaviour 
{
	public static int GameMode = 0;
	private AudioClip clip_button;

	public AudioSource ad;
	public int gamesound;

	public GUISkin skin;
	public Texture tex;
	// Use this for initialization
	void Start () 
	{
		gamesound = 0;
		clip_button = (AudioClip)Resources.Load("Sounds/buttonsound", typeof(AudioClip));
	}

	// Update is called once per frame
	void Update ()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("GameStartScene");
		}
	}
	public void DessertMode()
	{
		GameMode = 1; 
		Application.LoadLevel("Game Levels");
	}
	public void IcelandMode()
	{
		GameMode = 2;
		Application.LoadLevel("Game Levels");
	}
}
