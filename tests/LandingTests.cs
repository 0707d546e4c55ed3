/*
 * Checks mission 1 landings and crashes: a wheel on the deck, stopping, the hook area and cable,
 * crash outcomes, and when tutorials 2 and 3 are shown. Contacts and triggers are sent as
 * commands, and the results are read from the task flags, the global MissionCompleted codes and
 * the scene objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LandingTests
{
	[Fact]
	public void wheels_on_the_roof_then_stopping_win_the_landing_with_the_fuel_left()
	{
		Play.Level(1);
		// A wheel on the deck sets only the first landing flag. The mission is won (1) only once
		// the jet stops, and the fuel left is saved at that moment.
		Play.Do("contact rl_wheel roof");
		Assert.True(Play.Manager.GetTaskFlag(1, 0));
		Assert.False(Play.Manager.GetTaskFlag(1, 1) || Play.Jet.LandedWithHook || global.LandedWithinHookArea);
		Assert.Equal(0, global.MissionCompleted);
		Play.Do("velocity 0 0 0", "frames 1");
		Assert.Equal((1, Play.Jet.fuel), (global.MissionCompleted, global.LandedFuelLeft));
		Play.Do("frames 200");
		Assert.NotNull(GameObject.Find("WinResult"));
	}

	[Fact]
	public void The_hook_area_sets_both_flags_and_a_hook_pulled_past_the_cable_stretches_it_and_brakes()
	{
		Play.Level(1);
		var cable = Play.Object("cable1");
		var line = cable.GetComponent<LineRenderer>();
		var hook = Play.Jet.hook.transform;
		Play.Do("key H");
		// The jet is shifted so that its hook sits 60 units behind the cable along the cable
		// parent's -z. The hook area then sets both flags, and the cable's end point starts at
		// -48.
		Play.Fighter.transform.position += cable.transform.position + cable.transform.parent.TransformDirection(new Vector3(0, 0, -60)) - hook.position;
		Play.Do("frames 1", "trigger enter landing_hookup_area");
		Assert.True(Play.Manager.GetTaskFlag(1, 0) && Play.Manager.GetTaskFlag(1, 1) && Play.Jet.LandedWithHook && global.LandedWithinHookArea);
		Assert.Equal(-48f, line.positions[1].z);

		var body = Play.Fighter.rigidbody;
		// At 10 units per second the hooked jet stretches the cable to about -60. It also brakes
		// with 10 × 10 × (0.1 + 2.5) = 260 on local z.
		body.velocity = Play.Fighter.transform.TransformDirection(new Vector3(0, 0, -10));
		body.totalForce = Vector3.zero;
		Play.Do("frames 1");
		Assert.True(Play.Jet.GetIsHooked());
		Assert.InRange(line.positions[1].z, -61f, -58f);
		Assert.Equal(10 * 10 * (0.1f + 2.5f), Play.Fighter.transform.InverseTransformDirection(body.totalForce).z, 0);
	}

	[Fact]
	public void the_airframe_hitting_the_deck_explodes_shatters_and_only_the_first_crash_counts()
	{
		Play.Level(1);
		// Hitting the deck at relative speed 30 crashes the jet (-3). The three wrecks take its
		// velocity, the model, engine and shadow hide, the broken model shows, and four pieces get
		// a force of 1000.
		Play.Do("velocity 0 -30 -80", "contact body roof 30");
		Assert.Equal((-3, 3), (global.MissionCompleted, Play.Jet.cameraState));
		Assert.All(Enumerable.Range(0, 3), i => Assert.Equal(new Vector3(0, -30, -80), Play.Object("wreck" + i).rigidbody.velocity));
		Assert.False(Play.Object("fighter_model").activeSelf || Play.Object("jet_engine").activeSelf || Play.Object("shadow").activeSelf);
		Assert.True(Play.Object("broken_fighter0").activeSelf);
		Assert.Null(Play.HudObject);
		Assert.All(Enumerable.Range(0, 4), i => Assert.Equal(1000f, Play.Object("piece" + i).rigidbody.totalForce.magnitude, 1));

		// A later water contact leaves the first crash code of -3 in place.
		Play.Do("contact body WaterPlane");
		Assert.Equal(-3, global.MissionCompleted);
		Play.Do("frames 200");
		Assert.NotNull(GameObject.Find("CrashResult"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Theory]
	[InlineData("f_wing")]
	[InlineData("rr_wheel")]
	public void airframe_or_wheels_in_the_water_splash(string part)
	{
		Play.Level(1);
		// A wing or a wheel touching the water gives code -2 and creates a splash.
		Play.Do($"contact {part} WaterPlane");
		Assert.Equal(-2, global.MissionCompleted);
		Assert.Contains(Engine.Objects, o => o.name == "CrashSplash");
		Assert.False(Play.Object("fighter_model").activeSelf || Play.Object("broken_fighter0").activeSelf);
	}

	[Fact]
	public void No_crash_in_the_fly_by_from_the_connector_or_at_zero_relative_speed()
	{
		Play.Level(1, 2);
		// During the fly-by, and later from the connector or at zero relative speed, contacts do
		// not crash the jet.
		Play.Do("contact body roof 30");
		Assert.Equal(0, global.MissionCompleted);
		Play.Do("frames 460", "contact rudder connector 30", "contact body roof 0");
		Assert.Equal(1, Play.Jet.cameraState);
		Assert.Equal(0, global.MissionCompleted);
	}

	// Tutorial2 for landing, tutorial3 for refuelling.
	[Theory]
	[InlineData(1, 0, true)]
	[InlineData(1, 1, true)]
	[InlineData(1, 2, false)]
	[InlineData(2, 2, true)]
	[InlineData(2, 3, false)]
	public void Tutorials_2_and_3_show_unless_this_and_the_previous_rank_have_the_mission_unlocked(int mission, int rank, bool shown)
	{
		// Mission 1 shows its tutorial for ranks 0 and 1 but not 2, and mission 2 for rank 2 but
		// not 3.
		Play.Level(mission, 1, ("PilotCount", 1), ("PilotRank0", rank));
		Play.Do("frames 2");
		Assert.Equal(shown, Play.Object("bg").activeSelf);
	}

	[Fact]
	public void Tutorial2_steps_follow_the_approach()
	{
		Play.Level(1);
		Play.Do("frames 1");
		Assert.True(Play.Object("step0").activeSelf);
		Play.Do("send tutorial2 ContinueGame", "frames 1");
		Assert.True(Play.Object("step1").activeSelf);
		Play.Do("send HUD_NGUI OnThrottleChange 0.5", "frames 60");
		Assert.True(Play.Object("step2").activeSelf && !Play.Object("step1").activeSelf);
	}
}
