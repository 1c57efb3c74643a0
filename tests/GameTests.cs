/*
 * Drives the game through Host's text commands and checks the game's own state after each step.
 * Each test restarts the game with Host.Start, directly or through Title and Race. It sends
 * commands such as wait, click, key and drive, then asserts on the returned log, static script
 * fields, PlayerPrefs, the loaded scene, found objects and GUI.drawn. Parallel runs are turned off
 * because every test reads and writes the same static state.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game afresh and types host's commands, then reads the game's own state:
/// the scripts' static fields, PlayerPrefs, the scene, its objects and the log.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Runs the commands in order and joins their returned logs, so one assertion can search the
	/// output of a whole sequence.
	/// </summary>
	static string Type(params string[] commands) => string.Concat(commands.Select(Host.Run));

	/// <summary>
	/// Boots through the splash to the title, with the title's panel in place.
	/// </summary>
	static string Title()
	{
		Host.Start();
		return Type("wait 12.5");
	}

	/// <summary>
	/// Unlocks the level, picks it in the mode and waits at the race's start panel.
	/// </summary>
	static void Race(string mode, int level)
	{
		Title();
		// The unlock key is "D_" plus the level for "Dessert" and "S_" plus the level for any
		// other mode, so Race("Iceland", 1) sets S_1. It is written before the level screen opens,
		// so that screen sees the level as unlocked.
		PlayerPrefs.SetInt((mode == "Dessert" ? "D_" : "S_") + level, 1);
		Type("click Play", "click " + mode, "click Level" + level, "wait 2.5");
	}

	/// <summary>
	/// Tests tell which panel is on screen by comparing this x value with fixed positions.
	/// </summary>
	static float X(string panel) => ((RectTransform)Host.Find(panel).transform).anchoredPosition3D.x;

	/// <summary>
	/// Any null from Host.Find counts as not shown.
	/// </summary>
	static bool Shown(string name) => Host.Find(name) != null;

	/// <summary>
	/// Uses world positions, and throws if either name is not found.
	/// </summary>
	static float Distance(string a, string b) => Vector3.Distance(Host.Find(a).transform.position, Host.Find(b).transform.position);

	[Fact]
	public void SplashShowsTheDotsInTurnAndOneAdThenLoadsTheTitle()
	{
		Host.Start();
		// The log builds up across the waits, so the final check counts ad calls over the whole
		// splash, not just the last step.
		string log = Host.Run("wait 2.5");
		Assert.True(Shown("s1") && !Shown("s2"));
		log += Host.Run("wait 2");
		Assert.Contains("HZInterstitialAd.show", log);
		Host.Run("wait 1");
		Assert.True(Shown("s2") && !Shown("s3"));
		log += Host.Run("wait 3");
		Assert.True(Shown("s3"));
		log += Host.Run("wait 1");
		Assert.Equal("Loading", Application.loadedLevelName);
		log += Host.Run("wait 2");
		Assert.Equal("GameStartScene", Application.loadedLevelName);
		// Exactly one line of the combined log may hold the interstitial call.
		Assert.Single(log.Split('\n'), line => line.Contains("HZInterstitialAd.show"));
	}

	[Fact]
	public void TitleTogglesSoundShowsTheExitPanelAndLoadsTheCarScene()
	{
		StartScene.i = 1;
		Title();
		Assert.Equal(0, X("mainpannel"));
		// Before any click the title stores SoundOn 0 and SoundOff 1. Each sound click pauses or
		// resumes the listener, swaps both keys and swaps which button exists.
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("SoundOn"), PlayerPrefs.GetInt("SoundOff")));
		Assert.Contains("Box (0, 0, 640, 1136) style7", GUI.drawn);
		Host.Run("click SoundOff");
		Assert.True(AudioListener.pause);
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("SoundOn"), PlayerPrefs.GetInt("SoundOff")));
		Assert.True(Shown("SoundON") && !Shown("SoundOff"));
		Host.Run("click SoundON");
		Assert.False(AudioListener.pause);
		Assert.Equal((0, 1), (PlayerPrefs.GetInt("SoundOn"), PlayerPrefs.GetInt("SoundOff")));
		Assert.True(!Shown("SoundON") && Shown("SoundOff"));

		// The ad call appears after the first Escape but not after the second.
		Assert.Contains("StartApp: showAd", Type("key Escape", "wait 1.5"));
		Assert.DoesNotContain("StartApp: showAd", Type("key Escape", "wait 1.5"));
		Assert.Equal((805f, 0f), (X("mainpannel"), X("existPannel")));
		Type("click No", "wait 1.5");
		Assert.Equal((0f, -830f), (X("mainpannel"), X("existPannel")));

		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", Host.Run("click Rate"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", Host.Run("click More"));
		Host.Run("click Car");
		Assert.Contains(GUI.drawn, d => d.EndsWith("fullProgressBar"));
		// The Car scene still loads after Yes logs Quit, because clicking Car earlier started the
		// full progress bar.
		Assert.Contains("Quit", Host.Run("click Yes"));
		Host.Run("wait 1");
		Assert.Equal("Car", Application.loadedLevelName);
	}

	[Fact]
	public void ModePlayEscapeAndIcelandLoadTheirScenes()
	{
		Title();
		Host.Run("click Play");
		Assert.Equal("ModeScene", Application.loadedLevelName);
		Type("key Escape", "wait 0.05");
		Assert.Equal("GameStartScene", Application.loadedLevelName);
		Type("click Play", "click Iceland");
		Assert.Equal(2, ModeSelection.GameMode);
		Assert.Equal("Game Levels", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsFollowTheModesUnlockKeys()
	{
		Title();
		PlayerPrefs.SetInt("D_2", 1);
		PlayerPrefs.SetInt("S_3", 1);
		Type("click Play", "click Iceland");
		// With only D_2 and S_3 set, Iceland shows Level3 open and Level2 locked, so it reads S_
		// keys. Level1 is open with no key at all.
		Assert.Equal(new[] { "Level1", "lock", "Level3", "lock" }, Enumerable.Range(1, 4).Select(n => Host.Find("Level" + n).GetComponent<UnityEngine.UI.Button>().image.sprite.name));
		Type("key Escape", "wait 0.05");
		// Escape from the level screen returns to the mode scene and resets GameMode to 0.
		Assert.Equal(("ModeScene", 0), (Application.loadedLevelName, ModeSelection.GameMode));

		Host.Run("click Dessert");
		UnityEngine.UI.Button level3 = Host.Find("Level3").GetComponent<UnityEngine.UI.Button>();
		// A locked button is disabled, so clicking it leaves gamelevel at 0 and shows no loading
		// object.
		Assert.Equal(("lock", false), (level3.image.sprite.name, level3.enabled));
		Host.Run("click Level3");
		Assert.Equal(0, GameTimer.gamelevel);
		Assert.False(Shown("LoadingGame"));
		Host.Run("click Level2");
		// Choosing a level stores it both in the static field and in the "gl" pref.
		Assert.Equal((2, 2), (GameTimer.gamelevel, PlayerPrefs.GetInt("gl")));
		Assert.True(Shown("LoadingGame"));
		Host.Run("wait 1.5");
		Assert.Equal("dessertScene", Application.loadedLevelName);

		// Levels followed by DessertBar draws a progress bar and reloads the same race scene.
		Type("click Levels", "click DessertBar");
		Assert.Contains(GUI.drawn, d => d.EndsWith("progressBar"));
		Host.Run("wait 1.5");
		Assert.Equal("dessertScene", Application.loadedLevelName);
	}

	[Fact]
	public void PlayShowsTheLevelsOpponentsAndStartsTheCountdown()
	{
		Race("Dessert", 3);
		Assert.False(Shown("Nitrogun"));
		Assert.Equal(0, X("StartPannel"));
		Host.Run("click Play");
		// The countdown value is read right after Play, so it must drop within the next 1.5
		// seconds.
		int countdown = GameTimer.temp2;
		// Dessert level 3 starts only opponents s1 and s2, and the game background stays hidden.
		Assert.Equal(new[] { true, true, false, false, false }, new[] { "s1", "s2", "s3", "s4", "bgGame" }.Select(Shown));
		Host.Run("wait 1.5");
		Assert.True(GameTimer.temp2 < countdown);
		Assert.Equal(-830, X("StartPannel"));
	}

	[Fact]
	public void CoinsAddADollarAndGoAndTheSpawnerCopiesItsCoinWhileTheCarIsNear()
	{
		Race("Dessert", 1);
		Host.Run("click Play");
		Assert.Contains("play coin\n", Host.Run("drive Coin1"));
		Assert.Equal(1, GameTimer.dollar_count);
		Assert.False(Shown("Coin1"));
		// A quaternion w other than 1 means Coin2 has turned away from its starting rotation.
		Assert.NotEqual(1, Host.Find("Coin2").transform.rotation.w);

		Host.Run("drive Spawner");
		// Driving into the spawner makes exactly one coin clone, at z 70. After driving on to the
		// sign, a further second adds no objects and no dollars.
		Assert.Equal(70, Assert.Single(Engine.objects, o => o.name == "SpawnCoin(Clone)").transform.position.z);
		Assert.Contains("play sign\n", Host.Run("drive Sign"));
		int spawned = Engine.objects.Count;
		Host.Run("wait 1");
		Assert.Equal(spawned, Engine.objects.Count);
		Assert.Equal(1, GameTimer.dollar_count);
	}

	[Fact]
	public void RaceEndsWithTheVerdictOfCoinsAndPlaces()
	{
		Race("Dessert", 1);
		// Coin4 ends in failure and Coin5 in success. Only the success unlocks D_2, and both
		// results make the ad call.
		string log = Type("click Play", "drive Coin4", "drive Sign", "drive Finish");
		Assert.Equal((0f, -830f), (X("FailedPannel"), X("SuccessPannel")));
		Assert.Contains("HZInterstitialAd.show", log);
		Assert.Equal(0, PlayerPrefs.GetInt("D_2"));

		Race("Dessert", 1);
		log = Type("click Play", "drive Coin5", "drive Sign", "drive Finish");
		Assert.Equal((-830f, 0f), (X("FailedPannel"), X("SuccessPannel")));
		Assert.Contains("HZInterstitialAd.show", log);
		Assert.Equal(1, PlayerPrefs.GetInt("D_2"));

		Race("Iceland", 1);
		Type("click Play", "drive Finish");
		// An Iceland win unlocks S_2 and leaves D_2 untouched.
		Assert.Equal((1, 0), (PlayerPrefs.GetInt("S_2"), PlayerPrefs.GetInt("D_2")));

		Race("Dessert", 2);
		// After a 20 second wait the car still counts as first with at least five dollars, yet the
		// race fails and D_3 stays locked. Coins and place alone do not decide the result.
		Type("click Play", "wait 20", "drive Finish");
		Assert.True(GameTimer.isFirst);
		Assert.True(GameTimer.dollar_count >= 5);
		Assert.Equal(0, X("FailedPannel"));
		Assert.Equal(0, PlayerPrefs.GetInt("D_3"));
	}

	[Fact]
	public void AfterTheRaceNextReplayPauseMenuAndLevelsWork()
	{
		Race("Dessert", 2);
		Type("click Play", "drive Finish");
		Assert.Equal(1, PlayerPrefs.GetInt("D_3"));
		// Next reloads the race scene for the following level, and "gl" moves from 2 to 3.
		Assert.Contains("scene 4 \"dessertScene\" loaded", Host.Run("click Next"));
		Assert.Equal(3, PlayerPrefs.GetInt("gl"));
		Type("wait 1", "click Play", "drive Finish");
		Assert.Equal(1, PlayerPrefs.GetInt("D_4"));
		Host.Run("key Escape");
		// Escape after a finished race clears isGameEnd.
		Assert.False(GameTimer.isGameEnd);

		Type("click Levels", "click Level2", "wait 2.5");
		// Picking a level from the menu resets the dollar count to 0.
		Assert.Equal(0, GameTimer.dollar_count);
		Type("click Play", "wait 20", "drive Finish");
		Assert.Equal(0, X("FailedPannel"));
		Type("click Replay", "wait 1", "click Play", "drive Finish");
		Assert.Equal(0, X("SuccessPannel"));

		Assert.Contains("Unity Ads: Advertisement.Show", Type("click Pause", "wait 1.5"));
		Assert.Equal(0, X("PausedPannel"));
		// While paused, s1 keeps its position for a full second. After Resume it moves again.
		Vector3 parked = Host.Find("s1").transform.position;
		Host.Run("wait 1");
		Assert.Equal(parked, Host.Find("s1").transform.position);
		Type("click Resume", "wait 1.5");
		Assert.NotEqual(parked, Host.Find("s1").transform.position);
		Assert.Equal(-830, X("PausedPannel"));
		Host.Run("click Menu");
		Assert.Equal("GameStartScene", Application.loadedLevelName);
	}

	[Fact]
	public void OpponentsFollowTheirWaypointsAndTargets()
	{
		Race("Dessert", 2);
		Host.Run("click Play");
		MoveAround around = Host.Find("s1").GetComponent<MoveAround>();
		// s1 reaches WP1 to WP14 in order at speed 16. Shortly after the last waypoint its speed
		// drops to 8.
		for (int waypoint = 1; waypoint <= 14; waypoint++)
		{
			while (Distance("s1", "WP" + waypoint) > 1)
			{
				Assert.Equal(16, around.speed);
				Host.Run("wait 0.05");
			}
		}
		Host.Run("wait 0.1");
		Assert.Equal(8, around.speed);

		Race("Dessert", 4);
		Host.Run("click Play");
		for (int waypoint = 1; waypoint <= 4; waypoint++)
		{
			while (Distance("s2", "SWP" + waypoint) > 1)
			{
				Host.Run("wait 0.05");
			}
		}
		// After SWP4, s2 heads back toward SWP1 and gets more than 3 units closer in half a
		// second.
		float away = Distance("s2", "SWP1");
		Host.Run("wait 0.5");
		Assert.True(Distance("s2", "SWP1") < away - 3);
		Host.Run("wait 5");
		// Five seconds later s3 must be within 10 units of MT2.
		Assert.True(Distance("s3", "MT2") < 10);
	}

	[Fact]
	public void DrivingBackAlongXDrawsTheWrongWayLabel()
	{
		Race("Dessert", 1);
		// Play is never clicked here. Driving to the sign draws no label, and driving on to Coin1
		// afterwards draws the label with style36.
		Host.Run("drive Sign");
		Assert.DoesNotContain(GUI.drawn, d => d.StartsWith("Label"));
		Host.Run("drive Coin1");
		Assert.Contains(GUI.drawn, d => d.StartsWith("Label") && d.EndsWith("style36"));
	}
}
