using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: registers the scenes, loads scene 0, then runs typed commands, one a
/// line, and prints what each logged.
/// </summary>
public static class Host
{
	/// <summary>
	/// Seconds of game time in each frame that a command runs.
	/// </summary>
	const float Step = 0.05f;

	static void Main()
	{
		Console.Write(Start());
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write("> " + line + "\n" + Run(line));
		}
	}

	/// <summary>
	/// Starts the engine afresh (empty PlayerPrefs, sound on, time running) and loads scene 0.
	/// </summary>
	public static string Start()
	{
		PlayerPrefs.values.Clear();
		AudioListener.pause = false;
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.loading = null;
		Engine.scenes = Scenes.All();
		Application.LoadLevel(0);
		Engine.Load();
		return Flush();
	}

	/// <summary>
	/// Runs one command (click NAME, key KEY, wait SECONDS, drive NAME, show, quit) and returns what
	/// it logged, a repeated message once with its count.
	/// </summary>
	public static string Run(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string name = words.Length > 1 ? words[1] : "";
		string shown = "";
		switch (words[0])
		{
			case "click":
				Button button = Find(name)?.GetComponent<Button>();
				if (button != null && button.enabled)
				{
					button.onClick();
				}
				Engine.Frame(Step);
				break;
			case "key":
				Engine.key = Enum.Parse<KeyCode>(name);
				Engine.Frame(Step);
				break;
			case "wait":
				for (int frames = (int)Math.Round(float.Parse(name, CultureInfo.InvariantCulture) / Step); frames > 0; frames--)
				{
					Engine.Frame(Step);
				}
				break;
			case "drive":
				Drive(name);
				break;
			case "show":
				shown = Show();
				break;
			case "quit":
				Engine.quit = true;
				break;
			default:
				shown = "commands: click NAME, key Escape, wait SECONDS, drive NAME, show, quit\n";
				break;
		}
		return Flush() + shown;
	}

	/// <summary>
	/// The active object of that name in the loaded scene, or null.
	/// </summary>
	internal static GameObject Find(string name)
	{
		return Engine.objects.Find(o => o.activeSelf && o.name == name);
	}

	/// <summary>
	/// Drives CarPlayer straight to where the named object is, at 20 units a second.
	/// </summary>
	static void Drive(string name)
	{
		GameObject car = Find("CarPlayer");
		GameObject goal = Find(name);
		if (car == null || goal == null)
		{
			Debug.Log("drive: no CarPlayer or " + name + " here");
			return;
		}
		Vector3 end = goal.transform.position;
		car.transform.LookAt(goal.transform);
		while (Vector3.Distance(car.transform.position, end) > 0)
		{
			car.transform.position = Vector3.MoveTowards(car.transform.position, end, 20 * Step);
			Engine.Frame(Step);
		}
	}

	static string Flush()
	{
		StringBuilder text = new StringBuilder();
		foreach (IGrouping<string, string> message in Engine.log.GroupBy(m => m))
		{
			text.Append(message.Key).Append(message.Count() > 1 ? " (x" + message.Count() + ")" : "").Append('\n');
		}
		Engine.log.Clear();
		return text.ToString();
	}

	/// <summary>
	/// The scene, its active objects, the last frame's GUI, PlayerPrefs, AudioListener.pause and
	/// the public static fields of the scene's scripts.
	/// </summary>
	static string Show()
	{
		StringBuilder text = new StringBuilder($"scene {Application.loadedLevel} \"{Application.loadedLevelName}\"\n");
		foreach (GameObject thing in Engine.objects.Where(o => o.activeSelf))
		{
			text.Append("  " + thing.name);
			text.Append(thing.transform is RectTransform panel ? " x=" + panel.anchoredPosition3D.x : " " + thing.transform.position);
			Button button = thing.GetComponent<Button>();
			if (button != null)
			{
				text.Append(button.enabled ? " button enabled" : " button disabled").Append(" sprite " + button.image.sprite?.name);
			}
			text.Append('\n');
		}
		text.Append("GUI:\n").Append(string.Concat(GUI.drawn.Select(d => "  " + d + "\n")));
		text.Append("PlayerPrefs:").Append(string.Concat(PlayerPrefs.values.Select(p => $" {p.Key}={p.Value}"))).Append('\n');
		text.Append("AudioListener.pause " + AudioListener.pause + "\n");
		foreach (Type script in Engine.Active<MonoBehaviour>().Select(s => s.GetType()).Distinct())
		{
			foreach (FieldInfo field in script.GetFields(BindingFlags.Public | BindingFlags.Static))
			{
				text.Append($"  {script.Name}.{field.Name} = {field.GetValue(null)}\n");
			}
		}
		return text.ToString();
	}
}
