/*
 * Loads and saves the game's lasting settings and its pilot roster through PlayerPrefs, and keeps
 * them in static fields. Initialize reads each setting with a default for a missing key, builds
 * the five-entry rank table, then calls LoadPilots. Until it has run, g_RankSettings is null and
 * Pilots is only its empty initial list. Pilots are stored under indexed keys that SavePilots
 * writes and LoadPilots reads back, and SaveCurrentPilot saves the current pilot's index on its
 * own.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Static state that every part reads. Initialize runs once per run: it reads the saved settings,
/// fills the rank table and loads the pilots. Pedals start free (-1).
/// </summary>
public class global
{
	public static int Fighter;
	public static int Mission;
	public static int WeatherSunRain;
	public static int WeatherDayNight;
	public static int WeatherClearFog;
	public static bool g_UseSkybox = true;
	public static bool g_AudioOnOff = true;
	public static float g_SoundVolume = 1f;
	public static float g_MusicVolume = 1f;
	public static int g_LPedalControledBy = -1;
	public static int g_RPedalControledBy = -1;
	public static int g_Speed;
	public static int g_Altitude;
	public static int g_Timer;
	public static RankSettings[] g_RankSettings;
	public static List<Pilot> Pilots = new List<Pilot>();
	public static int CurrentPilot = -1;
	public static string LoadingLevel = "MainMenu";
	public static int TakeOffPositionIndex;
	public static bool FighterIsGrounded;
	public static bool LandedWithinHookArea;
	public static int MissionCompleted;
	public static float MissionCompletedCountingDown;
	public static float MissionCompletedCountingDownSeconds = 3f;
	public static float LandedFuelLeft;
	public static float RefueledFuelLeft;
	public static float FlightHours;
	public static int RealFlightSeconds;
	public static int SavedDay;
	public static int SavedHour;
	public static int SavedMinute;
	/// <summary>
	/// Set on the first call, so later calls to Initialize keep whatever the fields hold by then;
	/// LoadPilots can still be called alone to reread the roster.
	/// </summary>
	static bool initialized;

	public static void Initialize()
	{
		if (initialized)
		{
			return;
		}
		initialized = true;
		Fighter = PlayerPrefs.GetInt("Fighter", 0);
		Mission = PlayerPrefs.GetInt("Mission", 0);
		WeatherSunRain = PlayerPrefs.GetInt("WeatherSunRain", 0);
		WeatherDayNight = PlayerPrefs.GetInt("WeatherDayNight", 0);
		// Flags are saved as ints: any nonzero value reads as true, and a missing key gives 1, so
		// the flag is on.
		g_UseSkybox = PlayerPrefs.GetInt("g_UseSkybox", 1) != 0;
		g_SoundVolume = PlayerPrefs.GetFloat("g_SoundVolume", 1f);
		g_MusicVolume = PlayerPrefs.GetFloat("g_MusicVolume", 1f);
		g_AudioOnOff = PlayerPrefs.GetInt("g_AudioOnOff", 1) != 0;
		AudioListener.pause = !g_AudioOnOff;
		// Higher ranks get less time to take off and less fuel, and unlock landing then refuelling.
		g_RankSettings = new RankSettings[] {
			new RankSettings(120f, 0.5f, 0.3f, false, false),
			new RankSettings(100f, 0.4f, 0.25f, true, false),
			new RankSettings(90f, 0.35f, 0.2f, true, true),
			new RankSettings(75f, 0.3f, 0.15f, true, true),
			new RankSettings(60f, 0.25f, 0.1f, true, true),
		};
		LoadPilots();
	}

	/// <summary>
	/// With no pilot saved there is one rank-0 pilot, and he is current.
	/// </summary>
	public static void LoadPilots()
	{
		Pilots = new List<Pilot>();
		int count = PlayerPrefs.GetInt("PilotCount", 0);
		for (int i = 0; i < count; i++)
		{
			// Index i uses the keys PilotName+i and PilotRank+i, so a count of 2 reads PilotName0,
			// PilotRank0, PilotName1 and PilotRank1; each missing key falls back to the name
			// "Pilot" or to rank 0.
			Pilots.Add(new Pilot(PlayerPrefs.GetString("PilotName" + i, "Pilot"), PlayerPrefs.GetInt("PilotRank" + i, 0)));
		}
		if (Pilots.Count == 0)
		{
			Pilots.Add(new Pilot("Pilot", 0));
		}
		CurrentPilot = PlayerPrefs.GetInt("CurrentPilot", 0);
	}

	public static void SavePilots()
	{
		// Keys above the new count stay in PlayerPrefs but are never read back, since LoadPilots
		// stops at PilotCount.
		PlayerPrefs.SetInt("PilotCount", Pilots.Count);
		for (int i = 0; i < Pilots.Count; i++)
		{
			PlayerPrefs.SetString("PilotName" + i, Pilots[i].name);
			PlayerPrefs.SetInt("PilotRank" + i, Pilots[i].rank);
		}
	}

	public static void SaveCurrentPilot()
	{
		PlayerPrefs.SetInt("CurrentPilot", CurrentPilot);
	}
}
