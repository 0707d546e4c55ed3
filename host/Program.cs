// The host: plays Unity's part. It loads scene "logo", then reads one command a line, turns it
// into frames, input, collisions, triggers and UI messages, and prints a status line after each.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// Drives the game from text commands: Execute changes input or objects and usually runs frames,
/// and Status reports the result.
/// </summary>
public static class Program
{
	static readonly CultureInfo Invariant = CultureInfo.InvariantCulture;

	public static void Main(string[] args)
	{
		// Every float parse and print uses the invariant culture, so "0.5" reads the same on any
		// machine.
		CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = Invariant;
		// The --touch argument makes Application.platform report Android; without it the platform
		// is the Windows editor.
		Application.platform = args.Contains("--touch") ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
		Scenes.Register();
		Engine.LoadScene("logo");
		// One frame lets the logo scene's scripts run before the first status line is printed.
		Engine.Frame();
		Console.WriteLine(Status());
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine()) != null)
		{
			// Blank lines and lines starting with # are skipped, and no status line is printed for
			// them.
			if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
			// A failing command prints its exception type and message; the loop goes on and still
			// prints a status line.
			try { Execute(line.Trim()); }
			catch (Exception e) { Console.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
			Console.WriteLine(Status());
		}
	}

	static float F(string s) => float.Parse(s, Invariant);
	/// <summary>
	/// Stops early once the game requests quit.
	/// </summary>
	static void Frames(int n) { for (int i = 0; i < n && !Application.quitRequested; i++) Engine.Frame(); }

	// The fighter the level plays with.
	public static GameObject Fighter() => GameObject.Find("AircraftCarrierLiaoNing")?.GetComponent<CarrierCruise>().fighters[global.Fighter];

	/// <summary>
	/// Throws ArgumentException, which Main prints as an error line.
	/// </summary>
	static GameObject Required(GameObject go, string what) => go ?? throw new ArgumentException("no active object " + what);

	public static void Execute(string line)
	{
		// Words, or "quoted words" for names with spaces.
		var w = Regex.Matches(line, "\"([^\"]*)\"|(\\S+)").Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value).ToArray();
		// Joins the words from index from onward with single spaces; the quotes are already
		// stripped, so a quoted group is not kept apart here.
		string rest(int from) => string.Join(" ", w.Skip(from));
		switch (w[0])
		{
			case "frames": Frames(int.Parse(w[1])); break;
			case "key":
				// Keys are KeyCode names joined by '+', in any case: "key leftshift+w 5" holds
				// both keys for five frames, releases them, then runs one more frame so the
				// release is seen.
				var keys = w[1].Split('+').Select(k => Enum.Parse<KeyCode>(k, true)).ToList();
				keys.ForEach(Input.Press);
				Frames(w.Length > 2 ? int.Parse(w[2]) : 1);
				keys.ForEach(Input.Release);
				Frames(1);
				break;
			case "tilt":
				// No frame runs here; the tilt and its single 0.02 s event stay in place until the
				// next tilt command.
				Input.acceleration = new Vector3(F(w[1]), F(w[2]), F(w[3]));
				Input.accelerationEvents = new[] { new AccelerationEvent { acceleration = Input.acceleration, deltaTime = 0.02f } };
				break;
			case "click": Input.Click(F(w[1]), F(w[2])); Frames(1); break;
			case "type": Input.Type(rest(1)); Frames(1); break;
			case "send":
				// RequireReceiver turns a message that no component handles into an error; the
				// words after the method name become one string argument, or null if there are
				// none.
				Required(GameObject.Find(w[1]), w[1]).SendMessage(w[2], w.Length > 3 ? rest(3) : null, SendMessageOptions.RequireReceiver);
				Frames(1);
				break;
			case "ground":
				// Any word but "on" lifts every wheel.
				foreach (WheelCollider wheel in Required(Fighter(), "fighter").GetComponentsInChildren(typeof(WheelCollider)))
					wheel.isGrounded = w[1] == "on";
				break;
			case "velocity": Required(Fighter(), "fighter").rigidbody.velocity = new Vector3(F(w[1]), F(w[2]), F(w[3])); break;
			case "move":
				var t = Required(Fighter(), "fighter").transform;
				t.position = new Vector3(F(w[1]), F(w[2]), F(w[3]));
				// A fifth word sets the yaw only; pitch and roll become zero.
				if (w.Length > 4) t.rotation = Quaternion.Euler(0, F(w[4]), 0);
				break;
			case "trigger":
				var trigger = Required(GameObject.Find(w[2]), w[2]).GetComponent<Collider>();
				var entered = Required(Fighter(), "fighter");
				// The message name is built from the first word, so "enter" gives OnTriggerEnter
				// with the named object's collider; Engine.physicsEvents is handed the call, one
				// frame runs, and a fighter with no handler ignores it.
				Engine.physicsEvents = () => entered.SendMessage("OnTrigger" + char.ToUpper(w[1][0]) + w[1].Substring(1), trigger, SendMessageOptions.DontRequireReceiver);
				Frames(1);
				break;
			case "contact":
				var fighter = Required(Fighter(), "fighter");
				// The part is a child of the fighter found by its name, such as body or rudder.
				var part = fighter.transform.Find(w[1]).GetComponent<Collider>();
				// An unknown other object is created with a collider, so the contact still has a
				// target; the optional third number is the relative speed along z, 10 by default.
				var otherObject = GameObject.Find(w[2]) ?? new GameObject(w[2]);
				var other = otherObject.GetComponent<Collider>() ?? otherObject.AddComponent<Collider>();
				var collision = new Collision { contacts = new[] { new ContactPoint { thisCollider = part, otherCollider = other } }, relativeVelocity = new Vector3(0, 0, w.Length > 3 ? F(w[3]) : 10) };
				Engine.physicsEvents = () => fighter.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
				Frames(1);
				break;
			case "touch":
				// That many default Touch values are visible for exactly one frame.
				Input.touches = new Touch[int.Parse(w[1])];
				Frames(1);
				Input.touches = new Touch[0];
				break;
			case "show":
				var shown = GameObject.Find(w[1]);
				// With no active object of that name, the word is looked up as a type name in the
				// assemblies holding global and GameObject, and that type's public static members
				// are printed.
				var type = shown == null ? new[] { typeof(global), typeof(GameObject) }.SelectMany(a => a.Assembly.GetTypes()).FirstOrDefault(t => t.Name == w[1]) : null;
				Console.WriteLine(type != null ? type.Name + ":" + Members(null, type, BindingFlags.Static) : Show(Required(shown, w[1])));
				break;
			default: throw new ArgumentException("unknown command " + w[0]);
		}
	}

	/// <summary>
	/// The fighter's fields are added only when the carrier and its chosen fighter exist, as they
	/// do in the levels.
	/// </summary>
	public static string Status()
	{
		string s = $"scene={Application.loadedLevelName} frame={Engine.frameCount} timeScale={Time.timeScale}";
		var f = Fighter();
		if (f == null) return s;
		var jet = f.GetComponent<fighter>();
		return s + $" Mission={global.Mission} cameraState={jet.cameraState} speed={jet.speed} altitude={jet.altitude} fuel={jet.fuel:0.000}"
			+ $" fuelState={jet.fuelState} throttle={f.GetComponent<throttle_control>().ThrottleValue:0.00}"
			+ $" TaskIndex={f.GetComponent<mission_manager>().TaskIndex} MissionCompleted={global.MissionCompleted}";
	}

	/// <summary>
	/// Strings are matched before IEnumerable, since a string is also a sequence of chars; Unity
	/// objects print their name.
	/// </summary>
	static string Text(object v) => v switch
	{
		null => "null",
		string s => s,
		UnityEngine.Object o => o.name,
		IEnumerable e => "[" + string.Join(", ", e.Cast<object>().Select(Text)) + "]",
		_ => Convert.ToString(v, Invariant),
	};

	// Public fields and simple-valued public properties, of an instance or of a type (static).
	static string Members(object target, Type type, BindingFlags scope) =>
		string.Concat(type.GetFields(BindingFlags.Public | scope).Select(fi => " " + fi.Name + "=" + Text(fi.GetValue(target)))
			.Concat(type.GetProperties(BindingFlags.Public | scope)
				.Where(p => p.Name != "name" && p.GetIndexParameters().Length == 0 && (p.PropertyType.IsValueType || p.PropertyType == typeof(string)))
				.Select(p => " " + p.Name + "=" + Text(p.GetValue(target)))));

	// The object's active flag, pose and its components' members; an Animation's playing clips.
	public static string Show(GameObject go)
	{
		// Transform is skipped because the header line already gives the position and rotation.
		var lines = new[] { $"{go.name} active={go.activeInHierarchy} position={go.transform.position} rotation={go.transform.eulerAngles}" }
			.Concat(go.GetComponents(typeof(Component)).Where(c => !(c is Transform)).Select(c => "  " + c.GetType().Name + ":" + Members(c, c.GetType(), BindingFlags.Instance)
				+ (c is Animation a ? " clips=[" + string.Join(", ", a.States.Where(s => s.enabled).Select(s => $"{s.name} time={s.time} speed={s.speed}")) + "]" : "")));
		return string.Join(Environment.NewLine, lines);
	}
}
