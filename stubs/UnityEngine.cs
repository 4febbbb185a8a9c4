// Stand-in for the Unity engine: not Unity, and it draws nothing. It holds the game's objects and
// components, calls Awake, Start and Update, runs Invoke timers and coroutines on game time, and
// loads the scenes that the host program (example/) gives it, so that the scripts in src/ run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs frames as Unity does. The host fills Scenes in build order and feeds frames and input.
	/// </summary>
	public static class Engine
	{
		class Timer { public double due; public GameObject owner; public Action run; }

		public static (string name, Action build)[] Scenes = { };
		public static readonly List<GameObject> Objects = new List<GameObject> ();
		public static int ActiveScene { get; private set; } = -1;
		public static bool HasQuit { get; internal set; }

		static double time;
		static int pendingScene = -1;
		static readonly List<Timer> timers = new List<Timer> ();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject> ();

		public static void Print (string line) => Console.WriteLine (line);

		/// <summary>
		/// Calls a method by name, private ones too, as Unity calls its messages.
		/// </summary>
		public static void Call (object target, string method, params object[] args) =>
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
				?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, args, null);

		/// <summary>
		/// One frame of step seconds: Start, Update, then what is due on game time, then the end of
		/// the frame. Game time moves by step times Time.timeScale.
		/// </summary>
		public static void Frame (float step)
		{
			Time.deltaTime = step * Time.timeScale;
			foreach (var b in Live ().Where (b => !b.started)) {
				b.started = true;
				Call (b, "Start");
			}
			foreach (var b in Live ().Where (b => b.started))
				Call (b, "Update");
			time += Time.deltaTime;
			var due = timers.Where (t => t.due <= time + 1e-4).OrderBy (t => t.due).ToList ();
			timers.RemoveAll (due.Contains);
			foreach (var t in due.Where (t => !t.owner.destroyed))
				t.run ();
			EndFrame ();
		}

		/// <summary>
		/// A requested scene load takes effect here: every object not kept is destroyed, with its
		/// timers, and the new scene is built.
		/// </summary>
		public static void EndFrame ()
		{
			if (pendingScene < 0)
				return;
			ActiveScene = pendingScene;
			pendingScene = -1;
			foreach (var o in Objects.Except (kept).ToList ())
				Remove (o);
			Print ("Scene " + ActiveScene + " loaded: " + Scenes [ActiveScene].name);
			Scenes [ActiveScene].build ();
		}

		public static void Reset ()
		{
			foreach (var o in Objects.ToList ())
				Remove (o);
			kept.Clear ();
			timers.Clear ();
			PlayerPrefs.values.Clear ();
			time = 0;
			Time.timeScale = 1;
			pendingScene = ActiveScene = -1;
			HasQuit = false;
			Advertisements.Advertisement.initialized = false;
			admob.Admob.instance = null;
		}

		static List<MonoBehaviour> Live () =>
			Objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ())
				.Where (b => b.enabled).ToList ();

		internal static void Load (int index) => pendingScene = index;

		internal static void Keep (GameObject o) => kept.Add (o);

		internal static void After (double delay, GameObject owner, Action run) =>
			timers.Add (new Timer { due = time + delay, owner = owner, run = run });

		internal static void Remove (GameObject o)
		{
			o.destroyed = true;
			Objects.Remove (o);
		}

		internal static void Step (MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext ())
				After ((routine.Current as WaitForSeconds)?.seconds ?? 0, owner.gameObject, () => Step (owner, routine));
		}
	}

	public class Object
	{
		public string name;
		internal bool destroyed;

		public static void Destroy (Object obj, float t = 0)
		{
			if (obj is GameObject o)
				Engine.After (t, o, () => Engine.Remove (o));
		}

		public static void DontDestroyOnLoad (Object target) => Engine.Keep ((GameObject)target);
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.Objects.Add (this);
		}

		public void SetActive (bool value) => activeSelf = value;

		public static GameObject Find (string name) => Engine.Objects.FirstOrDefault (o => o.activeSelf && o.name == name);

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public T[] GetComponents<T> () => components.OfType<T> ().ToArray ();

		public T AddComponent<T> () where T : Component, new()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			Engine.Call (c, "Awake");
			return c;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation;
	}

	public record struct Vector3 (float x, float y, float z);

	public record struct Quaternion (float x, float y, float z, float w);

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void Invoke (string methodName, float time) =>
			Engine.After (time, gameObject, () => Engine.Call (this, methodName));

		public void StartCoroutine (IEnumerator routine) => Engine.Step (this, routine);

		public static void print (object message) => Debug.Log (message);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public void Play () => Engine.Print ("Sound: " + gameObject.name);
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => bools [name] = value;
		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public class Canvas : Behaviour { }

	public class GUIText : Behaviour { }

	public class Material : Object { }

	public class SkinnedMeshRenderer : Component
	{
		Material[] shared = new Material[1];

		/// <summary>
		/// As in Unity, the getter gives a copy: a change counts only when the array is set back.
		/// </summary>
		public Material[] materials {
			get => (Material[])shared.Clone ();
			set => shared = (Material[])value.Clone ();
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; }
		public Collision (GameObject other) { gameObject = other; }
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int> ();
		public static IReadOnlyDictionary<string, int> All => values;
		public static int GetInt (string key) => values.GetValueOrDefault (key);
		public static void SetInt (string key, int value) => values [key] = value;
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime;
	}

	public static class Application
	{
		public static void LoadLevel (int index) => Engine.Load (index);

		public static void LoadLevel (string name) => Engine.Load (Array.FindIndex (Engine.Scenes, s => s.name == name));

		public static void OpenURL (string url) => Engine.Print ("Open URL: " + url);

		public static void Quit ()
		{
			Engine.Print ("Quit");
			Engine.HasQuit = true;
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static void LoadScene (int sceneBuildIndex) => Engine.Load (sceneBuildIndex);

		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.ActiveScene };
	}
}
