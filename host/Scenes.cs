// The host's scenes: in code, the objects each scene of the game holds, blank, with the scripts
// attached where their callers look for them, and the prefabs Resources.Load hands out.
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds each scene's objects in code and registers them with Engine and Resources by name;
/// Program loads the "logo" scene first.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("logo", () => Add<logoScreen>(Make("logo")));
		Engine.RegisterScene("Loading", () =>
		{
			var loading = Add<loadingscreen>(Make("loading"));
			loading.barfg = Make("bar_fg", loading.gameObject).transform;
		});
		Engine.RegisterScene("MainMenu", MainMenu);
		for (int level = 1; level <= 3; level++)
		{
			// A fresh copy for each pass: the lambdas run later, and capturing level itself would
			// give every one of them the loop's final value, 4.
			int n = level;
			Engine.RegisterScene("Level" + n, () => Level(n));
		}
		// The explosion carries FracturedObject and four child pieces with Rigidbodies, so Explode
		// has pieces to detach and push.
		Resources.Register("CrashExplosion", () =>
		{
			var explosion = Make("CrashExplosion");
			Add<FracturedObject>(explosion);
			Add<CollisionExplosion>(explosion);
			// The pieces sit at x -1.5, -0.5, 0.5 and 1.5 with y 0, 1, 0 and 1, so each one is
			// pushed in its own direction from a central position.
			for (int i = 0; i < 4; i++) Add<Rigidbody>(Make("piece" + i, explosion, new Vector3(i - 1.5f, i % 2, 0)));
			return explosion;
		});
		Resources.Register("CrashSplash", () => Make("CrashSplash"));
		Resources.Register("clouds_grey", () => Add<Renderer>(Make("clouds_grey")).gameObject);
	}

	/// <summary>
	/// The position is local to the parent, or in world space when the parent is null; an object
	/// made inactive stays that way until a script activates it.
	/// </summary>
	public static GameObject Make(string name, GameObject parent = null, Vector3 position = default, bool active = true)
	{
		var go = new GameObject(name);
		go.transform.parent = parent?.transform;
		go.transform.localPosition = position;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns the objects in the order of names, which callers rely on when they index the result,
	/// as with pedals[0] for LPanelUp.
	/// </summary>
	static GameObject[] MakeAll(GameObject parent, bool active, params string[] names) =>
		names.Select(n => Make(n, parent, default, active)).ToArray();

	public static T Add<T>(GameObject go) where T : Component, new() => go.AddComponent<T>();
	/// <summary>
	/// Throws if no object has that name yet, so it can only be called after the object is made.
	/// </summary>
	static GameObject Find(string name) => Engine.Objects.First(o => o.name == name);

	static void MainMenu()
	{
		// UI Root, Camera and Anchor nest in that order; the UICamera on Camera forwards key
		// presses to UICamera.selectedObject.
		var anchor = Make("Anchor", Add<UICamera>(Make("Camera", Make("UI Root"))).gameObject);
		var main = Add<Window>(Make("MainWindow", anchor)).gameObject;
		var pilotSelect = Add<Window>(Make("PilotSelectWindow", anchor, default, false)).gameObject;
		var start = Make("ButtonStart", main);
		foreach (var t in new[] { typeof(Collider), typeof(UIButton), typeof(UIButtonScale), typeof(UISprite), typeof(ButtonKeyStartHover), typeof(ButtonStartGame) })
			start.AddComponent(t);
		var pilots = Add<ButtonGoto>(Make("ButtonPilots", main));
		Add<PilotList>(pilotSelect);
		Add<UIScrollBar>(Make("ScrollBar", pilotSelect));
		var back = Add<ButtonGotoEx>(Make("ButtonBack", pilotSelect));
		back.btnBackground = Make("Background", back.gameObject);
		back.btnPressed = Add<UISprite>(Make("Pressed", back.gameObject)).gameObject;
		// Start's collider is the one added in the loop above; the other two buttons get theirs
		// here.
		Collider startCollider = start.GetComponent<Collider>(), pilotsCollider = Add<Collider>(pilots.gameObject), backCollider = Add<Collider>(back.gameObject);
		// The two buttons are wired as mirrors: Pilots opens the list, closes the main window,
		// disables Start and Pilots and enables Back, and Back's settings reverse each of these.
		pilots.open = pilotSelect.GetComponent<Window>();
		pilots.close = main.GetComponent<Window>();
		pilots.DisableButtons.AddRange(new[] { startCollider, pilotsCollider });
		pilots.EnableButtons.Add(backCollider);
		back.open = pilots.close;
		back.close = pilots.open;
		back.DisableButtons.Add(backCollider);
		back.EnableButtons.AddRange(new[] { startCollider, pilotsCollider });
		// Start is selected, so the first key presses reach it as OnKey.
		UICamera.selectedObject = start;
	}

	// Level1 is the deck take-off, Level2 the landing, Level3 the refuelling and landing.
	static void Level(int level)
	{
		// HUD first, so that the camera's Start hides the hud after the pause menu's Start shows it.
		var hudNgui = Make("HUD_NGUI");
		var receiver = Add<ui_receiver>(hudNgui);
		var panel = Make("Panel", Make("Anchor", Make("Camera", Make("UI Root (2D)", hudNgui))));
		var ui = Add<InGameUI>(panel);
		var hud = Make("hud", panel);
		Make("Timer", Make("InfoPanel", hud));
		MakeAll(hud, true, "Throttle", "gear_up", "gear_down", "brake_on", "brake_off", "hook_up", "hook_down");
		// The tuple below takes these by index, so the order of names here must match it.
		var pedals = MakeAll(hud, true, "LPanelUp", "LPanelDown", "RPanelUp", "RPanelDown", "FeulBar");
		(receiver.LPanelUp, receiver.LPanelDown, receiver.RPanelUp, receiver.RPanelDown, receiver.FeulBar) = (pedals[0], pedals[1], pedals[2], pedals[3], pedals[4]);
		var radarObject = Make("radar", hud);
		var radar = Add<radar>(Make("sweep", radarObject));
		radar.carrierSymbol = Make("carrierSymbol", radarObject);
		radar.refuelerSymbol = Make("refuelerSymbol", radarObject);
		// The dialogs start inactive, like the three result panels below.
		var dialogs = MakeAll(panel, false, "PausePanel", "HowToPlayWindow", "ConfirmExitDlg", "ConfirmRestartDlg");
		(ui.GameHudPanel, ui.PausePanel, ui.HowToPlayWindow, ui.ConfirmExitDlg, ui.ConfirmRestartDlg) = (hud, dialogs[0], dialogs[1], dialogs[2], dialogs[3]);
		var results = MakeAll(panel, false, "WinResult", "CrashResult", "TimeOutResult");
		foreach (var result in results) Add<AudioSource>(Make("UIPanel (Window)", result)).loop = true; // the results' music
		// The pause menu gets the same hud and pause panel objects as InGameUI.
		var legacyPause = Add<pauseMenu>(Make("PauseMenu"));
		(legacyPause.GameHudPanel, legacyPause.PausePanel) = (hud, dialogs[0]);

		// The carrier: deck parts, catapult zones, hook area and cable, start points and waypoints.
		var carrierObject = Make("AircraftCarrierLiaoNing");
		// Program.Fighter finds this object by name and takes cruise.fighters[global.Fighter], so
		// both the name and that field must stay as they are.
		var cruise = Add<CarrierCruise>(carrierObject);
		cruise.CruiseSpeed = 0.2f;
		var liaoNing = Make("LiaoNing", carrierObject);
		var clips = Add<Animation>(liaoNing);
		// The indexer creates each state on its first use; a length of 2 makes these clips stop
		// and rewind after two seconds at speed 1.
		foreach (var clip in new[] { "takeoff_l_up2down", "takeoff_r_up2down", "elevetor_1_up2down", "elevetor_2_up2down" })
			clips[clip].length = 2;
		var carrier = Add<Carrier>(liaoNing);
		carrier.Lights = Make("DeckLights", liaoNing);
		// Each part gets a collider, so the trigger command can pass it by name.
		foreach (var part in MakeAll(liaoNing, true, "roof", "elevetor1", "elevetor2", "takeoff_l", "takeoff_r", "takeoff_zone_l", "takeoff_zone_r", "landing_hookup_area"))
			Add<Collider>(part);
		Make("TakeoffHints", liaoNing);
		// Only levels 2 and 3 get the cable, under a cables object at local (0, 20, 60).
		if (level > 1) Add<LineRenderer>(Make("cable1", Make("cables", liaoNing, new Vector3(0, 20, 60))));
		for (int i = 0; i < 4; i++)
		{
			// Deck spots for the take-off; for the others, points behind the carrier in the air.
			var spot = level == 1 ? new Vector3(i * 10 - 15, 20, -40) : new Vector3(i * 100 - 150, 300, 3000);
			// Level 1 puts the four spots at x -15, -5, 5 and 15 on the deck; the other levels put
			// them at x -150 to 150, 300 up and 3000 along z.
			cruise.start_points[i] = Make("start_point" + i, carrierObject, spot);
			cruise.start_rots[i] = Make("start_rot" + i, carrierObject, spot);
			// Behind the jet on the deck; ahead of it and aside in the air, to watch it fly by.
			cruise.start_cameras[i] = Make("start_camera" + i, carrierObject, spot + (level == 1 ? new Vector3(0, 8, 33) : new Vector3(30, 0, -300)));
		}
		// Five waypoints lie on a circle of radius 5000 about the origin, 1.2566 radians (about 72
		// degrees) apart; i = 1 gives about (1545, 0, 4755).
		for (int i = 0; i < 5; i++)
			cruise.ACStartPoints[i] = Make("waypoint" + i, null, new Vector3(5000 * (float)Math.Cos(i * 1.2566), 0, 5000 * (float)Math.Sin(i * 1.2566)));

		// Stays null outside level 3; that null then reaches fighter.il78, CameraControl.il78,
		// cruise.il78 and radar.refueler.
		GameObject tanker = null;
		if (level == 3)
		{
			tanker = Make("il78", null, new Vector3(0, 500, -4000));
			Add<il78patro>(tanker);
			// The tanker's fuel parts get colliders, so trigger commands can name them.
			foreach (var part in MakeAll(tanker, true, "fuelArea", "connector", "fuelConnector"))
				Add<Collider>(part);
			MakeAll(tanker, true, "fuelAreaIndicator", "indicator");
		}

		// Four fighters, asleep until CarrierCruise wakes the chosen one.
		var fighters = new GameObject[4];
		for (int i = 0; i < 4; i++) fighters[i] = Fighter(i, tanker, level == 1);
		// Each holder's public field named fighters receives the same array by reflection; the ?.
		// skips the tanker when it is null.
		foreach (var holder in new Component[] { cruise, carrier, receiver, radar, tanker?.GetComponent<il78patro>() })
			holder?.GetType().GetField("fighters").SetValue(holder, fighters);
		foreach (var fighter in fighters)
			fighter.GetComponent<fuelConnectionDetector>().fighters = fighters;
		cruise.il78 = tanker;
		radar.carrier = carrierObject.transform;
		radar.refueler = tanker?.transform;

		// Tutorial of the level, its steps and buttons hidden until it shows them.
		var tutorialObject = Make("tutorial" + level, panel);
		var tutorialParts = MakeAll(tutorialObject, false, "bg", "btnStop", "btnContinue", "btnEnd");
		// Level 1's tutorial has seven steps and the others have five, named from step0 upward.
		var steps = MakeAll(tutorialObject, false, Enumerable.Range(0, level == 1 ? 7 : 5).Select(i => "step" + i).ToArray());
		// The tutorial class is looked up by name, tutorial1 to tutorial3, in the assembly named
		// Game.
		var tutorial = (MonoBehaviour)tutorialObject.AddComponent(Type.GetType("tutorial" + level + ", Game"));
		// GetField returns null for a field the class lacks, and the ?. then skips it, so each
		// tutorial class gets only the fields it declares.
		foreach (var (field, value) in new (string, object)[] { ("steps", steps), ("bg", tutorialParts[0]), ("btnStop", tutorialParts[1]), ("btnContinue", tutorialParts[2]), ("btnEnd", tutorialParts[3]), ("fighters", fighters), ("ac", carrierObject) })
			tutorial.GetType().GetField(field)?.SetValue(tutorial, value);

		(cruise.gameHUD, cruise.gameWinResult, cruise.gameCrashResult, cruise.gameTimeOutResult) = (hud, results[0], results[1], results[2]);

		// The chase camera, with the ocean sound and, where the missions fly by, a second sound.
		var player = Make("Player");
		// Player is made before UniStorm, which stores it as the weather's camera object.
		var camera = Add<CameraControl>(player);
		camera.il78 = tanker;
		for (int i = 0; i < (level == 1 ? 1 : 2); i++) Add<AudioSource>(player);
		Add<Camera>(player);
		cruise.player_group = player;

		// This must run before the Find below, which needs UniStormSystem to exist.
		UniStorm(player);
		Add<Collider>(Make("WaterPlane"));
		Add<logoScreen>(Make("LevelEventReceiver"));
		var uniStorm = Find("UniStormSystem").GetComponent<UniStormWeatherSystem_JS>();
		var flare = Add<SunFalreControl>(Make("SunFlare"));
		(flare.unistorm, flare.sunFlare) = (uniStorm, Add<LensFlare>(flare.gameObject));
		// The Island object is made when the left side is evaluated, before Find on the right
		// looks it up.
		Add<islandLightsManager>(Make("Island")).Lights = Make("IslandLights", Find("Island"));
		var sky = Add<skybox_manager>(Make("SkyboxManager"));
		(sky.PlayerCamera, sky.UniStorm) = (player.GetComponent<Camera>(), uniStorm);
		Add<targetArrow>(Make("arrow", null, new Vector3(0, 3, 0)));
		var sound = Add<soundOnOff>(Make("SoundButton"));
		(sound.SoundOn, sound.SoundOff) = (new Texture2D { name = "SoundOn" }, new Texture2D { name = "SoundOff" });
	}

	// On the deck in Level1, its wheels touching; in the air elsewhere.
	static GameObject Fighter(int index, GameObject tanker, bool onDeck)
	{
		var f = Make("Fighter" + index, null, new Vector3(0, 20, 0), false);
		Add<Rigidbody>(f).mass = 100;
		var script = Add<fighter>(f);
		var manager = Add<mission_manager>(f);
		foreach (var t in new[] { typeof(collision_detection), typeof(keyboard_control), typeof(touch_control), typeof(accelerometer), typeof(throttle_control), typeof(fuelConnectionDetector) })
			f.AddComponent(t);
		// Each of the five fighter sounds has a two-second clip; only the one that GetComponent
		// returns is set to loop.
		for (int i = 0; i < 5; i++) Add<AudioSource>(f).clip.length = 2;
		f.GetComponent<AudioSource>().loop = true;
		var model = Make("fighter_model", f);
		Add<Animation>(model);
		// Six units behind the fighter's origin.
		Make("stall_pullup_point", f, new Vector3(0, 0, -6));
		foreach (var wheel in MakeAll(f, true, "f_wheel", "rl_wheel", "rr_wheel")) Add<WheelCollider>(wheel).isGrounded = onDeck;
		// The contact command can name these parts, since it finds them under the fighter.
		foreach (var part in MakeAll(f, true, "body", "f_wing", "rudder")) Add<Collider>(part);
		// The engine sits seven units ahead of the origin and carries three sounds, one of them
		// looping.
		var engine = Make("jet_engine", f, new Vector3(0, 0, 7));
		Add<jet_engine>(engine).AirPlane = f;
		for (int i = 0; i < 3; i++) Add<AudioSource>(engine);
		engine.GetComponent<AudioSource>().loop = true;
		foreach (var flame in MakeAll(engine, true, "Core Flame", "Flickering Flare", "Outer Glow", "Smoke")) Add<ParticleEmitter>(flame);
		// The hook hangs one unit below the origin and six ahead of it.
		script.hook = Make("hook", f, new Vector3(0, -1, 6));
		script.il78 = tanker;
		// The wreck is a separate, inactive root object with three rigid pieces, handed to
		// mission_manager as brokenFighter.
		var broken = Make("broken_fighter" + index, null, default, false);
		for (int i = 0; i < 3; i++) Add<Rigidbody>(Make("wreck" + i, broken));
		(manager.theModel, manager.theEngine, manager.theShadow, manager.brokenFighter) = (model, engine, Make("shadow", f), broken);
		return f;
	}

	// The weather system with every object its fields reference.
	static void UniStorm(GameObject player)
	{
		// Every weather part is a child of UniStormMobile_JavaScript; only UniStormSystem holds
		// the scripts.
		var root = Make("UniStormMobile_JavaScript");
		var system = Make("UniStormSystem", root);
		var storm = Add<UniStormWeatherSystem_JS>(system);
		Add<UniStormThunder_JS>(system);
		// Part makes a child of root with the given component; Shown uses it to add a Renderer.
		GameObject Part(string name, Type component) { var go = Make(name, root); go.AddComponent(component); return go; }
		GameObject Shown(string name) => Part(name, typeof(Renderer));
		(storm.starSphere, storm.moonObject, storm.horizonObject, storm.heavyClouds, storm.heavyCloudsLayer1) =
			(Shown("StarSphere"), Shown("Moon"), Shown("Horizon"), Shown("HeavyClouds"), Shown("HeavyCloudsLayer1"));
		(storm.lightClouds1, storm.lightClouds2, storm.lightClouds3, storm.highClouds1, storm.highClouds2, storm.mostlyCloudyClouds) =
			(Shown("LightClouds1"), Shown("LightClouds2"), Shown("LightClouds3"), Shown("HighClouds1"), Shown("HighClouds2"), Shown("MostlyCloudyClouds"));
		(storm.rain, storm.snow, storm.windyLeaves, storm.butterflies, storm.mistCloud) =
			(Part("Rain", typeof(ParticleEmitter)), Part("Snow", typeof(ParticleEmitter)), Part("WindyLeaves", typeof(ParticleEmitter)), Part("Butterflies", typeof(ParticleEmitter)), Part("MistCloud", typeof(ParticleEmitter)));
		(storm.rainSound, storm.windSound, storm.windSnowSound) = (Part("RainSound", typeof(AudioSource)), Part("WindSound", typeof(AudioSource)), Part("WindSnowSound", typeof(AudioSource)));
		// The three weather sounds loop.
		foreach (var sound in new[] { storm.rainSound, storm.windSound, storm.windSnowSound }) sound.audio.loop = true;
		(storm.sun, storm.moon) = ((Light)Part("Sun", typeof(Light)).GetComponent(typeof(Light)), (Light)Part("MoonLight", typeof(Light)).GetComponent(typeof(Light)));
		storm.snowObject = Shown("SnowObject");
		// The Player object from Level serves as the weather's camera object.
		storm.cameraThing = player;
		storm.dayLength = 600;
		(storm.cloudSpeed, storm.heavyCloudSpeed, storm.starMoveSpeed) = (1, 1, 1);
		(storm.maxSunIntensity, storm.sunIntensity, storm.temperature, storm.fogDensity) = (1, 1, 60, 0.0002f);
		(storm.weatherCommandPromptUseable, storm.timeScrollBarUseable) = (true, true);
		(storm.weatherChanceSpring, storm.weatherChanceSummer, storm.weatherChanceFall, storm.weatherChanceWinter) = (20, 20, 20, 20);
		storm.moonPhaseCalculator = 1;
		// A distinct placeholder colour in each colour field, so the bands by time of day tell apart.
		var colours = typeof(UniStormWeatherSystem_JS).GetFields().Where(f => f.FieldType == typeof(Color)).ToList();
		// Red rises and green falls with the index, and blue cycles 0, 0.5, 1; with four colour
		// fields the colours would be (0.25, 1, 0), (0.5, 0.75, 0.5), (0.75, 0.5, 1) and (1, 0.25,
		// 0).
		for (int i = 0; i < colours.Count; i++)
			colours[i].SetValue(storm, new Color((i + 1f) / colours.Count, 1 - (float)i / colours.Count, i % 3 / 2f));
		// The weather component must declare moonPhase1 to moonPhase9; for a missing field
		// GetField returns null and SetValue throws.
		for (int phase = 1; phase <= 9; phase++)
			typeof(UniStormWeatherSystem_JS).GetField("moonPhase" + phase).SetValue(storm, new Material { name = "moonPhase" + phase });
	}
}
