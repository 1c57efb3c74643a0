/*
 * Shows a timed loading screen. Update counts timeLeft down from 10 s, reveals s1, s2 and s3 as it
 * passes thresholds and shows one interstitial. On its first frame it starts a coroutine that
 * waits 10 s and then loads the build index held in scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Heyzap;

public class LoadingScene_main : MonoBehaviour 
{
	bool loadScene = false;
	[SerializeField] int scene;
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	private int adcount=0;

	private float timeLeft = 10.0f;
	void Awake()
	{
		s1.SetActive(false);
		s2.SetActive(false);
		s3.SetActive(false);
	}
	// Update is called once per frame
	void Update()
	{
		timeLeft -= Time.deltaTime;
		if (loadScene == false) {
			loadScene = true;
			StartCoroutine (LoadNewScene ());
		}
		// Truncation means s1 appears once timeLeft is below 8.0, about 2 s in.
		if ((int)timeLeft < 8) 
		{
			s1.SetActive(true);
		}
		if ((int)timeLeft < 5) 
		{
			s2.SetActive(true);
		}
		if ((int)timeLeft < 2) 
		{
			s3.SetActive(true);
		}
		if ((int)timeLeft <= 5 && adcount<1) 
		{
			InterstitialAdShow.Instance.ShowInterstitial ();
			adcount++;
		}
	}
	IEnumerator LoadNewScene()
	{
		yield return new WaitForSeconds(10);
		AsyncOperation async = Application.LoadLevelAsync(scene);

		while (!async.isDone)
		{
			yield return null;
		}
	}
}
