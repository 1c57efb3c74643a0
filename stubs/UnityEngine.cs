// Stand-in for the Unity engine (namespace UnityEngine): the members that src/ calls and the few
// that host/ needs, with a plain frame loop in place of the engine's.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Copies a GameObject and its scripts; fields that point at the original or its parts point
		/// at the copy's. The copy's scripts wake at once.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.activeSelf = source.activeSelf;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Dictionary<object, object> parts = new Dictionary<object, object> { [source] = copy, [source.transform] = copy.transform };
			foreach (Component component in source.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				parts[component] = clone;
			}
			foreach (Component clone in copy.components)
			{
				foreach (FieldInfo field in clone.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (field.GetValue(clone) is object value && parts.TryGetValue(value, out object part))
					{
						field.SetValue(clone, part);
					}
				}
				if (clone is MonoBehaviour script)
				{
					script.started = false;
					Engine.Send(script, "Awake");
				}
			}
			return copy;
		}

		/// <summary>
		/// Removes the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Engine.destroyed.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		/// <summary>
		/// A change is logged, so host/ shows what appears and goes.
		/// </summary>
		public void SetActive(bool value)
		{
			if (activeSelf != value)
			{
				Debug.Log(name + ".SetActive(" + value + ")");
			}
			activeSelf = value;
		}

		/// <summary>
		/// A Transform or RectTransform becomes the object's transform; other parts join its list.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			if (component is Transform place)
			{
				transform = place;
			}
			else
			{
				components.Add(component);
			}
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject FindWithTag(string tag)
		{
			return FindGameObjectsWithTag(tag).FirstOrDefault();
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return FindWithTag(tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void LookAt(Transform target)
		{
			rotation = Quaternion.LookRotation(target.position - position);
		}

		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion turn = Quaternion.AngleAxis(angle, axis);
			position = point + turn * (position - point);
			rotation = turn * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector3 anchoredPosition3D;
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : zero;

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 way = target - current;
			float length = way.magnitude;
			return length <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / length);
		}

		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 half = axis.normalized * (float)Math.Sin(angle * Math.PI / 360);
			return new Quaternion(half.x, half.y, half.z, (float)Math.Cos(angle * Math.PI / 360));
		}

		/// <summary>
		/// Turns (0, 0, 1) to face forward: a turn about y, then a tilt about x, with y kept up.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 way = forward.normalized;
			float degrees = (float)(180 / Math.PI);
			return AngleAxis((float)Math.Atan2(way.x, way.z) * degrees, new Vector3(0, 1, 0)) * AngleAxis(-(float)Math.Asin(way.y) * degrees, new Vector3(1, 0, 0));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 twice = Vector3.Cross(axis, v) * 2;
			return v + twice * q.w + Vector3.Cross(axis, twice);
		}
	}

	/// <summary>
	/// Only the translation and scale of TRS are kept; GUI applies them to its rects.
	/// </summary>
	public struct Matrix4x4
	{
		internal Vector3 position;
		internal Vector3 scale;

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Max(0, Math.Min(1, value));
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Screen
	{
		public static int width => 640;
		public static int height => 1136;
	}

	public static class Time
	{
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => key == Engine.key;
	}

	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Engine.log.Add(message?.ToString());
		}
	}

	/// <summary>
	/// Kept in memory for the process; a key never set reads 0.
	/// </summary>
	public static class PlayerPrefs
	{
		internal static SortedDictionary<string, int> values = new SortedDictionary<string, int>();

		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.scenes[Engine.scene].name;
		public static int loadedLevel => Engine.scene;

		public static void LoadLevel(string name)
		{
			LoadLevel(Engine.IndexOf(name));
		}

		/// <summary>
		/// The new scene replaces the old one before the next frame.
		/// </summary>
		public static void LoadLevel(int index)
		{
			Engine.pending = index;
		}

		public static AsyncOperation LoadLevelAsync(string name)
		{
			return LoadLevelAsync(Engine.IndexOf(name));
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			Engine.loading = new AsyncOperation { scene = index };
			return Engine.loading;
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}

		public static void Quit()
		{
			Debug.Log("Quit");
			Engine.quit = true;
		}
	}

	/// <summary>
	/// progress rises with game time over a second; isDone once the scene is in.
	/// </summary>
	public class AsyncOperation
	{
		public float progress;
		public bool isDone;
		internal int scene;
	}

	public static class Resources
	{
		/// <summary>
		/// The sounds are art that isn't here: each load gives a blank clip named after its path.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			return new AudioClip { name = path };
		}
	}

	public class AudioClip : Object
	{
		/// <summary>
		/// A blank clip lasts one second.
		/// </summary>
		internal float length = 1;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		float ends;

		public bool isPlaying => Engine.time < ends;

		public void Play()
		{
			ends = Engine.time + clip.length;
			PlayOneShot(clip);
		}

		public void PlayOneShot(AudioClip sound)
		{
			if (!AudioListener.pause)
			{
				Debug.Log("play " + sound.name);
			}
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class GUIText : Behaviour
	{
	}

	public class GUIStyle
	{
		public string name;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public enum ScaleMode { ScaleToFit }

	/// <summary>
	/// Records each frame's drawing: what, its rect scaled by matrix, and its style or texture.
	/// </summary>
	public static class GUI
	{
		public static Matrix4x4 matrix;
		internal static List<string> drawn = new List<string>();

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Draw("Box", position, style.name);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			Draw("Label", position, style.name);
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Draw("DrawTexture", position, image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		static void Draw(string what, Rect r, string look)
		{
			Vector3 move = matrix.position;
			Vector3 scale = matrix.scale;
			drawn.Add($"{what} ({r.x * scale.x + move.x:0.##}, {r.y * scale.y + move.y:0.##}, {r.width * scale.x:0.##}, {r.height * scale.y:0.##}) {look}");
		}
	}

	/// <summary>
	/// A trigger sphere; see Engine for when OnTriggerEnter is sent.
	/// </summary>
	public class Collider : Component
	{
		public float radius = 1;
	}

	public struct RaycastHit
	{
	}

	public static class Physics
	{
		/// <summary>
		/// True when an active collider, other than one the ray starts in, lies on the ray within
		/// maxDistance.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 way = direction.normalized;
			foreach (Collider collider in Engine.Active<Collider>())
			{
				Vector3 toward = collider.transform.position - origin;
				float along = Vector3.Dot(toward, way);
				if (toward.magnitude > collider.radius && along >= 0 && along <= maxDistance && (toward - way * along).magnitude <= collider.radius)
				{
					return true;
				}
			}
			return false;
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The engine's part that host/ drives: the build-ordered scenes, the loaded scene's objects,
	/// the log, and one frame at a time.
	/// </summary>
	static class Engine
	{
		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal int frame;
			internal float since;
		}

		internal static List<(string name, Action build)> scenes = new List<(string name, Action build)>();
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<string> log = new List<string>();
		internal static int scene = -1;
		internal static int pending = -1;
		internal static AsyncOperation loading;
		internal static KeyCode key;
		internal static bool quit;
		static List<Routine> routines = new List<Routine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static int frame;
		internal static float time;

		internal static int IndexOf(string name) => scenes.FindIndex(s => s.name == name);

		internal static T[] Active<T>() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToArray();

		/// <summary>
		/// Calls a script's message if it has one and runs; like the engine, a script's exception is
		/// logged and the frame goes on.
		/// </summary>
		internal static void Send(MonoBehaviour script, string message, params object[] args)
		{
			if (!script.enabled || !script.gameObject.activeSelf)
			{
				return;
			}
			try
			{
				script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + script.GetType().Name + "." + message);
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine routine = new Routine { owner = owner, steps = steps };
			if (Step(routine))
			{
				routines.Add(routine);
			}
		}

		static bool Step(Routine routine)
		{
			routine.frame = frame;
			routine.since = time;
			return routine.steps.MoveNext();
		}

		static bool Ready(Routine routine)
		{
			object wait = routine.steps.Current;
			if (frame == routine.frame || !routine.owner.enabled || !routine.owner.gameObject.activeSelf)
			{
				return false;
			}
			if (wait is WaitForSeconds seconds)
			{
				return time >= routine.since + seconds.seconds;
			}
			return !(wait is AsyncOperation operation) || operation.isDone;
		}

		/// <summary>
		/// One frame: a pending scene load, triggers, Start, Update, LateUpdate, coroutines, tweens,
		/// OnGUI, then destroys.
		/// </summary>
		internal static void Frame(float step)
		{
			Time.unscaledDeltaTime = step;
			Time.deltaTime = step * Time.timeScale;
			time += Time.deltaTime;
			frame++;
			if (pending >= 0)
			{
				Load();
			}
			Triggers();
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				if (!script.started && script.enabled && script.gameObject.activeSelf)
				{
					script.started = true;
					Send(script, "Start");
				}
			}
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				Send(script, "Update");
			}
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				Send(script, "LateUpdate");
			}
			foreach (Routine routine in routines.ToArray())
			{
				if (Ready(routine) && !Step(routine))
				{
					routines.Remove(routine);
				}
			}
			LeanTween.update();
			GUI.drawn.Clear();
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
				Send(script, "OnGUI");
			}
			foreach (GameObject gone in destroyed)
			{
				gone.activeSelf = false;
				objects.Remove(gone);
			}
			destroyed.Clear();
			key = KeyCode.None;
			if (loading != null && (loading.progress = Mathf.Clamp01(loading.progress + Time.deltaTime)) == 1)
			{
				pending = loading.scene;
			}
		}

		/// <summary>
		/// Replaces the scene with the pending one; the old scene's objects and coroutines go, and
		/// the new scene's scripts get Awake.
		/// </summary>
		internal static void Load()
		{
			scene = pending;
			pending = -1;
			objects = new List<GameObject>();
			routines.Clear();
			touching.Clear();
			Debug.Log($"scene {scene} \"{scenes[scene].name}\" loaded");
			scenes[scene].build();
			if (loading != null)
			{
				loading.isDone = true;
				loading = null;
			}
			foreach (MonoBehaviour script in Active<MonoBehaviour>())
			{
				Send(script, "Awake");
			}
		}

		/// <summary>
		/// Two active colliders meet when they come within the sum of their radii; each meeting
		/// sends OnTriggerEnter once to the scripts of both.
		/// </summary>
		static void Triggers()
		{
			Collider[] colliders = Active<Collider>();
			for (int i = 0; i < colliders.Length; i++)
			{
				for (int j = i + 1; j < colliders.Length; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius)
					{
						touching.Remove((a, b));
					}
					else if (touching.Add((a, b)))
					{
						Enter(a, b);
						Enter(b, a);
					}
				}
			}
		}

		static void Enter(Collider collider, Collider other)
		{
			foreach (MonoBehaviour script in collider.gameObject.components.OfType<MonoBehaviour>())
			{
				Send(script, "OnTriggerEnter", other);
			}
		}
	}
}
