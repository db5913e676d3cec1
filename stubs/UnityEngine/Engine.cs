// Stand-in for the Unity engine: the frame loop, scenes, time, input, preferences and the log.
// EngineLoop is the host's handle on it (reset, prefabs, frames); the rest is the engine's API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		// One frame is this much real time.
		public const float frameTime = 0.02f;
		public static bool quit;
		// Where each frame ends up after the OnRenderImage effects.
		public static RenderTexture screen = new RenderTexture();

		internal class Timer { public Component owner; public string method; public Action action; public double at; public float repeat; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator steps; public double at; }

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Timer> timers = new List<Timer>();
		internal static List<Routine> routines = new List<Routine>();
		internal static bool building;
		internal static int loaded = -1, pending = -1;
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) o.Kill();
			objects.Clear();
			timers.Clear();
			routines.Clear();
			SceneManager.build.Clear();
			loaded = pending = -1;
			quit = false;
			Time.timeScale = 1;
			Time.deltaTime = Time.realtimeSinceStartup = 0;
			Time.now = 0;
			Time.frameCount = 0;
			Input.Clear();
			AudioListener.pause = false;
			AudioListener.volume = 1;
		}

		// Takes the object out of the scene: it is then only a template for Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			foreach (Transform t in go.transform) Prefab(t.gameObject);
			objects.Remove(go);
			return go;
		}

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / frameTime); i > 0 && !quit; i--) Step();
		}

		public static void Step()
		{
			// Each frame advances by a fixed 0.02 s times timeScale, so deltaTime in this stub
			// never follows real time as it does in Unity; a timeScale of 0.5 gives 0.01 per
			// frame.
			Time.deltaTime = frameTime * Time.timeScale;
			Time.now += Time.deltaTime;
			Time.realtimeSinceStartup += frameTime;
			Time.frameCount++;

			List<Component> live = Live();
			Begin(live);
			foreach (Component c in live)
			{
				if (!Alive(c) || c is Behaviour b && (!b.enabled || !c.started)) continue;
				c.Tick();
				Call(c, "Update", out _);
			}

			foreach (Timer t in timers.ToArray())
			{
				if (!timers.Contains(t) || Time.now < t.at) continue;
				if (t.repeat > 0) t.at += t.repeat;
				else timers.Remove(t);
				if (t.action != null) t.action();
				else if (t.owner) Call(t.owner, t.method, out _);
				else timers.Remove(t);
			}
			foreach (Routine r in routines.ToArray())
				if (Time.now >= r.at) Resume(r);

			var source = new RenderTexture { frame = Time.frameCount };
			screen.frame = source.frame;
			screen.material = null;
			foreach (Component c in Live())
				if (Alive(c) && c is Behaviour b && b.enabled) Call(c, "OnRenderImage", out _, source, screen);

			Input.EndFrame();
			if (pending >= 0) Load(pending);
		}

		// Awake, then Start, for what has not had them.
		static void Begin(List<Component> live)
		{
			foreach (Component c in live)
			{
				if (!Alive(c)) continue;
				if (!c.awoken) Awake(c);
				if (c is Behaviour b && b.enabled && !c.started && Alive(c))
				{
					c.started = true;
					Call(c, "Start", out object result);
					if (result is IEnumerator steps) StartCoroutine((MonoBehaviour)c, steps);
				}
			}
		}

		static List<Component> Live()
		{
			var live = new List<Component>();
			foreach (GameObject o in objects.ToArray())
				if (o.activeInHierarchy) live.AddRange(o.components);
			return live;
		}

		static bool Alive(Component c) { return !c.destroyed && c.gameObject.activeInHierarchy; }

		static void Load(int index)
		{
			pending = -1;
			foreach (GameObject o in objects.ToArray())
				if (!o.destroyed && !o.transform.root.gameObject.persistent) o.Kill();
			building = true;
			try { SceneManager.build[index].Value(); }
			finally { building = false; }
			loaded = index;
			foreach (GameObject o in objects.ToArray())
				foreach (Component c in o.components.ToArray())
					if (!c.awoken && Alive(c)) Awake(c);
			// As in the engine, a new scene's Starts run before anything of the next frame reaches it.
			Begin(Live());
		}

		internal static void Awake(Component c)
		{
			c.awoken = true;
			Call(c, "Awake", out _);
		}

		internal static void Later(float seconds, Action action)
		{
			timers.Add(new Timer { action = action, at = Time.now + seconds });
		}

		internal static void Schedule(Component owner, string method, float seconds, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, at = Time.now + seconds, repeat = repeat });
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			var r = new Routine { owner = owner, steps = steps };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			bool more = false;
			if (r.owner)
			{
				try { more = r.steps.MoveNext(); }
				catch (Exception e) { Report(r.owner, "coroutine", e); }
			}
			if (!more) routines.Remove(r);
			else r.at = Time.now + (r.steps.Current is WaitForSeconds w ? w.seconds : 0);
		}

		// Calls a message method by name, private ones included; false when the component has none.
		internal static bool Call(Component c, string name, out object result, params object[] args)
		{
			result = null;
			var key = (c.GetType(), name);
			if (!methods.TryGetValue(key, out MethodInfo m))
			{
				for (Type t = c.GetType(); m == null && t != typeof(Component); t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= args.Length);
				methods[key] = m;
			}
			if (m == null) return false;
			try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : args); }
			catch (TargetInvocationException e) { Report(c, name, e.InnerException); }
			return true;
		}

		static void Report(Component c, string name, Exception e)
		{
			Console.WriteLine("error in " + c.GetType().Name + "." + name + ": " + e.GetType().Name + ": " + e.Message);
		}
	}

	public static class Time
	{
		internal static double now;
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float time { get { return (float)now; } }
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	/// <summary>
	/// Only LeftShift is defined here, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { LeftShift }

	// Set by the host: keys held, axes, and buttons pressed for one frame.
	public static class Input
	{
		static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> pressed = new HashSet<string>();

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		/// <summary>
		/// An axis that was never set reads 0 here and a set value comes back unsmoothed, whereas
		/// Unity throws for an axis missing from its input settings and smooths keyboard axes.
		/// </summary>
		public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0; }
		/// <summary>
		/// An unknown button reads false here; Unity throws for a button name missing from its
		/// input settings.
		/// </summary>
		public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }

		public static void SetKey(KeyCode key, bool down) { if (down) keys.Add(key); else keys.Remove(key); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static void PressButton(string buttonName) { pressed.Add(buttonName); }

		internal static void EndFrame() { pressed.Clear(); }
		internal static void Clear() { keys.Clear(); axes.Clear(); pressed.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get { return EngineLoop.loaded; } }
		public static bool isLoadingLevel { get { return EngineLoop.pending >= 0; } }

		// The scene changes at the end of the frame.
		public static void LoadLevel(int index) { EngineLoop.pending = index; }

		public static void LoadLevel(string name)
		{
			int index = SceneManager.build.FindIndex(s => s.Key == name);
			if (index < 0) Debug.Log("Scene '" + name + "' is not in the build");
			else LoadLevel(index);
		}

		// Opens nothing here: the address is printed.
		public static void OpenURL(string url) { Console.WriteLine("open: " + url); }

		/// <summary>
		/// Unlike Unity, which ends the player, this stub only prints and sets a flag that stops
		/// Run and the host's read loop.
		/// </summary>
		public static void Quit()
		{
			Console.WriteLine("quit");
			EngineLoop.quit = true;
		}
	}

	// Kept as KEY=VALUE lines in the file named by PLAYERPREFS, else playerprefs.txt in the working directory.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, int> values;
		static string loadedPath;

		static Dictionary<string, int> Values()
		{
			if (loadedPath == path) return values;
			values = new Dictionary<string, int>();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path))
				{
					int i = line.IndexOf('=');
					if (i > 0 && int.TryParse(line.Substring(i + 1), out int v)) values[line.Substring(0, i)] = v;
				}
			loadedPath = path;
			return values;
		}

		public static int GetInt(string key) { return Values().TryGetValue(key, out int v) ? v : 0; }

		/// <summary>
		/// Each set rewrites the whole file at once, whereas Unity keeps changes in memory until
		/// PlayerPrefs.Save or a normal quit.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values()[key] = value;
			File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		// The build list, in build order: each scene's name and the code that builds it.
		internal static List<KeyValuePair<string, Action>> build = new List<KeyValuePair<string, Action>>();

		public static void AddToBuild(string name, Action buildScene) { build.Add(new KeyValuePair<string, Action>(name, buildScene)); }

		public static Scene GetActiveScene() { return new Scene { name = EngineLoop.loaded < 0 ? "" : build[EngineLoop.loaded].Key }; }
	}
}
