/*
 * myLevel() starts an asynchronous load of the Car scene, and OnGUI draws its progress.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class loadScene : MonoBehaviour {
	
	public Texture2D emptyProgressBar; 
	public Texture2D fullProgressBar; 
	private AsyncOperation async = null;
	
	public IEnumerator LoadALevel (string levelName) 
	{   
		async = SceneManager.LoadSceneAsync(levelName);
	    yield return async;		
	}
	
	void OnGUI()
	{
		if(async != null){
			GUI.DrawTexture(new Rect(10, 10, 60, 60), emptyProgressBar, ScaleMode.ScaleToFit, true, 10f);
			// The bar is 100 × progress pixels wide; for example, progress 0.5 gives 50 pixels.
			GUI.DrawTexture(new Rect(0, 0, 100 * async.progress, 50), fullProgressBar);
		}
	}
	
	public void myLevel(){
		
		StartCoroutine (LoadALevel ("Car"));
	}
}
