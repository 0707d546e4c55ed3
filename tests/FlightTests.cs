/*
 * Exercises the fighter levels through Play and checks the take-off setup, the camera states, the
 * flight forces, the controls, the engine sounds, the HUD, the take-off tasks, flight-hour
 * accounting and the first tutorial. Each test begins a fresh run with Play.Level or Play.Start,
 * which restores the shared static global state. It then feeds commands and frames, and reads
 * components, global fields and the Rigidbody force totals. The force and torque checks rely on
 * totalForce and totalTorque summing everything applied since they were last zeroed, so a test
 * zeroes them just before the frames it measures.
 */
using UnityEngine;
using Xunit;
using static System.FormattableString;

public class FlightTests
{
	static Rigidbody Body => Play.Fighter.rigidbody;
	/// <summary>
	/// Converts a world vector into the fighter's own axes, so the tests can read torque as pitch
	/// on x (elevator), yaw on y (rudder) and roll on z (aileron).
	/// </summary>
	static Vector3 Local(Vector3 v) => Play.Fighter.transform.InverseTransformDirection(v);

	// Flies along the nose at the given forward speed for one frame, from zero force totals.
	static void Fly(float forward)
	{
		// The nose points along local -z, so a positive forward speed becomes a velocity along -z,
		// turned into world space.
		Body.velocity = Play.Fighter.transform.TransformDirection(new Vector3(0, 0, -forward));
		// This reset lets the caller read the forces of this single frame and nothing left from
		// earlier ones.
		Body.totalForce = Body.totalTorque = Vector3.zero;
		Play.Do("frames 1");
	}

	[Fact]
	public void the_take_off_starts_braked_on_deck_with_a_full_tank_in_the_saved_weather()
	{
		// Starts mission 0 and stops at camera state 0 with saved weather values; the forecast,
		// the start time and the month are checked as ranges rather than exact values.
		Play.Level(0, 0, ("WeatherSunRain", 0), ("WeatherDayNight", 2));
		var cruise = Play.Get<CarrierCruise>("AircraftCarrierLiaoNing");
		var storm = Play.Get<UniStormWeatherSystem_JS>("UniStormSystem");
		Assert.InRange(storm.weatherForecaster, 7, 8);
		Assert.Equal(0, global.WeatherClearFog);
		Assert.InRange(storm.startTime, 0.72f, 0.73f);
		Assert.InRange(storm.monthCounter, 1, 12);
		// At least one of the carrier's start points must sit on the carrier's own position,
		// within 0.01.
		Assert.Contains(cruise.ACStartPoints, p => Vector3.Distance(p.transform.position, cruise.transform.position) < 0.01f);
		Vector3 spot = cruise.start_points[global.TakeOffPositionIndex].transform.position, at = Play.Fighter.transform.position;
		// Only the horizontal offset on x and z is compared, so the jet's height above its start
		// spot does not matter.
		Assert.Equal(0f, new Vector2(spot.x - at.x, spot.z - at.z).sqrMagnitude, 3);
		Assert.True(Play.Hud.IsBrakeOn && Play.Jet.brakeIsOn && Body.useGravity);
		Assert.Equal(1f, Play.Jet.fuel, 3);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void airborne_missions_start_at_100_without_gravity_or_brake_with_the_rank_fuel(int mission)
	{
		// Camera state 2 is the state the airborne missions reach first.
		Play.Level(mission, 2);
		Assert.False(Body.useGravity || Play.Hud.IsBrakeOn);
		Assert.Equal(100f, Body.velocity.magnitude, 2);
		var rank = global.g_RankSettings[0];
		// Mission 1 takes the rank's landingFuel and mission 2 takes its refuelFuel, both from
		// rank entry 0, the rank of the default pilot.
		Assert.Equal(mission == 1 ? rank.landingFuel : rank.refuelFuel, Play.Jet.fuel, 3);
	}

	[Fact]
	public void A_rank_fuel_of_zero_starts_the_mission_with_0_3()
	{
		Play.Start(("Mission", 1));
		// The rank table is changed before the menu and StartGame run, so the mission start reads
		// the zero and replaces it with 0.3.
		global.g_RankSettings[0].landingFuel = 0;
		Play.ToMenu();
		Play.Do("send ButtonStart StartGame", "frames 1");
		Assert.Equal(0.3f, Play.Jet.fuel, 3);
	}

	[Theory]
	[InlineData(1, new[] { 4, 5, 6, 9, 11 }, new[] { 0 })]
	[InlineData(2, new[] { 1 }, new[] { 2 })]
	[InlineData(3, new[] { 2, 3, 12 }, new[] { 0, 1 })]
	public void The_saved_weather_picks_the_forecast_and_the_fog(int sunRain, int[] forecasts, int[] fogs)
	{
		// Each saved WeatherSunRain value allows a set of forecasts and fog values, so the test
		// checks membership in that set rather than a single value.
		Play.Level(0, 0, ("WeatherSunRain", sunRain));
		Assert.Contains(Play.Get<UniStormWeatherSystem_JS>("UniStormSystem").weatherForecaster, forecasts);
		Assert.Contains(global.WeatherClearFog, fogs);
	}

	[Fact]
	public void in_camera_state_1_the_carrier_cruises_turns_to_its_waypoint_and_moves_on_to_the_next()
	{
		// At camera state 0 the carrier must not move at all during a frame.
		Play.Level(0, 0);
		var cruise = Play.Get<CarrierCruise>("AircraftCarrierLiaoNing");
		var t = cruise.transform;
		Vector3 before = t.position;
		Play.Do("frames 1");
		Assert.Equal(0f, Vector3.Distance(before, t.position), 4);

		// The default camera state of 1 is the one in which the carrier cruises.
		Play.Level(0);
		cruise = Play.Get<CarrierCruise>("AircraftCarrierLiaoNing");
		t = cruise.transform;
		Vector3 start = t.position, forward = t.forward;
		float yaw = t.eulerAngles.y;
		Play.Do("frames 1");
		// One frame moves the carrier CruiseSpeed along -forward, so the expected position is
		// start minus forward times CruiseSpeed.
		Assert.Equal(0f, Vector3.Distance(start - forward * cruise.CruiseSpeed, t.position), 3);
		// The yaw change is wrapped into the range -180 to 180 before its size is taken: for a yaw
		// from 359 to 1, (1 - 359 + 540) % 360 - 180 = 2. The expected value assumes one frame
		// turns the carrier by TurnSpeed times 0.02.
		Assert.Equal(cruise.TurnSpeed * 0.02f, System.Math.Abs((t.eulerAngles.y - yaw + 540) % 360 - 180), 3);

		// The waypoint index is forced to 4 by reflection and the carrier is placed 100 units from
		// that start point. After one frame the index has moved on to 0, so the waypoint after 4
		// is 0.
		Play.SetField(cruise, "waypoint", 4);
		t.position = cruise.ACStartPoints[4].transform.position + new Vector3(100, 0, 0);
		Play.Do("frames 1");
		Assert.Equal(0, Play.Field<int>(cruise, "waypoint"));
	}

	[Fact]
	public void the_take_off_camera_approaches_then_shows_the_hud_and_the_rank_timer()
	{
		// The saved g_SoundVolume of 0.6 is what later gives the Player audio source its volume of
		// 0.3, half the saved value.
		Play.Level(0, 0, ("g_SoundVolume", 0.6f));
		// There is no HUD during the approach at camera state 0; it appears once state 1 is
		// reached.
		Assert.Null(Play.HudObject);
		Play.Do("frames 40");
		Assert.Equal(1, Play.Jet.cameraState);
		Assert.NotNull(GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud/InfoPanel/Timer"));
		// On reaching state 1, the rank timer holds between 119 and 120.
		Assert.InRange(Play.Jet.timer, 119f, 120f);
		Assert.Equal(0.3f, Play.Get<AudioSource>("Player").volume, 3);
	}

	[Theory]
	[InlineData(1)]
	[InlineData(2)]
	public void airborne_missions_fly_by_with_the_second_sound_for_9_s_then_turn_gravity_on(int mission)
	{
		Play.Level(mission, 2);
		// The fly-by sound is the second AudioSource on the Player object.
		var flyBy = (AudioSource)Play.Object("Player").GetComponents(typeof(AudioSource))[1];
		Assert.True(flyBy.isPlaying);
		Assert.Equal(0.9f, flyBy.pitch);
		// The fly-by holds camera state 2 for 400 frames and reaches state 1 within 60 more.
		Play.Do("frames 400");
		Assert.Equal(2, Play.Jet.cameraState);
		Play.Do("frames 60");
		Assert.Equal(1, Play.Jet.cameraState);
		Assert.True(Body.useGravity);
		Assert.NotNull(Play.HudObject);
		// After a fly-by the timer widget is absent, unlike the take-off, where it appears with
		// the HUD.
		Assert.Null(GameObject.Find("HUD_NGUI/UI Root (2D)/Camera/Anchor/Panel/hud/InfoPanel/Timer"));
	}

	[Fact]
	public void The_fly_by_ends_once_the_jet_has_passed_the_camera()
	{
		Play.Level(1, 2);
		var camera = Play.Object("Player").transform;
		// Putting the jet 200 units behind the camera along its view counts as already passed, so
		// one frame ends the fly-by.
		Play.Fighter.transform.position = camera.position - camera.forward * 200f;
		Play.Do("frames 1");
		Assert.Equal(1, Play.Jet.cameraState);
	}

	[Fact]
	public void Camera_state_3_counts_the_mission_countdown_down_to_state_1()
	{
		Play.Level(1);
		Play.Jet.cameraState = 3;
		// With a countdown of 0.1, state 3 still holds after three frames and gives way to state 1
		// within three more.
		global.MissionCompletedCountingDown = 0.1f;
		Play.Do("frames 3");
		Assert.Equal(3, Play.Jet.cameraState);
		Play.Do("frames 3");
		Assert.Equal(1, Play.Jet.cameraState);
	}

	[Theory]
	[InlineData(80.25f, 0.401f, 0f)]
	[InlineData(140.3f, 1f, 0f)]
	[InlineData(180.3f, 50f, 0f)]
	[InlineData(30.3f, 0.151f, 500f)]
	public void lift_follows_the_speed_bands_and_the_stall_force_adds_below_stall_speed(float forward, float weights, float stall)
	{
		Play.Level(1);
		Fly(forward);
		// The expected lift is weights × 100 × 9.81 plus the stall force, to whole units: at 80.25
		// that is 0.401 × 981 ≈ 393.4, and at 30.3 it is 0.151 × 981 + 500 ≈ 648.1.
		Assert.Equal(weights * 100 * 9.81f + stall, Body.totalForce.y, 0);
	}

	[Fact]
	public void speed_is_capped_altitude_grows_fuel_burns_with_the_throttle_and_the_world_follows()
	{
		Play.Level(1);
		Fly(400f);
		// A forward speed of 400 is reported as a speed of 1000, the capped value.
		Assert.Equal(1000, Play.Jet.speed);
		// A height of 100 is reported as an altitude of 200, and the x and z values are the ones
		// the followers must copy.
		Play.Fighter.transform.position = new Vector3(120, 100, -50);
		// At full throttle, ten frames burn 0.02 of fuel.
		Play.Do("send HUD_NGUI OnThrottleChange 1");
		float fuel = Play.Jet.fuel;
		Play.Do("frames 10");
		Assert.Equal(fuel - 0.02f, Play.Jet.fuel, 4);
		Assert.Equal(200, Play.Jet.altitude);
		// The fuel bar's vertical scale is 200 times the remaining fuel.
		Assert.Equal(200 * Play.Jet.fuel, Play.Object("FeulBar").transform.localScale.y, 3);
		// The weather object and the water plane copy the jet's x and z, here 120 and -50.
		foreach (var follower in new[] { "UniStormMobile_JavaScript", "WaterPlane" })
			Assert.Equal((120f, -50f), (Play.Object(follower).transform.position.x, Play.Object(follower).transform.position.z));
	}

	[Fact]
	public void touching_down_parents_the_jet_to_the_carrier_and_lifting_off_frees_it()
	{
		Play.Level(1);
		// Touching the ground parents the jet to the carrier, and lifting off clears the parent.
		Play.Do("ground on", "frames 1");
		Assert.True(Play.Jet.grounded);
		Assert.Same(Play.Object("AircraftCarrierLiaoNing").transform, Play.Fighter.transform.parent);
		Play.Do("ground off", "frames 1");
		Assert.Null(Play.Fighter.transform.parent);
		// After G raises the gear, ground contact no longer counts as grounded.
		Play.Do("key G", "ground on", "frames 1");
		Assert.False(Play.Jet.grounded);
	}

	[Fact]
	public void the_rudder_runs_its_states_and_yaws_only_in_the_air()
	{
		Play.Level(1);
		// A held left arrow sets rudder state -2 and yaws with a torque of -3000 on local y. After
		// 60 frames the state settles at -1. Releasing the key gives -3, which returns to 0 after
		// 60 more frames.
		Input.Press(KeyCode.LeftArrow);
		Body.totalTorque = Vector3.zero;
		Play.Do("frames 1");
		Assert.Equal(-2, Play.Jet.rudderState);
		Assert.Equal(-3000f, Local(Body.totalTorque).y, 0);
		Play.Do("frames 60");
		Assert.Equal(-1, Play.Jet.rudderState);
		Input.Release(KeyCode.LeftArrow);
		Play.Do("frames 1");
		Assert.Equal(-3, Play.Jet.rudderState);
		Play.Do("frames 60");
		Assert.Equal(0, Play.Jet.rudderState);

		// On the ground the rudder turns the front wheel by 20 and adds no yaw torque.
		Play.Do("ground on", "frames 1");
		Body.totalTorque = Vector3.zero;
		Input.Press(KeyCode.RightArrow);
		Play.Do("frames 1");
		Input.Release(KeyCode.RightArrow);
		Assert.Equal(2, Play.Jet.rudderState);
		Assert.Equal(20f, Play.Object("f_wheel").GetComponent<WheelCollider>().steerAngle);
		Assert.Equal(0f, Body.totalTorque.magnitude, 3);
	}

	[Fact]
	public void arrow_keys_claim_the_pedals_and_hand_them_back()
	{
		Play.Level(1);
		// Holding the left arrow claims the left pedal (controller 1) and shows its pressed panel.
		// Releasing the key hands the pedal back (-1).
		Input.Press(KeyCode.LeftArrow);
		Play.Do("frames 2");
		Assert.Equal(1, global.g_LPedalControledBy);
		Assert.True(Play.Hud.IsLeftPedalDown && Play.Object("LPanelDown").activeSelf && !Play.Object("LPanelUp").activeSelf);
		Input.Release(KeyCode.LeftArrow);
		Play.Do("frames 1");
		Assert.Equal(-1, global.g_LPedalControledBy);
		Assert.False(Play.Hud.IsLeftPedalDown);
	}

	[Fact]
	public void W_ramps_the_elevator_and_shift_D_ramps_the_roll()
	{
		Play.Level(1);
		Body.totalTorque = Vector3.zero;
		// W ramps the elevator by 0.1 per frame. The torque totals are not zeroed between the
		// three frames, so they sum to -3000 × 0.6 = -1800 on local x.
		Play.Do("key W 3");
		Assert.Equal(-3000f * (0.1f + 0.2f + 0.3f), Local(Body.totalTorque).x, 0);
		Body.totalTorque = Vector3.zero;
		// Shift with D ramps the aileron instead of the rudder, giving +1800 on local z. The
		// rudder state stays 0 and the aileron state reaches 3.
		Play.Do("key LeftShift+D 3");
		Assert.Equal(3000f * (0.1f + 0.2f + 0.3f), Local(Body.totalTorque).z, 0);
		Assert.Equal(0, Play.Jet.rudderState);
		Assert.Equal(3, Play.Jet.aileronState);
	}

	[Fact]
	public void G_H_and_B_toggle_gear_hook_and_brake_through_the_hud_and_Escape_pauses()
	{
		Play.Level(1);
		// One press each of G, H and B raises the gear from its down state, lowers the hook and
		// sets the brake. Both the HUD flags and the jet flags follow, and so do the wheel
		// collider and the indicator objects.
		Play.Do("key G", "key H", "key B", "frames 1");
		Assert.False(Play.Hud.IsGearDown || Play.Jet.gearIsDown || Play.Object("f_wheel").GetComponent<WheelCollider>().enabled);
		Assert.True(Play.Object("gear_up").activeSelf && !Play.Object("gear_down").activeSelf);
		Assert.True(Play.Hud.IsHookDown && Play.Jet.hookIsDown && Play.Object("hook_down").activeSelf);
		Assert.True(Play.Hud.IsBrakeOn && Play.Jet.brakeIsOn && Play.Object("brake_on").activeSelf);
		// Escape sets timeScale to 0 and shows the pause panel.
		Play.Do("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Play.Object("PausePanel").activeSelf);
	}

	[Fact]
	public void Flight_keys_do_nothing_while_the_camera_is_in_INIT_or_once_the_mission_is_over()
	{
		// In camera state 0 the arrow key neither claims the pedal nor moves the rudder.
		Play.Level(0, 0);
		Play.Do("key LeftArrow 3");
		Assert.Equal((-1, 0), (global.g_LPedalControledBy, Play.Jet.rudderState));

		Play.Level(1);
		// Setting MissionCompleted to -4, the value a won mission leaves, blocks elevator input.
		global.MissionCompleted = -4;
		Play.Do("key W 15");
		Assert.Equal(0, Play.Jet.elevetorState);
	}

	[Fact]
	public void the_hud_throttle_starts_the_engine_and_the_throttle_ramps_to_it()
	{
		Play.Level(0);
		var sounds = Play.Fighter.GetComponents(typeof(AudioSource));
		// A HUD throttle of 0.5 creates jet_engine and starts the second and first sounds, the
		// first with a delay of 2. After one frame the throttle value is only 0.01 and reaches 0.5
		// after 60 frames.
		Play.Do("send HUD_NGUI OnThrottleChange 0.5", "frames 1");
		Assert.NotNull(GameObject.Find("jet_engine"));
		Assert.True(((AudioSource)sounds[1]).isPlaying);
		Assert.True(((AudioSource)sounds[0]).isPlaying);
		Assert.Equal(2f, ((AudioSource)sounds[0]).delay);
		Assert.Equal(0.01f, Play.Fighter.GetComponent<throttle_control>().ThrottleValue, 3);
		Play.Do("frames 60");
		Assert.Equal(0.5f, Play.Fighter.GetComponent<throttle_control>().ThrottleValue, 3);
		Play.Do("frames 60");
		Assert.False(((AudioSource)sounds[1]).isPlaying);
		// Once the second sound has ended, the first sound's pitch is 1 + 0.29 × 0.5 = 1.145.
		Assert.Equal(1 + 0.29f * 0.5f, ((AudioSource)sounds[0]).pitch, 3);
	}

	[Theory]
	[InlineData(0.2f, -200f)]
	[InlineData(0.5f, -1450f)]
	public void thrust_is_quadratic_up_to_0_3_then_linear(float value, float thrust)
	{
		Play.Level(0);
		Play.Do(Invariant($"send HUD_NGUI OnThrottleChange {value}"));
		// The throttle value is written directly to skip the ramp, so this single frame measures
		// thrust at exactly the given value.
		Play.Fighter.GetComponent<throttle_control>().ThrottleValue = value;
		Body.totalForce = Vector3.zero;
		Play.Do("frames 1");
		// Thrust is negative because it points along the nose, local -z: 0.2 gives -200 and 0.5
		// gives -1450.
		Assert.Equal(thrust, Local(Body.totalForce).z, 0);
	}

	[Fact]
	public void the_engine_stops_at_zero_or_on_an_empty_tank_and_never_starts_without_fuel()
	{
		Play.Level(0);
		// The third AudioSource is the shutdown sound.
		var shutdown = (AudioSource)Play.Fighter.GetComponents(typeof(AudioSource))[2];
		Play.Do("send HUD_NGUI OnThrottleChange 0.5", "frames 1", "send HUD_NGUI OnThrottleChange 0", "frames 1");
		Assert.Null(GameObject.Find("jet_engine"));
		Assert.True(shutdown.isPlaying);
		// With an empty tank a throttle of 0.5 starts nothing. Adding fuel lets the waiting
		// throttle start the engine within two frames, and emptying the tank stops it again.
		Play.Jet.fuel = 0;
		Play.Do("send HUD_NGUI OnThrottleChange 0.5", "frames 5");
		Assert.Null(GameObject.Find("jet_engine"));
		Play.Jet.fuel = 0.5f;
		Play.Do("frames 2");
		Assert.NotNull(GameObject.Find("jet_engine"));
		Play.Jet.fuel = 0;
		Play.Do("frames 2");
		Assert.Null(GameObject.Find("jet_engine"));
	}

	[Fact]
	public void engine_sounds_mute_while_paused_and_jet_engine_follows_the_sound_volume()
	{
		Play.Level(0);
		Play.Do("send HUD_NGUI OnThrottleChange 0.5", "frames 2");
		// The jet_engine sources take g_SoundVolume directly, without the halving the Player
		// source gets.
		global.g_SoundVolume = 0.3f;
		Play.Do("frames 1");
		Assert.All(Play.Object("jet_engine").GetComponents(typeof(AudioSource)), s => Assert.Equal(0.3f, ((AudioSource)s).volume));
		// While timeScale is 0 the first three fighter sounds are muted, and they are unmuted once
		// time runs again.
		Time.timeScale = 0;
		Play.Do("frames 1");
		Assert.All(Play.Fighter.GetComponents(typeof(AudioSource))[..3], s => Assert.True(((AudioSource)s).mute));
		Time.timeScale = 1;
		Play.Do("frames 1");
		Assert.All(Play.Fighter.GetComponents(typeof(AudioSource))[..3], s => Assert.False(((AudioSource)s).mute));
	}

	[Fact]
	public void the_hud_swaps_pedal_panels_toggles_gear_only_in_the_air_and_gates_the_throttle()
	{
		Play.Level(1);
		var hud = Play.Hud;
		Play.Do("send HUD_NGUI RightPedalDown");
		Assert.True(Play.Object("RPanelDown").activeSelf && !Play.Object("RPanelUp").activeSelf);
		Play.Do("send HUD_NGUI RightPedalUp");
		Assert.True(!Play.Object("RPanelDown").activeSelf && Play.Object("RPanelUp").activeSelf);
		// Gear toggling is ignored while grounded, so the gear stays down. In the air it raises
		// the gear and disables the wheel colliders.
		Play.Do("ground on", "frames 1", "send HUD_NGUI GearUpDown");
		Assert.True(hud.IsGearDown);
		Play.Do("ground off", "frames 1", "send HUD_NGUI GearUpDown");
		Assert.False(hud.IsGearDown || Play.Object("rl_wheel").GetComponent<WheelCollider>().enabled);
		Play.Do("send HUD_NGUI BrakeOnOff", "send HUD_NGUI HookUpDown");
		Assert.True(hud.IsBrakeOn && hud.IsHookDown);
		// The HUD throttle is forced to 0 while fuelState is 3 and accepted once fuelState is 5.
		Play.Jet.fuelState = 3;
		hud.OnThrottleChange(0.7f);
		Assert.Equal(0f, hud.Throttle);
		Play.Jet.fuelState = 5;
		hud.OnThrottleChange(0.7f);
		Assert.Equal(0.7f, hud.Throttle);
	}

	[Fact]
	public void the_take_off_tasks_in_order_win_the_mission()
	{
		Play.Level(0);
		var carrier = Play.Get<Carrier>("LiaoNing");
		// Throttle, brake on, entering the left take-off zone, brake off and staying in the zone
		// bring the task index to 2, the left take-off state to 1 and demo_state to 1. This also
		// removes the take-off hints.
		Play.Do("send HUD_NGUI OnThrottleChange 0.9", "key B", "trigger enter takeoff_zone_l", "key B", "trigger stay takeoff_zone_l");
		Assert.Equal((2, 1, 1), (Play.Manager.TaskIndex, carrier.getTakeoffLState(), Play.Jet.demo_state));
		Assert.Null(GameObject.Find("TakeoffHints"));
		// The end of the catapult stroke moves to task 3 and resets demo_state.
		Play.Do("send LiaoNing OnTakeoffLDown2UpEnd");
		Assert.Equal((3, 0), (Play.Manager.TaskIndex, Play.Jet.demo_state));
		// Climbing 1000 after the launch wins the mission (1) and switches to camera state 3.
		Play.Do("ground off", "move 0 1000 0", "frames 1");
		Assert.Equal((1, 3), (global.MissionCompleted, Play.Jet.cameraState));
	}

	[Fact]
	public void Lining_up_needs_the_brake_and_the_zone_heading_and_leaving_resets_only_after_launch()
	{
		Play.Level(0);
		var carrier = Play.Get<Carrier>("LiaoNing");
		// With the brake on, staying in the zone advances only to task 1.
		Play.Do("key B", "trigger enter takeoff_zone_l", "trigger stay takeoff_zone_l");
		Assert.Equal(1, Play.Manager.TaskIndex);
		Play.Do("key B");
		var heading = Play.Fighter.transform.rotation;
		// Releasing the brake while turned 30 degrees off the zone heading leaves the task at 1.
		Play.Fighter.transform.rotation = Quaternion.Euler(0, 30, 0) * heading;
		Play.Do("trigger stay takeoff_zone_l");
		Assert.Equal(1, Play.Manager.TaskIndex);
		// Leaving the zone changes nothing until the take-off state is 2. After that, leaving
		// resets the task index, the take-off state and the first task flag to 0.
		Play.Do("trigger exit takeoff_zone_l");
		Assert.Equal(1, Play.Manager.TaskIndex);
		Play.Do("send LiaoNing TakeOffLeftState 2", "trigger exit takeoff_zone_l");
		Assert.Equal((0, 3), (Play.Manager.TaskIndex, carrier.getTakeoffLState()));
		Assert.False(Play.Manager.GetTaskFlag(0, 0));
	}

	[Fact]
	public void Height_counts_only_after_the_catapult_and_a_timer_run_out_first_times_out()
	{
		Play.Level(0);
		// Climbing without the catapult does not complete the mission.
		Play.Do("ground off", "move 0 1000 0", "frames 2");
		Assert.Equal(0, global.MissionCompleted);
		// When the timer runs out the mission fails (-1) and the HUD is removed. After 200 frames
		// the time-out panel shows and time stops.
		Play.Jet.timer = 0.01f;
		Play.Do("frames 2");
		Assert.Equal(-1, global.MissionCompleted);
		Assert.Null(Play.HudObject);
		Play.Do("frames 200");
		Assert.NotNull(GameObject.Find("TimeOutResult"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void the_won_panel_shows_once_after_the_countdown_stopping_time_and_saving_the_flight()
	{
		Play.Level(0, 1, ("g_MusicVolume", 0.4f));
		// Four completed tasks and leaving the ground win the mission. The win panel waits for the
		// countdown, and the frames 200 step lets it run out.
		for (int i = 0; i < 4; i++) Play.Manager.TaskDone();
		Play.Do("ground off", "frames 1");
		Assert.Null(GameObject.Find("WinResult"));
		Play.Do("frames 200");
		Assert.NotNull(GameObject.Find("WinResult"));
		Assert.Null(Play.HudObject);
		// The won panel stops time and sets MissionCompleted to -4. RealFlightSeconds stores the
		// whole seconds of the timer.
		Assert.Equal((0f, -4, (int)Play.Jet.timer), (Time.timeScale, global.MissionCompleted, global.RealFlightSeconds));
		// The panel's music plays at the saved g_MusicVolume of 0.4.
		var music = Play.Get<AudioSource>("UIPanel (Window)");
		Assert.True(music.isPlaying);
		Assert.Equal(0.4f, music.volume);
		// After the panel has been hidden it does not return, so it shows only once.
		Play.Object("WinResult").SetActive(false);
		Play.Do("frames 5");
		Assert.Null(GameObject.Find("WinResult"));
	}

	[Fact]
	public void Flight_hours_add_whole_hours_and_round_the_minutes_up_to_a_half_or_a_whole()
	{
		Play.Level(0);
		var cruise = Play.Get<CarrierCruise>("AircraftCarrierLiaoNing");
		var storm = Play.Get<UniStormWeatherSystem_JS>("UniStormSystem");
		// Each case measures from saved day 0, hour 2 to current day 2, hour 5, which is 51 whole
		// hours. Minutes of 40 round up to a whole hour (52), 20 rounds to a half (51.5) and 0
		// adds nothing (51). From minute 50 to minute 10 is 50 h 20 min, which rounds to 50.5.
		foreach (var (saved, minute, hours) in new[] { (0, 40, 52f), (0, 20, 51.5f), (0, 0, 51f), (50, 10, 50.5f) })
		{
			(global.SavedDay, global.SavedHour, global.SavedMinute) = (0, 2, saved);
			(storm.dayCounter, storm.hourCounter, storm.minuteCounter) = (2, 5, minute);
			cruise.saveFlightHours();
			// FlightHours is not reset between cases, so each expected value shows that the call's
			// result depends only on the saved and current clocks.
			Assert.Equal(hours, global.FlightHours);
		}
	}

	[Fact]
	public void Tutorial1_shows_the_take_off_steps_to_a_rank0_pilot_as_the_tasks_progress()
	{
		Play.Level(0);
		var tutorial = Play.Object("tutorial1").GetComponent<tutorial1>();
		Play.Do("frames 1");
		// On the first frame the background, step 0 and the Continue button show; a throttle
		// change moves on to step 1.
		Assert.True(Play.Object("bg").activeSelf && Play.Object("step0").activeSelf && Play.Object("btnContinue").activeSelf);
		Play.Do("send HUD_NGUI OnThrottleChange 0.5", "frames 2");
		Assert.True(Play.Object("step1").activeSelf && !Play.Object("step0").activeSelf);
		// While time is stopped, ContinueGame and StopTutorial change nothing and step 1 stays
		// shown.
		Time.timeScale = 0;
		tutorial.ContinueGame();
		tutorial.StopTutorial();
		Assert.True(Play.Object("step1").activeSelf);
		Time.timeScale = 1;
		// With time running, StopTutorial followed by the brake hides the background and keeps
		// step 2 hidden.
		Play.Do("send tutorial1 StopTutorial", "key B", "frames 5");
		Assert.False(Play.Object("bg").activeSelf || Play.Object("step2").activeSelf);
	}

	[Fact]
	public void A_tutorial_step_hides_after_8_seconds_and_the_last_step_shows_End()
	{
		Play.Level(0);
		Play.Do("frames 1");
		Assert.True(Play.Object("bg").activeSelf);
		// After 405 frames the shown step and its background are hidden.
		Play.Do("frames 405");
		Assert.False(Play.Object("bg").activeSelf || Play.Object("step0").activeSelf);
		var tutorial = Play.Object("tutorial1").GetComponent<tutorial1>();
		// Step 6 and a cleared hasShown are forced by reflection, so the next frame shows the last
		// step with End instead of Continue.
		Play.SetField(tutorial, "step", 6);
		Play.SetField(tutorial, "hasShown", false);
		Play.Do("frames 1");
		Assert.True(Play.Object("step6").activeSelf && Play.Object("btnEnd").activeSelf && !Play.Object("btnContinue").activeSelf);
		Play.Do("send tutorial1 EndTutorial");
		Assert.False(Play.Object("bg").activeSelf);
	}

	[Fact]
	public void Tutorial1_is_not_shown_above_rank_0()
	{
		// A saved pilot of rank 1 gets no take-off tutorial.
		Play.Level(0, 1, ("PilotCount", 1), ("PilotRank0", 1));
		Play.Do("frames 5");
		Assert.False(Play.Object("bg").activeSelf);
	}
}
