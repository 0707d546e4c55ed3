/*
 * Drives the mission 2 refuelling: entering the fuel area behind the tanker, joining formation,
 * filling through the connector and landing afterwards. It also covers the phone tilt,
 * accelerometer and pedal controls on the Android platform, and tutorial 3. The shared helper
 * poses the jet relative to the tanker before each fuel-area entry, and the state is read from
 * fuelState, the parent transform, the task flags and the torque totals.
 */
using UnityEngine;
using Xunit;

public class RefuelTests
{
	static Rigidbody Body => Play.Fighter.rigidbody;

	// Behind the tanker at the given forward speed, turned from its heading, into the fuel area.
	static void IntoFuelArea(float forward = 250, float turn = 0)
	{
		var tanker = Play.Object("il78").transform;
		// The jet copies the tanker's rotation turned by the given yaw. It is placed 10 below and
		// 100 along the tanker's local z, and given speed along its own nose.
		Play.Fighter.transform.rotation = Quaternion.Euler(0, turn, 0) * tanker.rotation;
		Play.Fighter.transform.position = tanker.TransformPoint(new Vector3(0, -10, 100));
		Body.velocity = Play.Fighter.transform.TransformDirection(new Vector3(0, 0, -forward));
		Play.Do("frames 1", "trigger enter fuelArea");
	}

	[Fact]
	public void refuelling_attaches_fills_and_releases_then_a_deck_landing_and_stop_win()
	{
		Play.Level(2);
		// Entering sets fuelState 1, and the next frame joins formation (2). The jet is parented
		// to the tanker without gravity, and the throttle and the fuel area are removed.
		IntoFuelArea();
		Assert.Equal(1, Play.Jet.fuelState);
		Play.Do("frames 1");
		Assert.Equal(2, Play.Jet.fuelState);
		Assert.Same(Play.Object("il78").transform, Play.Fighter.transform.parent);
		Assert.Null(GameObject.Find("Throttle"));
		Assert.Null(GameObject.Find("fuelArea"));
		Assert.False(Body.useGravity);
		// The connector starts fuelling (3). Within 30 frames the tank is full, state 5 is reached
		// and tasks 0 to 2 are done. The jet is then released at speed 70 with gravity and the
		// throttle back.
		Play.Do("trigger enter fuelConnector");
		Assert.Equal(3, Play.Jet.fuelState);
		Play.Do("frames 30");
		Assert.Equal((5, 1f), (Play.Jet.fuelState, Play.Jet.fuel));
		Assert.True(Play.Manager.GetTaskFlag(2, 0) && Play.Manager.GetTaskFlag(2, 1) && Play.Manager.GetTaskFlag(2, 2));
		Assert.Equal(70f, Body.velocity.magnitude, 2);
		Assert.True(Body.useGravity);
		Assert.Null(Play.Fighter.transform.parent);
		Assert.NotNull(GameObject.Find("Throttle"));

		// After the refuel, a deck landing and a stop win the mission and set task flag 5.
		Play.Do("contact rl_wheel roof", "velocity 0 0 0", "frames 1");
		Assert.Equal(1, global.MissionCompleted);
		Assert.True(Play.Manager.GetTaskFlag(2, 5));
	}

	[Theory]
	[InlineData(180f, 0f)]
	[InlineData(250f, 30f)]
	public void Entering_the_fuel_area_too_slow_or_misaligned_does_nothing(float forward, float turn)
	{
		Play.Level(2);
		IntoFuelArea(forward, turn);
		Play.Do("frames 1");
		Assert.Equal(0, Play.Jet.fuelState);
	}

	[Fact]
	public void In_formation_the_jet_drifts_between_80_and_100_and_the_pedal_shifts_it_sideways()
	{
		Play.Level(2);
		IntoFuelArea();
		Play.Do("frames 1");
		float min = float.MaxValue, max = float.MinValue, x = Play.Fighter.transform.localPosition.x;
		for (int i = 0; i < 300; i++)
		{
			Play.Do("frames 1");
			// Clamping against the running minimum or maximum works as min and max here, so over
			// 300 frames the local z spans 80 to 100.
			min = Mathf.Clamp(Play.Fighter.transform.localPosition.z, float.MinValue, min);
			max = Mathf.Clamp(Play.Fighter.transform.localPosition.z, max, float.MaxValue);
		}
		Assert.InRange(min, 79.5f, 80.5f);
		Assert.InRange(max, 99.5f, 100.5f);
		// A held left pedal moves the jet 2 along its local x within 49 frames.
		Play.Do("send HUD_NGUI LeftPedalDown", "frames 49");
		Assert.Equal(x + 2f, Play.Fighter.transform.localPosition.x, 1);
	}

	[Fact]
	public void An_empty_tank_drops_the_jet_out_of_formation()
	{
		Play.Level(2);
		IntoFuelArea();
		Play.Do("frames 1");
		// Running out of fuel in formation unparents the jet and turns gravity back on.
		Play.Jet.fuel = 0;
		Play.Do("frames 1");
		Assert.Equal(0, Play.Jet.fuelState);
		Assert.Null(Play.Fighter.transform.parent);
		Assert.True(Body.useGravity);
	}

	[Fact]
	public void The_tanker_turns_only_in_camera_state_1()
	{
		Play.Level(2, 2);
		var tanker = Play.Object("il78").transform;
		float yaw = tanker.eulerAngles.y;
		// In state 2 the tanker holds its yaw; in state 1, ten frames turn it by 0.3 degrees,
		// wrapped with +360 % 360.
		Play.Do("frames 10");
		Assert.Equal(yaw, tanker.eulerAngles.y, 3);
		Play.Do("frames 460");
		Assert.Equal(1, Play.Jet.cameraState);
		yaw = tanker.eulerAngles.y;
		Play.Do("frames 10");
		Assert.Equal(0.3f, (tanker.eulerAngles.y - yaw + 360) % 360, 2);
	}

	[Fact]
	public void on_a_phone_tilt_pitches_and_rolls_around_the_start_tilt()
	{
		// The touch overload switches to Android, so touch control replaces the keyboard.
		Play.Level(2, 1, true);
		Assert.True(Play.Fighter.GetComponent<touch_control>().enabled && !Play.Fighter.GetComponent<keyboard_control>().enabled);
		Body.totalTorque = Vector3.zero;
		Play.Do("tilt 0 -0.75 -0.7", "frames 1");
		var local = Play.Fighter.transform.InverseTransformDirection(Body.totalTorque);
		// The expected pitch torque is 3000 × 0.4 × 0.4 × 0.5 × 0.1 = 24 on local x, and the
		// elevator animation is held in place at speed 0.
		Assert.Equal(3000 * 0.4f * 0.4f * 0.5f * 0.1f, local.x, 0);
		var elevator = Play.Jet.GetAnimation()["elevetor_down"];
		Assert.True(elevator.enabled && elevator.speed == 0);

		Body.totalTorque = Vector3.zero;
		Play.Do("tilt 0.5 -0.1 -0.7", "frames 1");
		// A sideways tilt of 0.5 rolls with 3000 × 0.25 × 0.1 = 75 on local z.
		Assert.Equal(3000 * 0.25f * 0.1f, Play.Fighter.transform.InverseTransformDirection(Body.totalTorque).z, 0);
	}

	[Fact]
	public void Inside_the_tilt_range_the_pitch_rate_grows_with_the_tilt_and_beyond_it_both_ways_are_capped_alike()
	{
		Play.Level(2, 1, true);
		float Pitch(float y)
		{
			// Each sample starts from the same tilt of -0.1, so the samples do not depend on the
			// order in which they are taken.
			Play.Do("tilt 0 -0.1 -0.7", "frames 1");
			Body.totalTorque = Vector3.zero;
			Play.Do($"tilt 0 {y} -0.7", "frames 1");
			return Play.Fighter.transform.InverseTransformDirection(Body.totalTorque).x;
		}
		Assert.True(0 < Pitch(-0.25f) && Pitch(-0.25f) < Pitch(-0.45f) && Pitch(-0.45f) < Pitch(-0.7f));
		Assert.True(0 < -Pitch(0.05f) && -Pitch(0.05f) < -Pitch(0.25f) && -Pitch(0.25f) < -Pitch(0.35f));
		// Tilts beyond the range on either side give the same size of pitch as the -0.7 tilt.
		Assert.Equal((Pitch(-0.7f), Pitch(-0.7f)), (Pitch(-0.95f), -Pitch(0.35f)));
	}

	[Fact]
	public void hud_pedals_steer_only_while_the_keyboard_holds_neither()
	{
		Play.Level(2, 1, true);
		// While the keyboard holds the right pedal (1), the HUD left pedal does nothing; once it
		// is released (-1), the rudder goes to -2.
		global.g_RPedalControledBy = 1;
		Play.Do("send HUD_NGUI LeftPedalDown", "frames 1");
		Assert.Equal(0, Play.Jet.rudderState);
		global.g_RPedalControledBy = -1;
		Play.Do("frames 1");
		Assert.Equal(-2, Play.Jet.rudderState);
	}

	[Fact]
	public void in_formation_the_forward_tilt_sets_the_fuel_alignment()
	{
		Play.Level(2, 1, true);
		IntoFuelArea();
		// In formation, a forward tilt of -0.9 sets fuelAlignUpDown to -1.
		Play.Do("frames 1", "tilt 0 0 -0.9", "frames 1");
		Assert.Equal(-1, Play.Field<int>(Play.Jet, "fuelAlignUpDown"));
	}

	[Fact]
	public void the_accelerometer_low_pass_filters_the_events_or_the_reading()
	{
		Play.Level(2, 1, true);
		var accelerometer = Play.Fighter.GetComponent<accelerometer>();
		Play.Do("tilt 0.6 0 0", "frames 1");
		// Each update moves the reading a sixth of the way: 0.6 / 6 = 0.1, then 0.1 + (0.6 - 0.1)
		// / 6 when the raw reading is used instead of the events.
		Assert.Equal(0.1f, accelerometer.AccelerometerAxis.x, 3);
		accelerometer.UseAcceleroMeterEvents = false;
		Input.accelerationEvents = new AccelerationEvent[0];
		Play.Do("frames 1");
		Assert.Equal(0.1f + 0.5f / 6, accelerometer.AccelerometerAxis.x, 3);
	}

	[Fact]
	public void Tutorial3_steps_follow_the_tanker_approach_and_the_refuel()
	{
		Play.Level(2);
		// Continuing the first step hides the tutorial until the approach, which brings up step 2.
		// The connector then shows step 3, and the filled tank shows step 4 with End.
		Play.Do("frames 1", "send tutorial3 ContinueGame", "frames 1");
		Assert.False(Play.Object("bg").activeSelf);
		IntoFuelArea();
		Play.Do("frames 2");
		Assert.True(Play.Object("step2").activeSelf);
		Play.Do("trigger enter fuelConnector", "frames 1");
		Assert.True(Play.Object("step3").activeSelf);
		Play.Do("frames 30");
		Assert.True(Play.Object("step4").activeSelf && Play.Object("btnEnd").activeSelf);
	}
}
