// Stand-in for the Unity engine: the frame loop that a host drives, scene loading, time, input,
// saved settings and the application. There is no window, no sound device and no real clock:
// the host calls Engine.Frame with each frame's length.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
		internal static string levelToLoad;
		internal static AsyncOperation loading;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static IReadOnlyList<GameObject> Objects => objects;
		public static bool HasQuit { get; internal set; }

		// One frame: Start for new scripts, physics and triggers, Update, coroutines, then the
		// destroyed objects go and a requested level loads.
		public static void Frame(float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Input.BeginFrame();
			foreach (var o in objects.ToList())
			{
				Wake(o);
			}
			foreach (var s in Scripts())
			{
				if (!s.started && s.enabled && s.gameObject.activeInHierarchy)
				{
					s.started = true;
					Call(s, "Start");
				}
			}
			Physics.Step();
			foreach (var s in Scripts())
			{
				if (s.started && s.enabled && s.gameObject.activeInHierarchy)
				{
					Call(s, "Update");
				}
			}
			foreach (var s in Scripts())
			{
				s.routines.RemoveAll(r => !r.MoveNext());
			}
			Flush();
			if (loading != null && (loading.progress = Math.Min(1, loading.progress + 0.25f)) >= 1)
			{
				loading.isDone = true;
				levelToLoad = loading.level;
				loading = null;
			}
			if (levelToLoad != null)
			{
				var level = levelToLoad;
				levelToLoad = null;
				SceneManager.LoadScene(level);
			}
			Input.EndFrame();
		}

		static List<MonoBehaviour> Scripts() =>
			objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		// Awake, once, for the scripts of an active object.
		internal static void Wake(GameObject o)
		{
			if (!o.activeInHierarchy)
			{
				return;
			}
			foreach (var s in o.components.OfType<MonoBehaviour>().Where(s => !s.awoken).ToList())
			{
				s.awoken = true;
				Call(s, "Awake");
			}
		}

		// Calls a script's method by name, private ones too, as Unity does. An exception is
		// written out and the frame goes on.
		internal static void Call(MonoBehaviour script, string method, params object[] args)
		{
			var key = (script.GetType(), method);
			if (!methods.TryGetValue(key, out var m))
			{
				methods[key] = m = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			try
			{
				m?.Invoke(script, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + script.GetType().Name + "." + method);
			}
		}

		internal static void Flush()
		{
			foreach (var o in objects.Where(Doomed).ToList())
			{
				o.destroyed = true;
			}
			objects.RemoveAll(o => o.destroyed);
			doomed.Clear();
		}

		static bool Doomed(GameObject o) => doomed.Contains(o) || o.transform.up is GameObject p && Doomed(p);

		internal static GameObject Root(GameObject o) => o.transform.up is GameObject p ? Root(p) : o;
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		static bool held, pressed, released, down, up;

		public static bool GetMouseButton(int button) => held;
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;

		// The host's finger: down at mousePosition, and up. Each is seen in the next frame.
		public static void Press() => held = pressed = true;
		public static void Release()
		{
			held = false;
			released = true;
		}

		internal static void BeginFrame()
		{
			down = pressed;
			up = released;
			pressed = released = false;
		}

		internal static void EndFrame() => down = up = false;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	// Kept for the life of the process, and between launches where the host names a file: read by
	// Open when the host starts, written by Save when the game ends. One key a line: its kind
	// (int, float, string), the key and the value, with a tab between them.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
		static string file;

		public static void Open(string path)
		{
			file = path;
			foreach (var line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
			{
				var part = line.Split('\t', 3);
				prefs[part[1]] = part[0] == "int" ? int.Parse(part[2], CultureInfo.InvariantCulture)
					: part[0] == "float" ? float.Parse(part[2], CultureInfo.InvariantCulture) : (object)part[2];
			}
		}

		public static void Save()
		{
			if (file != null)
			{
				File.WriteAllLines(file, prefs.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
					+ "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key) => prefs.TryGetValue(key, out var v) && v is float f ? f : 0;
		public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetString(string key, string value) => prefs[key] = value;
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		// At the end of the frame.
		public static void LoadLevel(string name) => Engine.levelToLoad = name;
		public static AsyncOperation LoadLevelAsync(string name) => Engine.loading = new AsyncOperation { level = name };
		public static void Quit() => Engine.HasQuit = true;
		// No browser here: the address is written out.
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	// Its progress rises a quarter a frame; when it is done the level loads.
	public class AsyncOperation
	{
		internal string level;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Resources
	{
		// No assets are loaded here, so there is nothing to unload.
		public static void UnloadUnusedAssets()
		{
		}
	}

	// Seeded the same at each start, so a run repeats.
	public static class Random
	{
		static readonly System.Random random = new System.Random(1);

		// max excluded; with max below min the range runs the other way.
		public static int RandomRange(int min, int max) => min + (int)((max - min) * random.NextDouble());
		public static float RandomRange(float min, float max) => min + (max - min) * (float)random.NextDouble();
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
		public static float Max(float a, float b) => Math.Max(a, b);
	}
}

namespace UnityEngine.SceneManagement
{
	// The host names its scenes, index by index, and builds the one that is loaded.
	public static class SceneManager
	{
		public static string[] scenes = new string[0];
		public static Action<string> build;

		// Every object that DontDestroyOnLoad did not keep goes, then the host builds the scene.
		public static void LoadScene(string name)
		{
			Engine.Flush();
			foreach (var o in Engine.objects.Where(o => !Engine.Root(o).kept))
			{
				o.destroyed = true;
			}
			Engine.objects.RemoveAll(o => o.destroyed);
			Application.loadedLevel = Array.IndexOf(scenes, name);
			Application.loadedLevelName = name;
			build(name);
			foreach (var o in Engine.objects.ToList())
			{
				Engine.Wake(o);
			}
			Engine.Flush();
		}
	}
}
