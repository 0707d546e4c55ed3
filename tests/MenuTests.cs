/*
 * Goes through the logo, the loading scene and the main menu, checking window switching, the pilot
 * list order and how it is saved, start-button hover, and which level StartGame loads.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void the_logo_initializes_global_and_goes_through_Loading_to_MainMenu()
	{
		Play.Start(("Mission", 2));
		Assert.Equal(2, global.Mission);
		// A later Initialize does not reread the Mission pref; the value loaded at the start stays
		// 2.
		PlayerPrefs.SetInt("Mission", 1);
		global.Initialize();
		Assert.Equal(2, global.Mission);
		Play.Do("send logo loadMainMenu");
		// Every level change passes through the Loading scene, which loads global.LoadingLevel one
		// frame later.
		Assert.Equal(("Loading", "MainMenu"), (Application.loadedLevelName, global.LoadingLevel));
		Play.Do("frames 1");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void goto_buttons_switch_windows_and_colliders_and_a_shown_window_rehovers_the_selection()
	{
		Play.Start();
		Play.ToMenu();
		Collider start = Play.Object("ButtonStart").GetComponent<Collider>(), back = Play.Object("ButtonBack").GetComponent<Collider>();
		Play.Do("send ButtonPilots OnClick");
		Assert.Null(GameObject.Find("MainWindow"));
		Assert.NotNull(GameObject.Find("PilotSelectWindow"));
		// A goto button swaps the windows and enables or disables the listed colliders.
		Assert.Equal((false, true), (start.enabled, back.enabled));

		Play.Object("ButtonStart").GetComponent<UIButton>().isHovered = false;
		Play.Do("send ButtonBack OnClick");
		Assert.NotNull(GameObject.Find("MainWindow"));
		Assert.Null(GameObject.Find("PilotSelectWindow"));
		Assert.Equal((true, false), (start.enabled, back.enabled));
		// Showing the main window again re-hovers the start button, and puts the Pressed sprite at
		// depth 1.
		Assert.Equal(1, Play.Object("Pressed").GetComponent<UISprite>().depth);
		Assert.True(Play.Get<UIButton>("ButtonStart").isHovered);
		// Adding a collider to EnableButtons makes the next click enable it.
		Play.Get<ButtonGoto>("ButtonPilots").EnableButtons.Add(start);
		Play.Do("send ButtonPilots OnClick");
		Assert.True(start.enabled);
	}

	static readonly (string, object)[] PilotsABC = { ("PilotCount", 3), ("PilotName0", "A"), ("PilotRank0", 0), ("PilotName1", "B"), ("PilotRank1", 1), ("PilotName2", "C"), ("PilotRank2", 2) };

	[Fact]
	public void leaving_pilot_select_puts_the_current_pilot_first_saves_and_shows_it()
	{
		// With pilot 2 current, leaving pilot select moves C to the front and keeps A and B in
		// their order. CurrentPilot becomes 0 and the scroll bar goes back to 0.
		var prefs = Play.NewPrefs(PilotsABC.Append(("CurrentPilot", 2)).ToArray());
		Play.Start(prefs);
		Play.ToMenu();
		Play.Do("send ButtonPilots OnClick");
		Assert.Equal(new[] { "A (rank 0)", "B (rank 1)", "C (rank 2)" }, Play.Get<PilotList>("PilotSelectWindow").entries);
		Play.Get<UIScrollBar>("ScrollBar").scrollValue = 0.7f;
		Play.Do("send ButtonBack OnClick");
		Assert.Equal("CAB", string.Concat(global.Pilots.Select(p => p.name)));
		Assert.Equal(0, global.CurrentPilot);
		Assert.Equal(new[] { "C (rank 2)", "A (rank 0)", "B (rank 1)" }, Play.Object("PilotSelectWindow").GetComponent<PilotList>().entries);
		Assert.Equal(0, Play.Object("ScrollBar").GetComponent<UIScrollBar>().scrollValue);

		// Restarting on the same prefs file shows the new order was saved.
		Play.Start(prefs);
		Assert.Equal("CAB", string.Concat(global.Pilots.Select(p => p.name)));
		Assert.Equal(0, global.CurrentPilot);
	}

	[Fact]
	public void With_the_first_pilot_current_leaving_pilot_select_changes_nothing()
	{
		var prefs = Play.NewPrefs(PilotsABC.Append(("CurrentPilot", 0)).ToArray());
		Play.Start(prefs);
		Play.ToMenu();
		Play.Do("send ButtonPilots OnClick", "send ButtonBack OnClick");
		Assert.Equal("ABC", string.Concat(global.Pilots.Select(p => p.name)));
		Assert.Equal(new[] { "A (rank 0)", "B (rank 1)", "C (rank 2)" }, Play.Object("PilotSelectWindow").GetComponent<PilotList>().entries);
	}

	[Fact]
	public void the_start_button_starts_hovered_and_the_first_key_alone_unhovers_it()
	{
		Play.Start();
		Play.ToMenu();
		Play.Do("frames 15");
		var button = Play.Object("ButtonStart");
		Assert.True(button.GetComponent<UIButton>().isHovered);
		// Before any key, the start button is hovered and scaled to 1.1.
		Assert.Equal(1.1f, button.transform.localScale.x, 3);

		// The first key unhovers it, removes ButtonKeyStartHover and selects the button. Because
		// the component is gone, a later key leaves the hover as it is.
		Play.Do("key Return", "frames 15");
		Assert.False(button.GetComponent<UIButton>().isHovered);
		Assert.Null(button.GetComponent<ButtonKeyStartHover>());
		Assert.Same(button, UICamera.selectedObject);
		Assert.Equal(1f, button.transform.localScale.x, 3);

		button.GetComponent<UIButton>().isHovered = true;
		Play.Do("key Space");
		Assert.True(button.GetComponent<UIButton>().isHovered);
	}

	[Theory]
	[InlineData(0, "Level1")]
	[InlineData(1, "Level2")]
	[InlineData(2, "Level3")]
	public void start_game_loads_the_mission_level_through_loading_with_time_running(int mission, string level)
	{
		Play.Start(("Mission", mission));
		Play.ToMenu();
		// StartGame restores timeScale to 1 even from a paused state.
		Time.timeScale = 0;
		Play.Do("send ButtonStart StartGame");
		Assert.Equal(("Loading", level, 1f), (Application.loadedLevelName, global.LoadingLevel, Time.timeScale));
		Play.Do("frames 1");
		Assert.Equal(level, Application.loadedLevelName);
	}

	[Fact]
	public void Start_game_with_no_fighter_starts_nothing_and_an_unknown_mission_keeps_the_last_level()
	{
		// Fighter -1 keeps the main menu loaded.
		Play.Start(("Fighter", -1));
		Play.ToMenu();
		Play.Do("send ButtonStart StartGame");
		Assert.Equal("MainMenu", Application.loadedLevelName);

		global.Fighter = 0;
		// Mission 7 maps to no level, so the LoadingLevel set before StartGame, Level2, is the one
		// loaded.
		global.Mission = 7;
		global.LoadingLevel = "Level2";
		Play.Do("send ButtonStart StartGame", "frames 1");
		Assert.Equal("Level2", Application.loadedLevelName);
	}
}
