/*
 * Draws a loading bar while "dessertScene" loads asynchronously. Levels starts that load only when
 * the current scene is "Game Levels" and otherwise just prints the scene name. OnGUI scales a
 * 640×1136 design space to the screen and widens the bar with the load progress.
 */
using UnityEngine;
using System;

public class LoadingBar : MonoBehaviour
{
	// Design width and heigth
	Vector3 scale;
	private float originalWidth = 640;
	private float originalHeight = 1136;
	
	// Progressbar textures
	public Texture2D progressBar;
	public Texture2D progressBarBase;
	AsyncOperation async;
	private float progress = 0.0F;
	
	public static string levelName;
	bool loadingLevel = false;
	GameObject aa1;
	GameObject aa2;
	GameObject aa3;
	GameObject aa4;
	GameObject aa5;
	GameObject aa6;
	void Start()
	{
	}
	void Update()
	{

	}
	public void Levels(int LevelToLoad){
		if(Application.loadedLevelName=="Game Levels")
		{
			loadingLevel = true;
			async = Application.LoadLevelAsync("dessertScene");
		}
		else
		{
			print (Application.loadedLevelName);
		}
	}		
	void OnGUI()
	{
		scale.x = Screen.width/originalWidth; 
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);
		if (loadingLevel) {
			// Progress bar values
			progress = async.progress;
			// Width grows with progress in design units: progress 0.45 gives 270.
			GUI.DrawTexture(new Rect(40, 1000, 600* Mathf.Clamp01(progress), 50), progressBar);
		}
	}
}
