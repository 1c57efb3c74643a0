using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes in build order, each built from src/'s scripts with their Inspector fields
/// wired and a Button for each handler. Art is blank: textures, sprites and clips only have names.
/// </summary>
static class Scenes
{
	/// <summary>
	/// A scene's index in this list is its build number: Application.LoadLevel(int), loadedLevel
	/// and Engine.IndexOf(name) all go by it, so reordering changes what Host's first load of scene
	/// 0 brings up.
	/// </summary>
	internal static List<(string name, Action build)> All()
	{
		return new List<(string name, Action build)>
		{
			("Loading", Loading),
			("GameStartScene", GameStart),
			("ModeScene", Mode),
			("Game Levels", GameLevels),
			("dessertScene", () => Race(true)),
			("MyFirstTrack", () => Race(false)),
			("Car", () => { }),
		};
	}

	static void Loading()
	{
		LoadingScene_main main = new GameObject("LoadingScene").AddComponent<LoadingScene_main>();
		main.s1 = new GameObject("s1");
		main.s2 = new GameObject("s2");
		main.s3 = new GameObject("s3");
		// The field scene is private, so it is set by reflection. The name must match exactly, or
		// GetField returns null and SetValue throws. The value 1 is GameStartScene's index in All.
		typeof(LoadingScene_main).GetField("scene", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, 1);
	}

	static void GameStart()
	{
		StartScene start = new GameObject("StartScene").AddComponent<StartScene>();
		start.mainpannel = Panel("mainpannel", 805);
		start.existPannel = Panel("existPannel", -830);
		start.SoundON = AddButton("SoundON", start.soundOn).gameObject;
		// SoundON starts hidden, so only SoundOff can be clicked, because Host's Find skips
		// inactive objects.
		start.SoundON.SetActive(false);
		start.SoundOff = AddButton("SoundOff", start.soundoff).gameObject;
		AddButton("Play", start.playGame);
		AddButton("Rate", start.Rate);
		AddButton("More", start.MoreApp);
		AddButton("Yes", start.yes);
		AddButton("No", start.no);
		// Skin(8) gives eight custom styles named style0 to style7. Those names are what the GUI
		// record prints for each Box or Label drawn with them.
		new GameObject("GuiScript").AddComponent<GuiScript>().skin = Skin(8);
		loadScene load = new GameObject("loadScene").AddComponent<loadScene>();
		load.emptyProgressBar = new Texture2D { name = "emptyProgressBar" };
		load.fullProgressBar = new Texture2D { name = "fullProgressBar" };
		AddButton("Car", load.myLevel);
	}

	static void Mode()
	{
		ModeSelection mode = new GameObject("ModeSelection").AddComponent<ModeSelection>();
		mode.ad = mode.gameObject.AddComponent<AudioSource>();
		AddButton("Dessert", mode.DessertMode);
		AddButton("Iceland", mode.IcelandMode);
	}

	static void GameLevels()
	{
		levelSelector levels = new GameObject("levelSelector").AddComponent<levelSelector>();
		levels.LoadingGame = new GameObject("LoadingGame");
		levels.lockImg = new Sprite { name = "lock" };
		levels.mainpannel = Panel("mainpannel", 805);
		for (int level = 1; level <= 6; level++)
		{
			// A copy is made on each pass because the for variable is one variable shared by all
			// passes. A lambda capturing level directly would read 7 when any button is clicked.
			int chosen = level;
			// maps must already hold at least six slots; each level's Button is stored in its
			// slot.
			levels.maps[level - 1] = AddButton("Level" + level, () => levels.Levels(chosen));
		}
		LoadingBar bar = new GameObject("LoadingBar").AddComponent<LoadingBar>();
		bar.progressBar = new Texture2D { name = "progressBar" };
		bar.progressBarBase = new Texture2D { name = "progressBarBase" };
		AddButton("DessertBar", () => bar.Levels(1));
	}

	/// <summary>
	/// Both tracks: the road runs along x from CarPlayer at 0 through six coins to Finish at 300,
	/// whose wide gate (radius 40) a car meets 41 units before its middle. Opponent s1 runs beside
	/// the road through the finish; s2, s3 and s4's slower lap stay behind a car driven straight.
	/// </summary>
	static void Race(bool dessert)
	{
		GameObject car = Place(new GameObject("CarPlayer"), 0, 0);
		car.tag = "Player";
		car.AddComponent<Collider>();
		car.AddComponent<carDirection>().skin = Skin(37);
		car.AddComponent<MoveRayCast>();
		car.AddComponent<ObjectFrontOfMe>();
		for (int n = 1; n <= 6; n++)
		{
			Coin("Coin" + n, 30 * n, 0, car.transform);
		}
		ShowMsg sign = Place(new GameObject("Sign"), 150, 40).AddComponent<ShowMsg>();
		sign.gameObject.AddComponent<AudioSource>();
		sign.target_one = car.transform;
		sign.score_sound = new AudioClip { name = "sign" };
		NewCoins spawner = Place(new GameObject("Spawner"), 90, 10).AddComponent<NewCoins>();
		spawner.target_one = car.transform;
		spawner.Objectman = Coin("SpawnCoin", 90, 70, car.transform);
		GameObject finish = Place(new GameObject("Finish"), 300, 0);
		finish.AddComponent<Collider>().radius = 40;
		finish.AddComponent<FinishLine>();
		if (dessert)
		{
			// Only the dessert track has an object tagged nitrogun, so FindWithTag("nitrogun")
			// returns null on MyFirstTrack.
			new GameObject("Nitrogun").tag = "nitrogun";
		}

		Transform[] path = new Transform[19];
		for (int n = 0; n < path.Length; n++)
		{
			// Waypoints lie 16 apart at z 10, from x 16 to x 304, so the last one sits past the
			// finish at 300.
			path[n] = Place(new GameObject("WP" + (n + 1)), 16 * (n + 1), 10).transform;
		}
		Transform[] loop = { Place(new GameObject("SWP1"), 20, -20).transform, Place(new GameObject("SWP2"), 60, -20).transform, Place(new GameObject("SWP3"), 60, -40).transform, Place(new GameObject("SWP4"), 20, -40).transform };
		GameTimer timer = new GameObject("GameTimer").AddComponent<GameTimer>();
		timer.s1 = Around("s1", 10, 16, path);
		MoveAroundShort s2 = Opponent("s2", -20).AddComponent<MoveAroundShort>();
		s2.speed = 10;
		s2.target_one = loop[0];
		s2.target_two = loop[1];
		s2.target_three = loop[2];
		s2.target_four = loop[3];
		timer.s2 = s2.gameObject;
		MoveObject s3 = Opponent("s3", -60).AddComponent<MoveObject>();
		// Transform.position is a field here, so its x is changed in place. s3 starts at (40, 0,
		// -60), and the LookAt below turns it toward MT1 at (30, 0, -60).
		s3.transform.position.x = 40;
		s3.speed = 3;
		s3.target = Place(new GameObject("MT1"), 30, -60).transform;
		s3.target2 = Place(new GameObject("MT2"), 90, -60).transform;
		s3.transform.LookAt(s3.target);
		timer.s3 = s3.gameObject;
		timer.s4 = Around("s4", -10, 12, path);
		timer.bgGame = new GameObject("bgGame");
		timer.StartPannel = Panel("StartPannel", -830);
		timer.FailedPannel = Panel("FailedPannel", -830);
		timer.SuccessPannel = Panel("SuccessPannel", -830);
		timer.PausedPannel = Panel("PausedPannel", -830);
		timer.ad = timer.gameObject.AddComponent<AudioSource>();
		AddButton("Play", timer.play);
		AddButton("Next", timer.Next);
		AddButton("Replay", timer.replay);
		AddButton("Menu", timer.Menu);
		AddButton("Levels", timer.levels);
		AddButton("Pause", timer.GamePaused);
		AddButton("Resume", timer.GameResume);
	}

	static GameObject Place(GameObject thing, float x, float z)
	{
		thing.transform.position = new Vector3(x, 0, z);
		return thing;
	}

	static GameObject Opponent(string name, float z)
	{
		GameObject opponent = Place(new GameObject(name), 0, z);
		opponent.AddComponent<Collider>();
		return opponent;
	}

	static GameObject Around(string name, float z, float speed, Transform[] path)
	{
		MoveAround around = Opponent(name, z).AddComponent<MoveAround>();
		around.speed = speed;
		// Each string is appended to target_ to name one of MoveAround's public fields, spelled as
		// those fields are. There are 19, one per path entry; a shorter path throws
		// IndexOutOfRangeException.
		string[] targets = { "one", "two", "three", "four", "five", "six", "seven", "eight", "nine", "ten", "eleven", "tewele", "thirteen", "fourteen", "fifteen", "sixteen", "seventeen", "eighteen", "ninteen" };
		for (int n = 0; n < targets.Length; n++)
		{
			typeof(MoveAround).GetField("target_" + targets[n]).SetValue(around, path[n]);
		}
		return around.gameObject;
	}

	static GameObject Coin(string name, float x, float z, Transform car)
	{
		GameObject coin = Place(new GameObject(name), x, z);
		coin.tag = "coin1";
		coin.AddComponent<Collider>();
		coin.AddComponent<AudioSource>();
		ShowMsgCoins coins = coin.AddComponent<ShowMsgCoins>();
		// ss points at the coin itself. When Instantiate copies SpawnCoin, the copy's ss is
		// redirected to the copy, not the original.
		coins.ss = coin;
		coins.target_one = car;
		coins.score_sound = new AudioClip { name = "coin" };
		coin.AddComponent<Rotate>().angle = 5;
		return coin;
	}

	static RectTransform Panel(string name, float x)
	{
		// Adding a RectTransform makes it the object's transform in place of the plain one. Show
		// and LeanTween then read and move its anchoredPosition3D.
		RectTransform panel = new GameObject(name).AddComponent<RectTransform>();
		panel.anchoredPosition3D.x = x;
		return panel;
	}

	static Button AddButton(string name, Action click)
	{
		Button button = new GameObject(name).AddComponent<Button>();
		// The sprite takes the button's name so Show can print it, and a sprite swapped in by a
		// script, such as lock, shows under its own name.
		button.image.sprite = new Sprite { name = name };
		// Assignment replaces any earlier handler. Host's click calls it only while the Button is
		// enabled and its object is active.
		button.onClick = click;
		return button;
	}

	static GUISkin Skin(int styles)
	{
		GUISkin skin = new GUISkin { customStyles = new GUIStyle[styles] };
		for (int n = 0; n < styles; n++)
		{
			skin.customStyles[n] = new GUIStyle { name = "style" + n };
		}
		return skin;
	}
}
