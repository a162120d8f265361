// A plain stand-in for the Unity engine: its frame loop, levels, time, input and application, and the
// small host API (Host) that the example and the tests drive it with in place of the Unity player.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameStep = 0.02f;

		internal class Later
		{
			public MonoBehaviour script;
			public string method;
			public IEnumerator routine;
			public float at;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<Later> invokes = new List<Later> (), routines = new List<Later> ();
		static List<(string name, Action build)> levels = new List<(string, Action)> ();
		static List<(Collider, Collider)> touching = new List<(Collider, Collider)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		static Dictionary<FieldInfo, object> firstValues;
		internal static int nextLevel = -1;

		public static bool quit;
		public static string url;

		public static string LevelName { get { return levels[Application.loadedLevel].name; } }

		// A new run, as the player starts one: no objects, no levels, every static field of the game's
		// assembly back to its first value, and Random seeded.
		public static void Begin (Assembly game, int seed)
		{
			scene.ForEach (Destroy);
			scene.Clear ();
			invokes.Clear ();
			routines.Clear ();
			levels.Clear ();
			touching.Clear ();
			nextLevel = -1;
			quit = false;
			url = null;
			Time.timeScale = 1f;
			Time.time = Time.timeSinceLevelLoad = Time.deltaTime = 0f;
			Input.down.Clear ();
			Input.up.Clear ();
			Random.source = new System.Random (seed);
			if (firstValues == null)
			{
				firstValues = new Dictionary<FieldInfo, object> ();
				foreach (Type t in game.GetTypes ().Where (t => !t.IsGenericTypeDefinition))
				{
					RuntimeHelpers.RunClassConstructor (t.TypeHandle);
					foreach (FieldInfo f in t.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsLiteral && !f.IsInitOnly)
							firstValues[f] = f.GetValue (null);
				}
			}
			foreach (var first in firstValues)
				first.Key.SetValue (null, first.Value);
		}

		public static void AddLevel (string name, Action build)
		{
			levels.Add ((name, build));
		}

		internal static int LevelIndex (string name)
		{
			return levels.FindIndex (l => l.name == name);
		}

		// Replaces the scene with the level's objects, built with no messages, then gives each object
		// Awake and OnEnable in the order it was made.
		public static void Load (int index)
		{
			foreach (GameObject g in scene.Where (g => !Kept (g)).ToList ())
			{
				scene.Remove (g);
				Destroy (g);
			}
			invokes.RemoveAll (l => !l.script.gameObject.inScene);
			routines.RemoveAll (l => !l.script.gameObject.inScene);
			touching.Clear ();
			Application.loadedLevel = index;
			Time.timeSinceLevelLoad = 0f;
			int first = scene.Count;
			levels[index].build ();
			foreach (GameObject g in scene.GetRange (first, scene.Count - first))
				if (g.activeInHierarchy)
					Wake (g);
		}

		static bool Kept (GameObject g)
		{
			return g.kept || g.transform.parent != null && Kept (g.transform.parent.gameObject);
		}

		static void Destroy (GameObject g)
		{
			g.inScene = false;
			g.destroyed = true;
			g.components.ForEach (c => c.destroyed = true);
		}

		// An object made here is a prefab: outside the scene, sent nothing and found by nothing.
		public static GameObject Prefab (string name)
		{
			GameObject g = new GameObject (name) { inScene = false };
			scene.Remove (g);
			return g;
		}

		public static void Press (KeyCode key)
		{
			Input.nextDown.Add (key);
		}

		public static void Release (KeyCode key)
		{
			Input.nextUp.Add (key);
		}

		// The enabled components of type T on the scene's active objects.
		public static List<T> Active<T> () where T : class
		{
			return scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components)
				.Where (c => !(c is Behaviour b) || b.enabled).OfType<T> ().ToList ();
		}

		public static void Run (float seconds)
		{
			for (int i = (int)Math.Round (seconds / FrameStep); i > 0 && !quit; i--)
				Frame ();
		}

		// One frame: input, physics and agents, Start then Update, due invokes, due coroutines, and a
		// level load if one was asked for.
		static void Frame ()
		{
			Time.deltaTime = FrameStep * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			(Input.down, Input.nextDown) = (Input.nextDown, Input.down);
			(Input.up, Input.nextUp) = (Input.nextUp, Input.up);
			Input.nextDown.Clear ();
			Input.nextUp.Clear ();

			Active<NavMeshAgent> ().ForEach (a => a.Move (Time.deltaTime));
			List<Collider> colliders = Active<Collider> ();
			var now = new List<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps (b))
						now.Add ((a, b));
				}
			foreach (var (a, b) in now)
			{
				Send (a.gameObject, "OnTriggerStay", b);
				Send (b.gameObject, "OnTriggerStay", a);
			}
			foreach (var (a, b) in touching.Where (p => !now.Contains (p)))
			{
				Send (a.gameObject, "OnTriggerExit", b);
				Send (b.gameObject, "OnTriggerExit", a);
			}
			touching = now;

			List<MonoBehaviour> scripts = Active<MonoBehaviour> ();
			foreach (MonoBehaviour m in scripts.Where (m => !m.started))
				if (Live (m))
				{
					m.started = true;
					Call (m, "Start");
				}
			foreach (MonoBehaviour m in scripts)
				if (Live (m) && m.started)
					Call (m, "Update");

			foreach (Later l in invokes.Where (l => l.at <= Time.time).OrderBy (l => l.at).ToList ())
				if (invokes.Remove (l))
					Call (l.script, l.method);
			foreach (Later l in routines.Where (l => l.at <= Time.time).ToList ())
				if (routines.Remove (l))
					Step (l);

			if (nextLevel >= 0)
			{
				int index = nextLevel;
				nextLevel = -1;
				Load (index);
			}
		}

		static bool Live (MonoBehaviour m)
		{
			return m.enabled && m.gameObject.inScene && m.gameObject.activeInHierarchy;
		}

		// Runs a coroutine to its next yield: WaitForSeconds waits scaled seconds, anything else a frame.
		internal static void Step (Later l)
		{
			try
			{
				if (!l.routine.MoveNext ())
					return;
			}
			catch (Exception e)
			{
				Debug.LogError (e);
				return;
			}
			l.at = Time.time + (l.routine.Current is WaitForSeconds w ? w.seconds : 0f);
			routines.Add (l);
		}

		internal static void Wake (GameObject g)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ())
			{
				if (!m.awoken)
				{
					m.awoken = true;
					Call (m, "Awake");
				}
				if (m.enabled)
					Call (m, "OnEnable");
			}
		}

		internal static void Sleep (GameObject g)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ())
				Call (m, "OnDisable");
			routines.RemoveAll (l => l.script.gameObject == g);
		}

		static void Send (GameObject g, string message, object arg)
		{
			foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour> ().ToList ())
				if (Live (m))
					Call (m, message, arg);
		}

		// Calls a script's method by name, private ones included; as in Unity, an exception is logged
		// and the frame goes on.
		static void Call (MonoBehaviour m, string name, params object[] args)
		{
			if (!methods.TryGetValue ((m.GetType (), name), out MethodInfo method))
				methods[(m.GetType (), name)] = method = m.GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try
			{
				method?.Invoke (m, BindingFlags.DoNotWrapExceptions, null, args, null);
			}
			catch (Exception e)
			{
				Debug.LogError (e);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
		public static float timeSinceLevelLoad;
	}

	public enum KeyCode
	{
		A, D, E, S, Escape
	}

	// GetKeyDown and GetKeyUp hold in the one frame after the host presses or releases the key.
	public static class Input
	{
		internal static HashSet<KeyCode> down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
		internal static HashSet<KeyCode> nextDown = new HashSet<KeyCode> (), nextUp = new HashSet<KeyCode> ();

		public static bool GetKeyDown (KeyCode key) { return down.Contains (key); }

		public static bool GetKeyUp (KeyCode key) { return up.Contains (key); }
	}

	public static class Application
	{
		public static string bundleIdentifier = "";
		public static int loadedLevel;

		// The level is replaced at the end of the frame.
		public static void LoadLevel (int index) { Host.nextLevel = index; }

		public static void LoadLevel (string name) { Host.nextLevel = Host.LevelIndex (name); }

		public static void Quit () { Host.quit = true; }

		// There is no browser here: the address is printed and kept.
		public static void OpenURL (string url)
		{
			Host.url = url;
			Console.WriteLine ("open " + url);
		}
	}

	public static class Debug
	{
		public static void Log (object message) { Console.Error.WriteLine (message); }

		public static void LogError (object message) { Console.Error.WriteLine (message); }

		// There is no renderer here.
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}
}
