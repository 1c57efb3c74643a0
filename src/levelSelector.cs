/*
 * Runs the level select screen. On start it clears GameTimer.gamelevel and slides the panel in.
 * Each frame it locks the map buttons whose unlock key is not saved for the current game mode, and
 * Escape returns to the mode scene. Levels(), called by a map button, records the chosen level in
 * GameTimer and PlayerPrefs, shows the loading object and starts loading the mode's scene
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class levelSelector : MonoBehaviour {
	public GameObject LoadingGame;
	public Sprite lockImg;
	private AsyncOperation async = null;
	private float progress = 0; 
	private bool  loadingLevel = false;
	
	public RectTransform mainpannel;
	/// <summary>
	/// maps[0] is never locked. For i from 1 to 5, maps[i] checks key D_(i+1) in mode 1 or S_(i+1)
	/// in mode 2.
	/// </summary>
	public Button[] maps = new Button[6];
	
	private int countad;

	void Start(){
	
		GameTimer.gamelevel = 0;
		StartCoroutine(TweenCall("XAxis", mainpannel, -805f, 0.8f, 0f));
		LoadingGame.SetActive (false);
		countad = 0;

	}


	void Update () {
		
		if(Input.GetKeyDown (KeyCode.Escape))
		{
			ModeSelection.GameMode = 0;
			SceneManager.LoadScene("ModeScene", LoadSceneMode.Single);
		}
		
		if(ModeSelection.GameMode == 1)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so any level not saved as 1 is
			// locked; for example, an unset D_3 locks maps[2].
			if (PlayerPrefs.GetInt ("D_2") != 1) {
				maps[1].image.sprite = lockImg;
				maps[1].enabled = false;
			}
			if (PlayerPrefs.GetInt ("D_3") != 1) {
				maps[2].image.sprite = lockImg;
				maps[2].enabled = false;
			}
			if (PlayerPrefs.GetInt ("D_4") != 1) {
				maps[3].image.sprite = lockImg;
				maps[3].enabled = false;
			}
			if (PlayerPrefs.GetInt ("D_5") != 1) {
				maps[4].image.sprite = lockImg;
				maps[4].enabled = false;
			}
			if (PlayerPrefs.GetInt ("D_6") != 1) {
				maps[5].image.sprite = lockImg;
				maps[5].enabled = false;
			}
		}
		
		if(ModeSelection.GameMode == 2)
		{
			if (PlayerPrefs.GetInt ("S_2") != 1) {
				maps[1].image.sprite = lockImg;
				maps[1].enabled = false;
			}
			if (PlayerPrefs.GetInt ("S_3") != 1) {
				maps[2].image.sprite = lockImg;
				maps[2].enabled = false;
			}
			if (PlayerPrefs.GetInt ("S_4") != 1) {
				maps[3].image.sprite = lockImg;
				maps[3].enabled = false;
			}
			if (PlayerPrefs.GetInt ("S_5") != 1) {
				maps[4].image.sprite = lockImg;
				maps[4].enabled = false;
			}
			if (PlayerPrefs.GetInt ("S_6") != 1) {
				maps[5].image.sprite = lockImg;
				maps[5].enabled = false;
			}
		}

	}
	
	void Awake(){

	}
	
	void  OnGUI (){

	}
	
	/// <summary>
	/// A value outside 1..6 leaves gamelevel as it was (0 after Start) and still loads the scene.
	/// </summary>
	public void Levels(int LevelToLoad){

		if (LevelToLoad == 1) {
			GameTimer.isGameEnd = false;
			GameTimer.gamelevel = 1;
		}
		else if(LevelToLoad == 2)
		{
			GameTimer.isGameEnd = false;
			GameTimer.gamelevel = 2;
		}
		else if(LevelToLoad == 3)
		{
			GameTimer.isGameEnd = false;
			GameTimer.gamelevel = 3;
		}
		
		else if(LevelToLoad == 4)
		{
			GameTimer.isGameEnd = false;
			GameTimer.gamelevel = 4;
		}
		
		else if(LevelToLoad == 5)
		{
			GameTimer.isGameEnd = false;
			GameTimer.gamelevel = 5;
		}
		
		else if(LevelToLoad == 6)
		{
			GameTimer.isGameEnd = false;
			GameTimer.gamelevel = 6;
		}

		loadingLevel = true;
		print (GameTimer.gamelevel);
		PlayerPrefs.SetInt ("gl", GameTimer.gamelevel);
		LoadingGame.SetActive (true);
		
		// Mode 1 loads dessertScene; any other mode, including 0, loads MyFirstTrack.
		if (ModeSelection.GameMode == 1) {
			async = SceneManager.LoadSceneAsync("dessertScene");
		}
		else
		{
			async = SceneManager.LoadSceneAsync("MyFirstTrack");
		}
	}

	IEnumerator TweenCall(string XorY, RectTransform obj, float tweenValue, float tweenDelayTime, float waitDelayCoroutine)
	{
		yield return new WaitForSeconds(waitDelayCoroutine);
		if(XorY.Equals("XAxis"))
		{
			LeanTween.moveX(obj, obj.anchoredPosition3D.x + tweenValue, 0.6f).setEase(LeanTweenType.easeSpring).setDelay(tweenDelayTime);
		}
		else if(XorY.Equals("YAxis"))
		{
			LeanTween.moveY(obj, obj.anchoredPosition3D.y + tweenValue, 0.6f).setEase(LeanTweenType.easeSpring).setDelay(tweenDelayTime);
		}
	}
	
}
