/*
 * Runs one race session and its menus. Start reads the saved level "gl" from PlayerPrefs, clears
 * the static result flags, fetches ads and moves the start panel 830 units along X. play() moves
 * that panel back, turns on s1–s4 by level and sets playGame false, so Update counts TimeStart
 * down. Once the static isGameEnd is true, Update judges the run from dollar_count and the
 * isFirst, issecond and isThird flags, writes a D_n or S_n key to PlayerPrefs, moves one result
 * panel and shows one interstitial. The other public methods are UI handlers that reset flags, set
 * Time.timeScale and load scenes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using Heyzap;
using UnityEngine.UI;

public class GameTimer : MonoBehaviour {

	public string obj= string.Empty;
	/// <summary>
	/// Countdown in seconds; Update subtracts Time.deltaTime while playGame is false and stops once
	/// the value is below -1.
	/// </summary>
	public float TimeStart =3.9f;
	public float TimeBoost=3.9f;
	public Texture tex;
	public GUISkin skin;
	public GameObject[] AllCars;
	/// <summary>
	/// Whole part of TimeStart, truncated toward zero: 2.9 gives 2 and -0.5 gives 0, so the value 0
	/// lasts about two seconds of the countdown.
	/// </summary>
	public static int temp2 = 5;
	public static int temp3;
	public bool GameSucced=false;


	/// <summary>
	/// Static, like the other static flags here, so its value survives scene reloads; Start, Next
	/// and replay reset it to 0, and every success path needs at least 5.
	/// </summary>
	public static int dollar_count;
	public static bool isGameEnd=false;
	public static bool isFirst=false;
	public static bool issecond=false;
	public static bool isThird=false;
	public static int gamelevel=0;
	public static int car_no=0;
	public static bool isGamefailed=false;
	/// <summary>
	/// play sets this false, the state in which Update runs the countdown and watches Escape; Next
	/// and replay set it back to true.
	/// </summary>
	public static bool playGame=true;
	private bool GamePause=false;
	private bool isLevelComplete;
	private AudioClip clip_button;
	private AudioClip clip_two;
	private AudioClip clip_three;
	private AudioClip clip_go;
	private AudioClip clip_one;
	private int count1;
	private int count2;
	private int count3;
	private int countgo;
	public static bool nowGo=false;
	public static bool nowboost=false;
	public GameObject s1;
	public GameObject s2;
	public GameObject s3;
	public GameObject s4;
	public AudioSource ad;
	private GameObject speedBost;
	private GameObject boost_effect;
	public Transform target;
	private int count;
	public int gamesound;
	public static bool should_go=false;
	/// <summary>
	/// Only ever incremented, so each instance shows at most one interstitial, shared between
	/// success and failure.
	/// </summary>
	private int adcount=0;
	private int destroy_add=0;
	private bool playAdd=false;
	public GameObject bgGame; 
	public RectTransform StartPannel; 
	public RectTransform FailedPannel; 
	public RectTransform SuccessPannel; 
	public RectTransform PausedPannel; 
	/// <summary>
	/// Start sets it to 0; once one result panel has moved it is 1, so no result panel moves again
	/// until Start runs after a scene load.
	/// </summary>
	private int pannelcounter;

	// Use this for initialization
	void Start ()
	{
		print (PlayerPrefs.GetInt ("gl"));
		gamelevel = PlayerPrefs.GetInt ("gl");
		dollar_count = 0;
		isGameEnd = false;
		isGamefailed = false;
		isFirst = false;
		issecond = false;
		isThird = false;
		GameSucced = false;
		GamePause = false;
		HZInterstitialAd.fetch();
		pannelcounter = 0;
		StartCoroutine (TweenCall ("XAxis", StartPannel, 830f, 0f, 0f));
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		HZVideoAd.fetch ();
		count= 0;
		nowboost = false;
		// FindWithTag returns null when no object has the Player tag, and reading transform from
		// that null then throws.
		target=GameObject.FindWithTag("Player").transform;
		gamesound = 0;
		clip_button = (AudioClip)Resources.Load("Sounds/buttonsound", typeof(AudioClip));
		clip_one = (AudioClip)Resources.Load("Sounds/one", typeof(AudioClip));
		clip_two = (AudioClip)Resources.Load("Sounds/two", typeof(AudioClip));
		clip_three = (AudioClip)Resources.Load("Sounds/three", typeof(AudioClip));
		clip_go = (AudioClip)Resources.Load("Sounds/go", typeof(AudioClip));

	}
	/// <summary>
	/// Awake runs before Start and hides all four s objects, so they stay hidden until play() or
	/// Next turns them on.
	/// </summary>
	void Awake()
	{
		s1.SetActive(false);
		s2.SetActive(false);
		s3.SetActive(false);
		s4.SetActive(false);
		GameSucced = false;
		GamePause = false;
		print (GameSucced+","+isGamefailed+","+playGame+","+GamePause);
	}
	void Update()
	{
		if (nowboost) {
			speedBost?.SetActive(true);
			boost_effect?.SetActive(true);
		}
		if (playGame == false) 
		{
			// Escape sets the same flags and mode as GamePaused, but it shows no ad, moves no
			// panel and leaves Time.timeScale unchanged.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				nowboost = false;
				if(Application.loadedLevelName=="dessertScene")
				{
					ModeSelection.GameMode=1;
				}
				else if(Application.loadedLevelName=="MyFirstTrack")
				{
					ModeSelection.GameMode=2;
				}
				isGameEnd=false;
				isFirst=false;
				issecond=false;
				isThird=false;
				GamePause=true;

			}
			if (TimeStart >= -1)
			{
				TimeStart -= Time.deltaTime;
				temp2 = (int)TimeStart;
			} 
			
		}
		if (Application.loadedLevelName == "dessertScene") {
			if(nowboost == true)
			{
				speedBost?.SetActive(true);
				boost_effect?.SetActive(true);
			}
			else
			{
				// count makes the nitrogun lookup run once; FindGameObjectWithTag finds only
				// active objects and returns null when none has the tag, and SetActive on null
				// throws.
				if(count<1)
				{
					speedBost = GameObject.FindGameObjectWithTag ("nitrogun");
					speedBost.SetActive(false);
					count++;
				}
				
			}
			// Level 1 needs only 5 dollars; levels 2 to 5 also need isFirst, issecond and isThird
			// all false. Level 5 here writes D_6 without setting GameSucced, and the general check
			// below then sets it.
			if(isGameEnd==true && gamelevel==1)
			{
				if(dollar_count>=5 )
				{
					PlayerPrefs.SetInt("D_2",1);
					GameSucced=true;

				}
				else
				{
					GameSucced=false;
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==2)
			{
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					GameSucced=true;
					PlayerPrefs.SetInt("D_3",1);
					
				}
				else
				{
					GameSucced=false;
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==3)
			{
				print("Game End now ");
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					GameSucced=true;
					PlayerPrefs.SetInt("D_4",1);
					print ("Game End Level 3");

				}
				else
				{
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==4)
			{
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					print("Game End Level 4");
					GameSucced=true;
					PlayerPrefs.SetInt("D_5",1);
				}
				else
				{
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==5)
			{
				
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					PlayerPrefs.SetInt("D_6",1);
				}
				else
				{
					isGamefailed=true;
				}
				
			}
		} 
		else if (Application.loadedLevelName == "MyFirstTrack") 
		{
			// Same rules as the dessertScene branch but writing S_n keys; any other scene name
			// goes straight to the general check.
			if(isGameEnd==true && gamelevel==1)
			{
				if(dollar_count>=5 )
				{
					GameSucced=true;
					PlayerPrefs.SetInt("S_2",1);
				}
				else
				{
					GameSucced=false;
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==2)
			{
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					GameSucced=true;
					PlayerPrefs.SetInt("S_3",1);
					
				}
				else
				{
					GameSucced=false;
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==3)
			{
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					GameSucced=true;
					PlayerPrefs.SetInt("S_4",1);
				}
				else
				{
					GameSucced=false;
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==4)
			{
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					GameSucced=true;
					PlayerPrefs.SetInt("S_5",1);
				}
				else
				{
					GameSucced=false;
					isGamefailed=true;
				}
				
			}
			else if(isGameEnd==true && gamelevel==5)
			{
				
				if(dollar_count>=5 && isFirst==false && issecond==false && isThird==false)
				{
					GameSucced=true;
					PlayerPrefs.SetInt("S_6",1);
				}
				
			}
			
		}
		// The failure checks run first. The position check ignores isGameEnd, so issecond being
		// true fails the run at once, even with dollar_count 7.
		if(isGameEnd==true && dollar_count<5 && GameSucced==false)
		{
			isGamefailed = true;
		}
		else if(isFirst==true || issecond==true || isThird==true)
		{
			isGamefailed = true;
		} 
		else if(isGameEnd == true && dollar_count>=5)
		{
			GameSucced =true;
		}
		// Success is handled before failure, so if both flags are set in one frame, e.g. level 1
		// with 6 dollars and isFirst true, the success panel moves and pannelcounter stops the
		// failed panel.
		if (GameSucced == true)
		{
			if(adcount<1)
			{
				HZInterstitialAd.fetch();
				HZInterstitialAd.show();
				adcount++;
			}
			if(playAdd==false)
			{
				if(pannelcounter<1)
				{
					StartCoroutine(TweenCall("XAxis",SuccessPannel,830f,0.8f,0f));
					pannelcounter++;
				}
			}
		}
		if(isGamefailed == true)
		{
			print(isGamefailed);
			print(isGameEnd);
			if(playAdd==false)
			{
				if(pannelcounter<1)
				{
					StartCoroutine(TweenCall("XAxis",FailedPannel,830f,0.8f,0f));
					pannelcounter++;
				}
			}
			if(adcount<1)
			{
				InterstitialAdShow.Instance.ShowInterstitial();
				adcount++;
			}
		}
	}
	/// <summary>
	/// For levels 2 to 5 the number of s objects shown is the saved level minus one, e.g. level 4
	/// turns on s1, s2 and s3; any other level hides all four.
	/// </summary>
	public void play()
	{
		if(PlayerPrefs.GetInt("gl")==2)
		{
			print(gamelevel+"in game condition "+gamelevel);
			s1.SetActive (true);
			s2.SetActive (false);
			s3.SetActive (false);
			s4.SetActive (false);

		}
		else if(PlayerPrefs.GetInt("gl")==3)
		{
			print(gamelevel+"in game condition "+gamelevel);
			s1.SetActive (true);
			s2.SetActive (true);
			s3.SetActive (false);
			s4.SetActive (false);
		}
		else if(PlayerPrefs.GetInt("gl")==4)
		{
			print(gamelevel+"in game condition "+gamelevel);
			s1.SetActive (true);
			s2.SetActive (true);
			s3.SetActive (true);
			s4.SetActive (false);
		}
		else if(PlayerPrefs.GetInt("gl")==5)
		{
			print(gamelevel+"in game condition "+gamelevel);
			s1.SetActive (true);
			s2.SetActive (true);
			s3.SetActive (true);
			s4.SetActive (true);
		}
		else
		{
			print(gamelevel+"in game condition "+gamelevel);
			s1.SetActive (false);
			s2.SetActive (false);
			s3.SetActive (false);
			s4.SetActive (false);
		}
		bgGame.SetActive(false);
		GameSucced=false;
		// The -830 move undoes the +830 from Start after a 0.8 s delay, and setting playGame false
		// starts the countdown in Update.
		StartCoroutine(TweenCall("XAxis",StartPannel,-830f,0.8f,0f));
		Time.timeScale = 1;
		playGame = false;
		isGameEnd = false;
	}
	/// <summary>
	/// Increments the saved "gl", not the static gamelevel, with no upper bound, so level 5 becomes
	/// 6, which play() treats like level 1 by hiding all s objects. It then reloads the current
	/// scene, so Start reads the new level.
	/// </summary>
	public void Next()
	{
		s1.SetActive (true);
		s2.SetActive (true);
		s3.SetActive (true);
		s4.SetActive (true);
		gamelevel = PlayerPrefs.GetInt ("gl");
		PlayerPrefs.SetInt ("gl", gamelevel + 1);
		playGame = true;
		StartCoroutine(TweenCall("XAxis",SuccessPannel,-830f,0.8f,0f));
		StartCoroutine(TweenCall("XAxis",StartPannel,830f,0f,0f));
		GameSucced=false;
		dollar_count=0;
		// The click plays and gamesound returns to 0 in the same call, so every press plays the
		// click.
		if(gamesound<1)
		{
			ad.PlayOneShot(clip_button);
			gamesound++;
		}
		playAdd=false;
		if(gamesound>0)
		{
			gamesound=0;
		}
		isGameEnd = false;
		playGame = true;
		Application.LoadLevel(Application.loadedLevel);
		isLevelComplete=true;
		print(gamelevel+","+ModeSelection.GameMode);
		Application.LoadLevel(Application.loadedLevel);
	}
	/// <summary>
	/// The panel moved back is the one showing: the success panel first, then the failed panel,
	/// otherwise the paused panel.
	/// </summary>
	public void replay()
	{
		if (GameSucced == true) 
		{
			StartCoroutine (TweenCall ("XAxis", SuccessPannel, -830f, 0.8f, 0f));
		} 
		else if (isGamefailed == true)
		{
			StartCoroutine (TweenCall ("XAxis", FailedPannel, -830f, 0.8f, 0f));
		}
		else
		{
			StartCoroutine (TweenCall ("XAxis", PausedPannel, -830f, 0.8f, 0f));
		}
		GameSucced=false;
		playAdd=false;
		isGamefailed=false;
		GamePause=false;
		dollar_count=0;
		if(gamesound<1)
		{
			ad.PlayOneShot(clip_button);
			gamesound++;
		}
		if(gamesound>0)
		{
			gamesound=0;
		}
		playGame = true;
		isGameEnd = false;
		Application.LoadLevel(Application.loadedLevel);
		// Time.timeScale is global and survives scene loads, so it is set back to 1; otherwise a
		// game paused at 0 would load frozen.
		Time.timeScale = 1;
	}
	public void Menu()
	{
		Application.LoadLevel("GameStartScene");
		Time.timeScale = 1;
	}
	public void levels()
	{
		Application.LoadLevel("Game Levels");
		Time.timeScale = 1;
	}
	/// <summary>
	/// Unity Ads shows only when ready. Time.timeScale 0 stops Time.deltaTime and so stops the
	/// countdown, while the XAxis tween ignores time scale and still moves the paused panel.
	/// </summary>
	public void GamePaused()
	{
		if(Advertisement.isReady())
		{
			Advertisement.Show();
		}
		nowboost=false;
		StartCoroutine(TweenCall("XAxis",PausedPannel,830f,0.8f,0f));
		if(Application.loadedLevelName=="dessertScene")
		{
			ModeSelection.GameMode=1;
		}
		else if(Application.loadedLevelName=="MyFirstTrack")
		{
			ModeSelection.GameMode=2;
		}
		isGameEnd=false;
		isFirst=false;
		issecond=false;
		isThird=false;
		GamePause=true;
		Time.timeScale = 0;
	}
	public void GameResume()
	{
		GamePause=false;
		StartCoroutine(TweenCall("XAxis",PausedPannel,-830f,0.8f,0f));
		if(gamesound<1)
		{
			ad.PlayOneShot(clip_button);
			gamesound++;
		}
		if(gamesound>0)
		{
			gamesound=0;
		}
		Time.timeScale = 1;
	}
	/// <summary>
	/// Moves obj by tweenValue along one axis over 0.6 s with a spring ease. It starts after
	/// waitDelayCoroutine seconds plus tweenDelayTime. An axis other than XAxis or YAxis does
	/// nothing. An XAxis move ignores Time.timeScale, so the paused panel still slides in.
	/// </summary>
	private IEnumerator  TweenCall(string XorY,RectTransform obj,float tweenValue,float tweenDelayTime,float waitDelayCoroutine){

		yield return new WaitForSeconds(waitDelayCoroutine); 

		if(XorY.Equals("XAxis")){
			// The target is relative to the panel's x when the coroutine wakes, so a +830 move
			// followed by -830 returns the panel to where it was.
			LeanTween.moveX( obj , obj.anchoredPosition3D.x + tweenValue , 0.6f).setEase(LeanTweenType.easeSpring).setDelay(tweenDelayTime).setIgnoreTimeScale(true);  
		}
		else if(XorY.Equals("YAxis")){
			LeanTween.moveY( obj , obj.anchoredPosition3D.y + tweenValue , 0.6f).setEase(LeanTweenType.easeSpring).setDelay(tweenDelayTime); 
		}
	}
}
