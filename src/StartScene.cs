/*
 * Runs the start menu. It slides the main panel in with LeanTween, keeps the sound buttons and
 * saved sound keys in step, and on Escape shows an ad and swaps the main panel for the exit panel.
 * The public methods are button handlers for opening store pages, loading the mode scene, toggling
 * sound, and confirming or cancelling quit.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {

	bool exit;
	public GameObject SoundON, SoundOff;

	public RectTransform existPannel;
	public RectTransform mainpannel;

	/// <summary>
	/// Because this is static it survives scene reloads, so the sound defaults in Start run only
	/// the first time the menu starts.
	/// </summary>
	public static int i = 1;
	// Use this for initialization
	void Start () {
		
		StartCoroutine(TweenCall("XAxis", mainpannel, -805f, 0.8f, 0f));

		if(i==1)
		{
			// On the first start this writes the same keys and button states as soundOn(), but
			// leaves AudioListener.pause unchanged.
			PlayerPrefs.SetInt("SoundOn", 0);
			PlayerPrefs.SetInt("SoundOff", 1);
			SoundON.SetActive(false);
			SoundOff.SetActive(true);
			i=2;
		}
	}
	// Update is called once per frame
	void Update () {
	
		// The exit flag stops repeated presses from sliding the panels again until no() moves them
		// back.
		if(Input.GetKeyDown (KeyCode.Escape) && !exit)
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
			StartCoroutine(TweenCall("XAxis", mainpannel, 805f, 0.8f, 0f));
			StartCoroutine(TweenCall("XAxis", existPannel, 830f, 0.8f, 0f));
			exit = !exit;

		}
	}

	public void Rate(){
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game");
	}

	public void MoreApp(){
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

	}


	public void playGame()
	{
		SceneManager.LoadScene("ModeScene", LoadSceneMode.Single);
	}

	public void soundOn()
	{
		PlayerPrefs.SetInt("SoundOff", 1);
		PlayerPrefs.SetInt("SoundOn", 0);
		AudioListener.pause = false;
		SoundON.SetActive(false);
		SoundOff.SetActive(true);
	}
	public void soundoff()
	{
		PlayerPrefs.SetInt("SoundOn", 1);
		PlayerPrefs.SetInt("SoundOff", 0);
		AudioListener.pause = true;
		SoundON.SetActive(true);
		SoundOff.SetActive(false);
	}

	public void yes()
	{
		Application.Quit ();

	}
	public void no()
	{
		StartCoroutine(TweenCall("XAxis", mainpannel, -805f, 0.8f, 0f));
		StartCoroutine(TweenCall("XAxis", existPannel, -830f, 0.8f, 0f));
		exit = false;
	}


	IEnumerator TweenCall(string XorY, RectTransform obj, float tweenValue, float tweenDelayTime, float waitDelayCoroutine)
	{
		yield return new WaitForSeconds(waitDelayCoroutine);
		if(XorY.Equals("XAxis"))
		{
			// The target is relative to the current anchored x, so calls add up: a move of 805
			// followed by -805 returns the panel to where it started.
			LeanTween.moveX(obj, obj.anchoredPosition3D.x + tweenValue, 0.6f).setEase(LeanTweenType.easeSpring).setDelay(tweenDelayTime);
		}
		else if(XorY.Equals("YAxis"))
		{
			LeanTween.moveY(obj, obj.anchoredPosition3D.y + tweenValue, 0.6f).setEase(LeanTweenType.easeSpring).setDelay(tweenDelayTime);
		}
	}
}
