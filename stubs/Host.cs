// A stand-in for the Unity engine, which is not available here: time, input, screen, application,
// settings and debug lines, and the host's part of the engine: the frame loop, coroutines and
// messages by name, with the input a host sets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now;
		internal static double fixedNow;
		internal static double levelStart;
		internal static bool inFixedStep;

		// The frame's game time; in FixedUpdate, the physics step.
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : 0.02f * timeScale; } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale { get; set; }
		public static float timeSinceLevelLoad { get { return (float)(now - levelStart); } }
	}

	public enum KeyCode
	{
		None, Escape,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Mouse0, Mouse1, Mouse2,
	}

	public enum TouchPhase
	{
		Began, Moved, Ended, Canceled,
	}

	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	// What the host set: keys pressed and released (down and up for that frame only), the mouse,
	// touches and axes.
	public static class Input
	{
		private static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		private static readonly HashSet<KeyCode> up = new HashSet<KeyCode>();
		private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; set; }
		public static Touch[] touches { get; set; }
		public static int touchCount { get { return touches.Length; } }

		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKey(string name) { return held.Contains(Code(name)); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(string name) { return down.Contains(Code(name)); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetKeyUp(string name) { return up.Contains(Code(name)); }

		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static void Press(KeyCode key)
		{
			held.Add(key);
			down.Add(key);
		}

		public static void Release(KeyCode key)
		{
			held.Remove(key);
			up.Add(key);
		}

		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
		}

		internal static void Reset()
		{
			held.Clear();
			EndFrame();
			axes.Clear();
			mousePosition = Vector3.zero;
			touches = new Touch[0];
		}

		// The engine's key names: "mouse 0" to "mouse 2", and the KeyCode names in lower case.
		private static KeyCode Code(string name)
		{
			return name.StartsWith("mouse ") ? KeyCode.Mouse0 + int.Parse(name.Substring(6)) : (KeyCode)Enum.Parse(typeof(KeyCode), name, true);
		}
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static bool fullScreen { get; set; }
		public static Resolution currentResolution { get; set; }

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
			fullScreen = fullscreen;
		}
	}

	public enum DeviceType
	{
		Handheld, Desktop,
	}

	public static class SystemInfo
	{
		public static DeviceType deviceType { get; set; }
	}

	public static class Application
	{
		internal static bool loading;

		public static string loadedLevelName { get; private set; }
		public static bool quit { get; private set; }
		public static string dataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "Assets"); } }

		// There are no scene files: at the end of the frame every object not kept is destroyed.
		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
			loading = true;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine(url);
		}

		public static void Quit()
		{
			foreach (var behaviour in Host.Behaviours()) Host.Call(behaviour, "OnApplicationQuit", null);
			quit = true;
		}

		internal static void Reset()
		{
			loadedLevelName = null;
			loading = quit = false;
		}
	}

	// Typed values per key, kept in one plain file (path, in the working directory unless set).
	public static class PlayerPrefs
	{
		private static Dictionary<string, object> values;

		public static string path = "PlayerPrefs.txt";

		public static int GetInt(string key, int defaultValue = 0) { return Get(key, defaultValue); }
		public static float GetFloat(string key, float defaultValue = 0) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue = "") { return Get(key, defaultValue); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		// Read again from the file at the next use.
		internal static void Reload()
		{
			values = null;
		}

		private static T Get<T>(string key, T defaultValue)
		{
			object value;
			return Values().TryGetValue(key, out value) && value is T ? (T)value : defaultValue;
		}

		private static void Set(string key, object value)
		{
			Values()[key] = value;
			File.WriteAllLines(path, values.Select(pair => string.Join("\t", pair.Value.GetType().Name, pair.Key,
				Convert.ToString(pair.Value, CultureInfo.InvariantCulture))));
		}

		private static Dictionary<string, object> Values()
		{
			if (values != null) return values;
			values = new Dictionary<string, object>();
			if (!File.Exists(path)) return values;
			foreach (var line in File.ReadAllLines(path)) {
				string[] parts = line.Split('\t');
				values[parts[1]] = parts[0] == "Int32" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
					: parts[0] == "Single" ? float.Parse(parts[2], CultureInfo.InvariantCulture) : (object)parts[2];
			}
			return values;
		}
	}

	// Keeps this frame's lines where the host can read them; nothing is drawn.
	public static class Debug
	{
		public static readonly List<(Vector3 start, Vector3 end, Color color)> lines = new List<(Vector3, Vector3, Color)>();

		public static void DrawLine(Vector3 start, Vector3 end)
		{
			DrawLine(start, end, new Color(1, 1, 1));
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color)
		{
			lines.Add((start, end, color));
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
			DrawLine(start, start + dir, color);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class ContextMenu : Attribute
	{
		public ContextMenu(string name)
		{
		}
	}

	// The engine's own work: the frame loop, coroutines and messages by name.
	public static class Host
	{
		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public long frame;
			public double time;
		}

		private static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		private static readonly List<Routine> routines = new List<Routine>();
		private static long frame;

		internal static readonly List<GameObject> objects = new List<GameObject>();

		static Host()
		{
			Reset();
		}

		// An empty scene, no input, time at 0, a 1024 x 768 window on a 1920 x 1080 desktop, and the
		// settings read again from PlayerPrefs.path.
		public static void Reset()
		{
			foreach (var go in objects.ToArray()) go.DestroyTree();
			routines.Clear();
			frame = 0;
			Time.now = Time.fixedNow = Time.levelStart = 0;
			Time.inFixedStep = false;
			Time.timeScale = 1;
			Input.Reset();
			Screen.SetResolution(1024, 768, false);
			Screen.currentResolution = new Resolution { width = 1920, height = 1080 };
			SystemInfo.deviceType = DeviceType.Desktop;
			Application.Reset();
			PlayerPrefs.Reload();
			Debug.lines.Clear();
			Random.source = new System.Random(1);
		}

		// Takes the object out of the scene, as an asset that scripts Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			return go;
		}

		// Runs frames: Start, FixedUpdate once for each physics step of game time the frame brings, the
		// coroutines due, Update, LateUpdate; then the keys of the frame are forgotten, game time
		// advances and a level load finishes.
		public static void Frame(int count = 1)
		{
			for (int i = 0; i < count; i++) {
				Debug.lines.Clear();
				foreach (var behaviour in Behaviours()) {
					if (behaviour.started || !Live(behaviour)) continue;
					behaviour.started = true;
					Call(behaviour, "Start", null);
				}
				double frameEnd = Time.now + Time.deltaTime;
				Time.inFixedStep = true;
				for (; Time.fixedNow + 1e-6 < frameEnd; Time.fixedNow += Time.fixedDeltaTime) Each("FixedUpdate");
				Time.inFixedStep = false;
				foreach (var routine in routines.ToArray()) {
					if (!routine.owner.gameObject.activeInHierarchy || routine.owner.destroyed) routines.Remove(routine);
					else if (frame >= routine.frame && Time.now + 1e-6 >= routine.time) Step(routine);
				}
				Each("Update");
				Each("LateUpdate");
				Input.EndFrame();
				frame++;
				Time.now += Time.deltaTime;
				if (Application.loading) {
					Application.loading = false;
					foreach (var go in objects.ToArray()) if (go.transform.parent == null && !go.kept && !go.prefab) go.DestroyTree();
					Time.levelStart = Time.now;
				}
			}
		}

		internal static GameObject[] Scene()
		{
			return objects.Where(g => g.inScene && g.activeInHierarchy).ToArray();
		}

		internal static MonoBehaviour[] Behaviours()
		{
			return Scene().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
		}

		// The method of that name, public or not, with the value when it takes one.
		internal static void Call(MonoBehaviour behaviour, string name, object value)
		{
			MethodInfo method;
			if (!methods.TryGetValue((behaviour.GetType(), name), out method)) {
				method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(behaviour.GetType(), name)] = method;
			}
			if (method == null) return;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine { owner = owner, body = body };
			routines.Add(routine);
			Step(routine);
		}

		private static void Step(Routine routine)
		{
			if (!routine.body.MoveNext()) {
				routines.Remove(routine);
				return;
			}
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.frame = frame + 1;
			routine.time = wait == null ? 0 : Time.now + wait.seconds;
		}

		private static bool Live(MonoBehaviour behaviour)
		{
			return behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeInHierarchy;
		}

		private static void Each(string message)
		{
			foreach (var behaviour in Behaviours()) if (Live(behaviour)) Call(behaviour, message, null);
		}
	}
}
