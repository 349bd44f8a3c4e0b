// Stand-in for the Unity engine's player loop and its static services (Time, Input, Screen,
// Application, SceneManager, PlayerPrefs, Debug). The host's side (AddScene, Start, Frame, Run,
// Key, Touch, Contact) is for the start in player/ and the tests; Later and After are for the
// other stand-ins.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		public static TextWriter Out = Console.Out;
		public static bool Quit;
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly List<Routine> routines = new List<Routine>();
		static List<Action> later = new List<Action>();
		static bool loading;
		static int pendingScene = -1;
		static double fixedTime;
		internal static int activeScene = -1;

		class Timer { public double due; public Action action; public MonoBehaviour owner; public string name; }
		class Routine { public MonoBehaviour owner; public IEnumerator body; public object wait; public double until; public int frame; }

		public static IEnumerable<GameObject> Objects => objects.Where(g => !g.destroyed).ToList();
		public static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : "";

		internal static void Print(string line) => Out.WriteLine(line);
		internal static void Exception(Exception e) => Print("[Exception] " + e.GetType().Name + ": " + e.Message + " " + e.StackTrace?.Split('\n')[0].Trim());

		internal static void Register(GameObject g) { g.live = !loading; objects.Add(g); }

		internal static void Serialize(Component c)
		{
			if (!(c is MonoBehaviour)) return;
			foreach (var f in c.GetType().GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic))
			{
				if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.GetValue(c) != null) continue;
				if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
				else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(f.FieldType));
			}
		}

		internal static void Activate(GameObject root)
		{
			foreach (var g in root.Tree().ToList())
				foreach (var b in g.Behaviours())
					if (g.activeInHierarchy && !b.destroyed) b.Awaken();
		}

		// --- scenes ---
		public static void AddScene(string name, Action build) => scenes.Add((name, build));
		internal static int SceneIndex(string name)
		{
			int i = scenes.FindIndex(s => s.name == name);
			if (i < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i;
		}
		internal static void RequestLoad(int index) { if (index >= 0) pendingScene = index; }
		internal static AsyncOperation LoadAsync(int index)
		{
			var op = new AsyncOperation { scene = index };
			if (index >= 0) loads.Add(op);
			return op;
		}

		public static void Start() => LoadNow(0, false);
		public static bool LoadNow(string name)
		{
			int i = SceneIndex(name);
			if (i >= 0) LoadNow(i, true);
			return i >= 0;
		}
		static void LoadNow(int index, bool notify)
		{
			foreach (var root in Objects.Where(g => g.transform.parent == null && !g.kept)) root.DestroyNow();
			objects.RemoveAll(g => g.destroyed);
			activeScene = index;
			loading = true;
			try { scenes[index].build(); }
			finally { loading = false; }
			var fresh = objects.Where(g => !g.live).ToList();
			foreach (var g in fresh) g.live = true;
			foreach (var g in fresh.Where(g => g.transform.parent == null)) Activate(g);
			Print("[Scene] " + scenes[index].name + " loaded");
			if (notify) Each("OnLevelWasLoaded", index, false);
		}

		// --- the frame ---
		public static void Run(float seconds)
		{
			for (int n = (int)Math.Round(seconds * 60); n > 0 && !Quit; n--) Frame();
		}

		public static void Frame()
		{
			if (pendingScene >= 0) { int s = pendingScene; pendingScene = -1; LoadNow(s, true); }
			Time.frameCount++;
			// Every frame lasts exactly a sixtieth of a second times timeScale, unlike Unity,
			// whose deltaTime follows the real time a frame took.
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			var now = later; later = new List<Action>();
			foreach (var a in now) Safe(a);
			foreach (var b in Behaviours().Where(b => b.enabled && !b.started)) { b.started = true; b.Call("Start"); }
			float dt = Time.deltaTime;
			for (fixedTime += dt; fixedTime >= Time.fixedDeltaTime; fixedTime -= Time.fixedDeltaTime)
			{
				Time.deltaTime = Time.fixedDeltaTime;
				Each("FixedUpdate");
			}
			Time.deltaTime = dt;
			Each("Update");
			foreach (var t in timers.Where(t => t.due <= Time.time).ToList())
			{
				timers.Remove(t);
				if (t.owner == null || !t.owner.destroyed) Safe(t.action);
			}
			Resume(false);
			Each("LateUpdate");
			Resume(true);
			Input.keys.Clear();
			Input.touchList.Clear();
			foreach (var op in loads.ToList())
			{
				// Progress climbs 0.3 a frame and is capped at 0.9, whatever the scene, unlike
				// Unity, where it follows real loading. An operation asked for in frame N reaches
				// 0.3 at the end of N, 0.6 at N+1 and 0.9 at N+2. It is done at the end of N+3,
				// and its scene loads at the start of N+4.
				if (op.progress < 0.9f) { op.progress = Math.Min(0.9f, op.progress + 0.3f); continue; }
				loads.Remove(op);
				op.progress = 1f;
				op.isDone = true;
				pendingScene = op.scene;
			}
		}

		static IEnumerable<MonoBehaviour> Behaviours() =>
			Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.Behaviours()).ToList();

		static void Each(string message, object arg = null, bool startedOnly = true)
		{
			foreach (var b in Behaviours())
				if (b.enabled && (b.started || !startedOnly) && !b.destroyed && b.gameObject.activeInHierarchy) b.Call(message, arg);
		}

		static void Safe(Action a)
		{
			try { a(); }
			catch (Exception e) { Exception(e); }
		}

		// --- what the other stand-ins use ---
		public static void Later(Action action) => later.Add(action);
		internal static void After(float seconds, Action action, MonoBehaviour owner = null, string name = null) =>
			timers.Add(new Timer { due = Time.time + seconds, action = action, owner = owner, name = name });
		internal static void CancelInvoke(MonoBehaviour owner, string name) =>
			timers.RemoveAll(t => t.owner == owner && t.name != null && (name == null || t.name == name));

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			var r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Step(r);
			return new Coroutine();
		}
		internal static void StopCoroutines(MonoBehaviour owner) => routines.RemoveAll(r => r.owner == owner);

		static void Step(Routine r)
		{
			bool more;
			try { more = r.body.MoveNext(); }
			catch (Exception e) { Exception(e); more = false; }
			if (!more) { routines.Remove(r); return; }
			r.wait = r.body.Current;
			r.frame = Time.frameCount;
			if (r.wait is WaitForSeconds w) r.until = Time.time + w.seconds;
		}

		static void Resume(bool endOfFrame)
		{
			foreach (var r in routines.ToList())
			{
				if (!routines.Contains(r)) continue;
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) { routines.Remove(r); continue; }
				// Only WaitForSeconds, WaitForEndOfFrame and WWW are waited on; any other yielded
				// object resumes on the next frame. A yielded Coroutine or AsyncOperation is among
				// these, unlike Unity, which waits for it to finish.
				bool ready = r.wait is WaitForEndOfFrame ? endOfFrame
					: !endOfFrame && (r.wait is WaitForSeconds ? Time.time >= r.until
					: r.wait is WWW www ? www.isDone
					: r.frame < Time.frameCount);
				if (ready) Step(r);
			}
		}

		// --- the player's actions ---
		public static void Key(KeyCode key) => Input.keys.Add(key);
		public static void Touch(float x, float y, TouchPhase phase)
		{
			Input.touchList.Add(new Touch { position = new Vector2(x, y), phase = phase });
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void Contact(string kind, GameObject a, GameObject b)
		{
			foreach (var (self, other) in new[] { (a, b), (b, a) })
			{
				if (!self.activeInHierarchy) continue;
				object arg = kind == "hit" ? new Collision(other) : (object)(other.GetComponent<Collider>() ?? other.AddComponent<BoxCollider>());
				string message = kind == "hit" ? "OnCollisionEnter" : kind == "enter" ? "OnTriggerEnter" : "OnTriggerExit";
				foreach (var mb in self.Behaviours()) mb.Call(message, arg);
			}
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get; internal set; }
	}

	public class Coroutine { }
	public class YieldInstruction { }
	public class WaitForEndOfFrame : YieldInstruction { }
	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		internal int scene;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	/// <summary>
	/// Only these three keys exist, unlike Unity's full KeyCode set.
	/// </summary>
	public enum KeyCode { None, Escape, P }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static readonly List<Touch> touchList = new List<Touch>();
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static int touchCount => touchList.Count;
		public static Touch[] touches => touchList.ToArray();
		public static Touch GetTouch(int index) => touchList[index];
		public static Vector3 mousePosition { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 1280 by 720, unlike Unity, which reports the real screen or window
		/// size.
		/// </summary>
		public static int width => 1280;
		public static int height => 720;
	}

	public static class Application
	{
		public static string loadedLevelName => Engine.SceneName(Engine.activeScene);
		public static void LoadLevel(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		public static AsyncOperation LoadLevelAsync(string name) => Engine.LoadAsync(Engine.SceneIndex(name));
		public static void OpenURL(string url) => Engine.Print("[OpenURL] " + url);
		public static void Quit() { Engine.Print("[Quit]"); Engine.Quit = true; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory for the life of the process, unlike Unity, which keeps
		/// PlayerPrefs on disk between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void SetString(string key, string value) => values[key] = value;
		public static bool HasKey(string key) => values.ContainsKey(key);
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("[Log] " + message);
		public static void LogWarning(object message) => Engine.Print("[Warning] " + message);
		public static void LogError(object message) => Engine.Print("[Error] " + message);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex { get; internal set; }
		public string name => Engine.SceneName(buildIndex);
	}

	public static class SceneManager
	{
		public static void LoadScene(string name) => Engine.RequestLoad(Engine.SceneIndex(name));
		public static Scene GetActiveScene() => new Scene { buildIndex = Engine.activeScene };
	}
}
