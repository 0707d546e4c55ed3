/*
 * xUnit tests that drive a running Unity scene through the Play helper: they load a level, issue
 * scripted commands (keys, clicks, touches, sent messages, frame steps), and then assert on scene
 * objects, the static global settings and engine state such as Time.timeScale and render settings.
 * Every test begins with Play.Level, because the global statics and engine state carry over
 * between tests. Weather tests reach the weather component through Storm.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	/// <summary>
	/// The path holds spaces, so it is wrapped in quotes to keep it together as one target inside a
	/// send command.
	/// </summary>
	const string Panel = "\"HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel\"";
	/// <summary>
	/// Looked up again on each access, so a test always gets the component of the level it just
	/// loaded.
	/// </summary>
	static UniStormWeatherSystem_JS Storm => Play.Get<UniStormWeatherSystem_JS>("UniStormSystem");

	[Fact]
	public void the_pause_menu_pauses_resumes_and_opens_and_closes_its_dialogs()
	{
		Play.Level(0);
		Play.Do("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Object("PausePanel").activeSelf && Play.HudObject == null);
		// Each tuple holds the message that opens a dialog, the message that closes it, and the
		// dialog object. Opening a dialog hides the pause panel, and closing it brings the panel
		// back.
		foreach (var (open, close, dialog) in new[] { ("showHowToPlay", "closeHowToPlay", "HowToPlayWindow"), ("confirmExitGame", "closeConfirmExitGame", "ConfirmExitDlg"), ("confirmRestartGame", "closeConfirmRestartGame", "ConfirmRestartDlg") })
		{
			Play.Do($"send {Panel} {open}");
			Assert.True(Play.Object(dialog).activeSelf && !Play.Object("PausePanel").activeSelf);
			Play.Do($"send {Panel} {close}");
			Assert.True(!Play.Object(dialog).activeSelf && Play.Object("PausePanel").activeSelf);
		}
		Play.Do($"send {Panel} resumeGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Play.HudObject != null && !Play.Object("PausePanel").activeSelf);
	}

	[Fact]
	public void The_pause_menu_does_not_open_over_a_result()
	{
		Play.Level(0);
		// A stopped clock stands for a result screen that has already frozen time, and Escape must
		// not open the pause panel over it.
		Time.timeScale = 0;
		Play.Do("key Escape");
		Assert.False(Play.Object("PausePanel").activeSelf);
	}

	[Fact]
	public void restart_reloads_the_mission_level_through_loading_and_end_game_returns_to_the_menu()
	{
		Play.Level(1);
		// A nonzero value is set first, so the check that restart resets MissionCompleted to 0 has
		// something to catch.
		global.MissionCompleted = -2;
		Play.Do($"send {Panel} restartGame");
		Assert.Equal(("Loading", 0), (Application.loadedLevelName, global.MissionCompleted));
		// Level index 1 loads Level2, and two frames let the Loading scene hand over to it.
		Play.Do("frames 2");
		Assert.Equal("Level2", Application.loadedLevelName);
		Assert.Equal(2, Play.Jet.cameraState);
		Play.Do($"send {Panel} endGame", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void the_legacy_pause_menu_and_the_level_receiver_restart_by_mission_and_exit()
	{
		Play.Level(0);
		Play.Do("send PauseMenu showPauseMenu");
		Assert.True(Time.timeScale == 0 && Play.HudObject == null && Play.Object("PausePanel").activeSelf);
		Play.Do("send PauseMenu resumeGame");
		Assert.True(Time.timeScale == 1 && Play.HudObject != null);
		Play.Do("send LevelEventReceiver exitGame");
		Assert.True(Application.quitRequested);
		// The flag is cleared so that later tests start with no pending quit.
		Application.quitRequested = false;
		global.Mission = 5;
		// The click turns the sound off first, so the final check shows that restarting with
		// mission 5 unpauses audio while returning to MainMenu.
		Play.Do("click 1240 20", "send LevelEventReceiver restartGame", "frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void the_sound_button_at_the_top_right_switches_the_audio_and_back()
	{
		Play.Level(0);
		// A click away from the top-right button leaves the audio on.
		Play.Do("click 600 300");
		Assert.True(global.g_AudioOnOff);
		Play.Do("click 1240 20");
		Assert.True(!global.g_AudioOnOff && AudioListener.pause);
		Play.Do("click 1240 20");
		Assert.True(global.g_AudioOnOff && !AudioListener.pause);
	}

	[Fact]
	public void the_radar_sweeps_and_places_the_carrier_by_the_turned_scaled_offset_within_radius_50()
	{
		Play.Level(0);
		var sweep = Play.Object("sweep").transform;
		float z = sweep.eulerAngles.z;
		Play.Do("frames 1");
		// The sweep turns back 2 degrees per frame. Adding 360 before the modulo handles
		// wraparound, so z going from 1 to 359 still gives (1-359+360)%360 = 2.
		Assert.Equal(2f, (z - sweep.eulerAngles.z + 360) % 360, 2);
		Transform fighter = Play.Fighter.transform, carrier = Play.Object("AircraftCarrierLiaoNing").transform, symbol = Play.Object("carrierSymbol").transform;
		// The scale maps world distance to radar units: a 10000-unit offset becomes 50, the radius
		// named in the test.
		var offset = (carrier.position - fighter.position) * 0.005f;
		// The world x/z offset becomes the symbol's x/y, rotated by the fighter's heading plus 180
		// degrees.
		var expected = Quaternion.Euler(0, 0, fighter.eulerAngles.y + 180) * new Vector3(offset.x, offset.z, 0);
		Assert.Equal(0f, Vector3.Distance(expected, symbol.localPosition), 3);
		Assert.Equal(0f, Vector3.Distance(Quaternion.AngleAxis(fighter.eulerAngles.y - carrier.eulerAngles.y, Vector3.forward) * Vector3.up, symbol.localRotation * Vector3.up), 3);
		Assert.False(Play.Object("refuelerSymbol").activeSelf);
		// At 20000 units the scaled offset is 100, past the radius of 50, so the symbol is hidden.
		Play.Do("ground off", "move 20000 20 0", "frames 1");
		Assert.False(symbol.gameObject.activeSelf);
	}

	[Fact]
	public void the_clock_runs_by_day_length_and_rolls_over_the_day_moon_temperature_and_month()
	{
		Play.Level(0);
		var storm = Storm;
		float start = storm.startTime;
		Play.Do("frames 10");
		// startTime is a fraction of a day, and each 0.02 s frame adds 0.02/dayLength. For
		// example, with dayLength 60, ten frames add 0.2/60.
		Assert.Equal(start + 10 * 0.02f / storm.dayLength, storm.startTime, 5);
		storm.startTime = 0.5f;
		Play.Do("frames 2");
		// Half a day reads as 12:00.
		Assert.Equal((12, 0), (storm.hourCounter, storm.minuteCounter));

		(storm.monthCounter, storm.startTime) = (6, 1f);
		// At startTime 1 the day completes, so the day and moon-phase counters each step by one.
		// In month 6 the new temperature falls in 80 to 99.
		int day = storm.dayCounter, moon = storm.moonPhaseCalculator;
		Play.Do("frames 3");
		Assert.Equal((day + 1, moon + 1), (storm.dayCounter, storm.moonPhaseCalculator));
		Assert.InRange(storm.temperature, 80, 99);
		// Day 32 rolls over to 0 and moves the month from 6 to 7.
		storm.dayCounter = 32;
		Play.Do("frames 1");
		Assert.Equal((0, 7), (storm.dayCounter, storm.monthCounter));
	}

	[Fact]
	public void weather_types_fade_over_frames_and_the_thunder_is_on_only_in_the_warm_storm()
	{
		Play.Level(0);
		var storm = Storm;
		var thunder = storm.GetComponent<UniStormThunder_JS>();
		(storm.monthCounter, storm.temperature, storm.weatherForecaster) = (6, 80, 7);
		// A thousand frames let the clear weather settle fully before the storm is forced.
		Play.Do("frames 1000");
		storm.weatherForecaster = 3;
		Play.Do("frames 2");
		// Rain is sampled early and again ten frames later, which shows the emission fading in
		// rather than jumping.
		float rain = storm.rain.particleEmitter.minEmission;
		Play.Do("frames 10");
		Assert.True(rain > 0 && thunder.enabled && storm.rain.particleEmitter.minEmission > rain && storm.rainSound.audio.volume > 0);
		// A cold temperature turns the storm's rain to snow and switches the thunder off.
		storm.temperature = 20;
		Play.Do("frames 10");
		Assert.True(!thunder.enabled && storm.snow.particleEmitter.minEmission > 0);
		storm.weatherForecaster = 1;
		float alpha = storm.heavyClouds.renderer.material.color.a;
		Play.Do("frames 10");
		Assert.True(!thunder.enabled && storm.heavyClouds.renderer.material.color.a > alpha);
	}

	[Fact]
	public void fog_follows_WeatherClearFog_and_the_colours_follow_the_time_of_day()
	{
		Play.Level(0);
		var storm = Storm;
		storm.monthCounter = 6;
		// WeatherClearFog 2 selects exponential fog whose density keeps rising. Setting it to 0
		// later switches to linear fog with zero density.
		global.WeatherClearFog = 2;
		Play.Do("frames 5");
		float density = RenderSettings.fogDensity;
		Play.Do("frames 5");
		Assert.True(RenderSettings.fogMode == FogMode.Exponential && RenderSettings.fogDensity > density);
		global.WeatherClearFog = 0;
		Play.Do("frames 1");
		Assert.True(RenderSettings.fogMode == FogMode.Linear && RenderSettings.fogDensity == 0);

		storm.NightAmbientLight = new Color(0.1f, 0.1f, 0.2f);
		// 0.1 of a day is 2:24, which is night. 0.3 is 7:12, when the sun is on.
		storm.startTime = 0.1f;
		Play.Do("frames 3");
		Assert.Equal(storm.NightAmbientLight, RenderSettings.ambientLight);
		Assert.False(storm.sun.enabled);
		storm.startTime = 0.3f;
		Play.Do("frames 3");
		Assert.True(storm.sun.enabled);
	}

	[Fact]
	public void F12_or_two_touches_open_the_prompt_and_a_typed_code_forces_its_weather()
	{
		Play.Level(0);
		var storm = Storm;
		Play.Do("key F12");
		Assert.True(Play.Field<bool>(storm, "commandPromptActive") && storm.timeScrollBar);
		var output = new StringWriter();
		var console = Console.Out;
		// Console output is captured to read the forced-weather log. It is restored in finally, so
		// a failing command cannot leave it redirected.
		Console.SetOut(output);
		// The typed code 07 is confirmed by the click at 20,460 and forces weather 7.
		try { Play.Do("type 07", "click 20 460"); }
		finally { Console.SetOut(console); }
		Assert.Equal(7, storm.weatherForecaster);
		Assert.Contains("Weather Forced: Clear 1", output.ToString());
		Play.Do("click 120 30");
		// The click at 120,30 moves the time scroll bar to about noon.
		Assert.InRange(storm.startTime, 0.5f, 0.51f);

		Play.Do("key F12");
		Assert.False(Play.Field<bool>(storm, "commandPromptActive"));
		Play.Do("touch 2");
		Assert.True(Play.Field<bool>(storm, "commandPromptActive"));
	}

	[Fact]
	public void the_sun_flare_shows_only_for_weather_4_to_8()
	{
		Play.Level(0);
		var flare = Play.Get<LensFlare>("SunFlare");
		// 3 and 9 lie just outside the 4 to 8 range, and 4 lies on its lower edge.
		foreach (var (weather, shown) in new[] { (3, false), (4, true), (9, false) })
		{
			Storm.weatherForecaster = weather;
			Play.Do("frames 1");
			Assert.Equal(shown, flare.enabled);
		}
	}

	[Fact]
	public void J8_island_lights_burn_to_hour_6_and_from_17_deck_lights_before_6_and_from_17()
	{
		Play.Level(0);
		// Each row is an hour, turned into startTime by dividing by 24, with the expected island
		// and deck light states.
		foreach (var (hour, island, deck) in new[] { (3f, true, true), (6.5f, true, false), (12f, false, false), (17.5f, true, true) })
		{
			Storm.startTime = hour / 24;
			Play.Do("frames 3");
			Assert.Equal((island, deck), (Play.Object("IslandLights").activeSelf, Play.Object("DeckLights").activeSelf));
		}
	}

	[Theory]
	[InlineData(0, CameraClearFlags.SolidColor)]
	[InlineData(1, CameraClearFlags.Skybox)]
	public void the_camera_clears_to_a_solid_colour_when_the_skybox_is_off(int skybox, CameraClearFlags flags)
	{
		// The tuple overrides g_UseSkybox for the level being loaded.
		Play.Level(0, 0, ("g_UseSkybox", skybox));
		Assert.Equal(flags, Play.Get<Camera>("Player").clearFlags);
	}

	[Fact]
	public void the_target_arrow_spins_and_bobs_between_2_and_4()
	{
		Play.Level(0);
		var arrow = Play.Object("arrow").transform;
		// Sixty one-frame samples cover the bob, and their extremes must hit 2 and 4 exactly.
		var heights = Enumerable.Range(0, 60).Select(_ => { Play.Do("frames 1"); return arrow.localPosition.y; }).ToList();
		Assert.Equal((2f, 4f), (heights.Min(), heights.Max()));
		float spin = arrow.eulerAngles.z;
		Play.Do("frames 1");
		Assert.Equal(2f, (arrow.eulerAngles.z - spin + 360) % 360, 2);
	}

	[Fact]
	public void catapult_and_elevator_clips_follow_their_states_and_the_take_off_position()
	{
		Play.Level(0, 0);
		var carrier = Play.Get<Carrier>("LiaoNing");
		var clips = carrier.animation;
		Assert.True(clips["takeoff_l_down"].enabled && clips["takeoff_r_down"].enabled);
		// Take-off positions 2 and 3 have their own up-to-down elevator clips. Any other index
		// uses elevetor_1_up.
		var elevator = global.TakeOffPositionIndex switch { 2 => "elevetor_1_up2down", 3 => "elevetor_2_up2down", _ => "elevetor_1_up" };
		Assert.True(clips[elevator].enabled);
		carrier.TakeOffLeftState(1);
		// Left state 1 plays the clip backwards from time 2 at speed -1, so one 0.02 s frame
		// leaves it at 1.98.
		Assert.Equal((2f, -1f, 1), (clips["takeoff_l_up2down"].time, clips["takeoff_l_up2down"].speed, carrier.getTakeoffLState()));
		Play.Do("frames 1");
		Assert.Equal(1.98f, clips["takeoff_l_up2down"].time, 3);
		carrier.TakeOffRightState(3);
		// Right state 3 plays its clip forwards from time 0.
		Assert.Equal((0f, 1f, 3), (clips["takeoff_r_up2down"].time, clips["takeoff_r_up2down"].speed, carrier.getTakeoffRState()));
	}

	[Theory]
	[InlineData(1, 1, 2)]
	[InlineData(2, 0, 0)]
	public void grey_clouds_are_spawned_only_below_weather_2(int sunRain, int least, int most)
	{
		// WeatherSunRain 1 spawns one or two grey clouds, and 2 spawns none.
		Play.Level(0, 0, ("WeatherSunRain", sunRain));
		Assert.InRange(Engine.Objects.Count(o => o.name == "clouds_grey"), least, most);
	}
}
