using System.Linq;
using UnityEngine;
using Xunit;

public class GlobalTests
{
	[Fact]
	public void Initialize_reads_the_saved_settings_and_pilots_once()
	{
		Play.Start(("Fighter", 2), ("Mission", 1), ("WeatherSunRain", 2), ("WeatherDayNight", 3), ("g_UseSkybox", 0),
			("g_SoundVolume", 0.4f), ("g_MusicVolume", 0.6f), ("g_AudioOnOff", 0),
			("PilotCount", 2), ("PilotName0", "Ann"), ("PilotRank0", 3), ("PilotName1", "Bob"), ("PilotRank1", 1), ("CurrentPilot", 1));
		Assert.Equal((2, 1, 2, 3), (global.Fighter, global.Mission, global.WeatherSunRain, global.WeatherDayNight));
		Assert.Equal((false, 0.4f, 0.6f, false), (global.g_UseSkybox, global.g_SoundVolume, global.g_MusicVolume, global.g_AudioOnOff));
		Assert.Equal(new[] { "Ann 3", "Bob 1" }, global.Pilots.Select(p => p.name + " " + p.rank));
		Assert.Equal(1, global.CurrentPilot);
		Assert.True(global.g_RankSettings.Length > 3);

		PlayerPrefs.SetInt("Mission", 2);
		global.Initialize();
		Assert.Equal(1, global.Mission);
	}

	[Fact]
	public void With_nothing_saved_there_is_one_rank0_pilot_and_the_defaults()
	{
		Play.Start();
		Assert.Equal(0, global.Pilots.Single().rank);
		Assert.Equal((0, 0, 0), (global.CurrentPilot, global.Fighter, global.Mission));
		Assert.Equal((true, true, 1f, 1f), (global.g_UseSkybox, global.g_AudioOnOff, global.g_SoundVolume, global.g_MusicVolume));
		Assert.Equal((-1, -1), (global.g_LPedalControledBy, global.g_RPedalControledBy));
	}

	[Fact]
	public void SavePilots_then_a_fresh_LoadPilots_keeps_the_order_and_the_current_pilot()
	{
		Play.Start();
		global.Pilots = new[] { "C", "A", "B" }.Select((n, i) => new Pilot(n, i)).ToList();
		global.CurrentPilot = 2;
		global.SavePilots();
		global.SaveCurrentPilot();
		global.Pilots.Clear();
		global.LoadPilots();
		Assert.Equal(new[] { "C0", "A1", "B2" }, global.Pilots.Select(p => p.name + p.rank));
		Assert.Equal(2, global.CurrentPilot);
	}
}
