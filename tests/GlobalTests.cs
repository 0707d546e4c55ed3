/*
 * Starting with an empty PlayerPrefs file gives one rank 0 pilot, zeroed selections, and both
 * audio flags and volumes at their full defaults.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GlobalTests
{
	[Fact]
	public void With_nothing_saved_there_is_one_rank0_pilot_and_the_defaults()
	{
		Play.Start();
		Assert.Equal(0, global.Pilots.Single().rank);
		Assert.Equal((0, 0, 0), (global.CurrentPilot, global.Fighter, global.Mission));
		Assert.Equal((true, true, 1f, 1f), (global.g_UseSkybox, global.g_AudioOnOff, global.g_SoundVolume, global.g_MusicVolume));
	}
}
