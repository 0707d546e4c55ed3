// Stand-in for the Unity engine's runtime services: the player loop (Engine), Time, Input, GUI,
// Application with scene loading, Resources, Random, Debug and PlayerPrefs (kept in a text file).
// The host registers the scenes and prefabs and feeds the input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		internal static string pendingLevel;
		public static int frameCount;
		// What the physics step of the next frame delivers (collisions, triggers), after FixedUpdate.
		public static Action physicsEvents;

		public static IReadOnlyList<GameObject> Objects => objects;
		public static void RegisterScene(string name, Action build) => scenes[name] = build;

		// Builds the scene with nothing running, then wakes every active component.
		public static void LoadScene(string name)
		{
			if (!scenes.ContainsKey(name)) throw new ArgumentException("no scene " + name);
			pendingLevel = null;
			objects.Clear();
			Application.loadedLevelName = scenes.Keys.First(k => string.Equals(k, name, StringComparison.OrdinalIgnoreCase));
			building = true;
			try { scenes[name](); }
			finally { building = false; }
			foreach (var go in objects.ToList().Where(go => go.activeInHierarchy))
				foreach (var c in go.components.ToList().Where(c => !c.awoken)) c.Wake();
		}

		// Clears the state the engine keeps between runs: scene, time, input and pending load.
		public static void Reset()
		{
			objects.Clear();
			pendingLevel = null;
			physicsEvents = null;
			frameCount = 0;
			Time.time = 0;
			Time.timeScale = 1;
			Input.Clear();
			Application.quitRequested = false;
		}

		static IEnumerable<Behaviour> Running() =>
			objects.ToList().SelectMany(go => go.components.ToList()).OfType<Behaviour>().Where(IsRunning);

		static bool IsRunning(Behaviour b) =>
			b.enabled && b.awoken && b.gameObject.components.Contains(b) && objects.Contains(b.gameObject) && b.gameObject.activeInHierarchy;

		static void Run(IEnumerable<Behaviour> behaviours, string method)
		{
			foreach (var b in behaviours.ToList())
			{
				if (!IsRunning(b)) continue;
				if (!b.started) { b.started = true; Call(b, "Start"); }
				if (method != null && IsRunning(b)) Call(b, method);
			}
		}

		// One frame is one fixed step of 0.02 s scaled by Time.timeScale.
		public static void Frame()
		{
			frameCount++;
			// In Unity, deltaTime is measured from real frame time and FixedUpdate runs zero or
			// more times per frame. Here every frame is exactly one 0.02 s step with at most one
			// FixedUpdate round.
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			Run(Running(), null);
			if (Time.timeScale > 0) Run(Running(), "FixedUpdate");
			var events = physicsEvents;
			physicsEvents = null;
			events?.Invoke();
			Run(Running(), "Update");
			foreach (var b in Running().ToList())
				if (b is Animation a) a.Advance(Time.deltaTime);
				else if (b is AudioSource s) s.Advance(0.02f); // sound runs in real time
			Run(Running(), "OnGUI");
			Input.EndFrame();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return methods[(type, name)] = m;
		}

		internal static void Call(Component c, string name)
		{
			var m = FindMethod(c.GetType(), name);
			if (m != null && m.GetParameters().Length == 0) Invoke(c, m, null);
		}

		internal static void Invoke(Component c, MethodInfo m, object[] args)
		{
			try { m.Invoke(c, args); }
			catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
		}

		internal static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			if (type.IsEnum) return Enum.Parse(type, value.ToString());
			return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
		}
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	public enum KeyCode
	{
		Return, Escape, Space, A, B, D, G, H, S, W, UpArrow, DownArrow, RightArrow, LeftArrow, F12, LeftShift
	}

	public enum TouchPhase { Ended = 3, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	public struct AccelerationEvent
	{
		public Vector3 acceleration;
		public float deltaTime;
	}

	// Keys held, pressed this frame and released this frame; tilt and touches as the host sets them.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 acceleration;
		public static AccelerationEvent[] accelerationEvents = new AccelerationEvent[0];
		public static Touch[] touches = new Touch[0];
		internal static Vector2? click;
		internal static string typed;

		public static bool GetKey(KeyCode key) => held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static bool GetKeyUp(KeyCode key) => up.Contains(key);

		public static void Press(KeyCode key) { if (held.Add(key)) down.Add(key); }
		public static void Release(KeyCode key) { if (held.Remove(key)) up.Add(key); }
		// A mouse click at GUI coordinates (y from the top) and typed text, for the next frame.
		public static void Click(float x, float y) => click = new Vector2(x, y);
		public static void Type(string text) => typed = text;

		internal static void EndFrame()
		{
			down.Clear();
			up.Clear();
			click = null;
			typed = null;
		}

		internal static void Clear()
		{
			held.Clear();
			EndFrame();
			acceleration = Vector3.zero;
			accelerationEvents = new AccelerationEvent[0];
			touches = new Touch[0];
		}
	}

	public static class GUI
	{
		static bool Clicked(Rect r) => Input.click.HasValue && r.Contains(Input.click.Value);
		/// <summary>
		/// No button is drawn. Unity's GUI.Button both draws the button and reports a click, while
		/// this stub only tests the click the host queued with Input.Click.
		/// </summary>
		public static bool Button(Rect position, Texture image) => Clicked(position);
		public static bool Button(Rect position, string text) => Clicked(position);

		public static string TextField(Rect position, string text, int maxLength) =>
			Input.typed == null ? text : Input.typed.Substring(0, Math.Min(maxLength, Input.typed.Length));

		// A click inside the slider sets the value its x stands for.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) =>
			Clicked(position) ? leftValue + (Input.click.Value.x - position.x) / position.width * (rightValue - leftValue) : value;
	}

	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor, WindowsPlayer, IPhonePlayer, Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
		public static string loadedLevelName;
		public static bool quitRequested;
		// Takes effect at the end of the frame.
		public static void LoadLevel(string name) => Engine.pendingLevel = name;
		/// <summary>
		/// Only a flag is set, for the host to read, whereas Unity's Quit closes the running
		/// player.
		/// </summary>
		public static void Quit() => quitRequested = true;
	}

	public static class Resources
	{
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		public static void Register(string name, Func<GameObject> build) => prefabs[name] = build;

		// A fresh template outside the scene, for Instantiate to clone.
		public static Object Load(string name)
		{
			Engine.building = true;
			try
			{
				// An unregistered name throws KeyNotFoundException here, while Unity's
				// Resources.Load returns null for a path it does not find.
				var template = prefabs[name]();
				template.Destroy();
				return template;
			}
			finally { Engine.building = false; }
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int seed { set => generator = new System.Random(value); }
		public static int Range(int min, int max) => max <= min ? min : generator.Next(min, max);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// Kept as "key<TAB>value" lines in a plain text file, written on each change.
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, string> Read() => File.Exists(path)
			? File.ReadAllLines(path).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
			: new Dictionary<string, string>();

		static string Get(string key) => Read().TryGetValue(key, out var v) ? v : null;

		static void Set(string key, string value)
		{
			var all = Read();
			all[key] = value;
			File.WriteAllLines(path, all.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key, int defaultValue = 0) => int.TryParse(Get(key), out var v) ? v : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0) =>
			float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Get(key) ?? defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetFloat(string key, float value) => Set(key, value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, value);
	}
}
