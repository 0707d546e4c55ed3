// Starts the host's scenes as a user would, from the logo with the given saved settings, and
// types the host's commands. The scripts share static state, so tests run one at a time.
using System.IO;
using System.Reflection;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Play
{
	static readonly (FieldInfo field, object value)[] initialState = typeof(global)
		.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Select(f => (f, f.GetValue(null))).ToArray();

	static Play() => Scenes.Register();

	public static void Start(params (string key, object value)[] saved) => Start(NewPrefs(saved));

	public static string NewPrefs(params (string key, object value)[] saved)
	{
		PlayerPrefs.path = Path.GetTempFileName();
		foreach (var (key, value) in saved)
			if (value is int i) PlayerPrefs.SetInt(key, i);
			else if (value is float f) PlayerPrefs.SetFloat(key, f);
			else PlayerPrefs.SetString(key, (string)value);
		return PlayerPrefs.path;
	}

	// A new run of the host on the given PlayerPrefs file.
	public static void Start(string prefs)
	{
		PlayerPrefs.path = prefs;
		Engine.Reset();
		foreach (var (field, value) in initialState) field.SetValue(null, value);
		global.Pilots = new System.Collections.Generic.List<Pilot>();
		UICamera.selectedObject = null;
		AudioListener.pause = false;
		Application.platform = RuntimePlatform.WindowsEditor;
		UnityEngine.Random.seed = 7;
		Engine.LoadScene("logo");
		Engine.Frame();
	}

	public static void Do(params string[] commands)
	{
		foreach (var command in commands) Program.Execute(command);
	}

	public static void ToMenu() => Do("send logo loadMainMenu", "frames 1");

	// From the logo through the menu to the mission's level, as far as the given camera state.
	public static void Level(int mission, int cameraState = 1, params (string key, object value)[] saved) => Level(mission, cameraState, false, saved);

	public static void Level(int mission, int cameraState, bool touch, params (string key, object value)[] saved)
	{
		Start(saved.Append(("Mission", mission)).ToArray());
		if (touch) Application.platform = RuntimePlatform.Android;
		ToMenu();
		Do("send ButtonStart StartGame", "frames 2");
		for (int i = 0; i < 600 && Jet.cameraState != cameraState; i++) Engine.Frame();
		Assert.Equal(cameraState, Jet.cameraState);
	}

	public static GameObject Fighter => Program.Fighter();
	public static fighter Jet => Fighter.GetComponent<fighter>();
	public static T Get<T>(string path) where T : class => GameObject.Find(path).GetComponent<T>();
	public static GameObject Object(string name) => Engine.Objects.First(o => o.name == name);
	public static ui_receiver Hud => Get<ui_receiver>("HUD_NGUI");
	public static GameObject HudObject => GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud");
	public static mission_manager Manager => Fighter.GetComponent<mission_manager>();
	public static T Field<T>(object target, string name) => (T)Private(target, name).GetValue(target);
	public static void SetField(object target, string name, object value) => Private(target, name).SetValue(target, value);
	static FieldInfo Private(object target, string name) => target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
}
