/*
 * Drives the menu scenes Boot, StartSurface, ChooseLevel, Loading, Help and ChangeScene through
 * console commands and checks the markers they print for scene loads, sounds, links and quitting,
 * along with component values read back by path. Settings and grades go through PlayerPrefs, and
 * FirstRun resets the in-memory settings so a test can tell values read back from storage from
 * values left in memory. Waits are in scene seconds, while the Help tests move the mouse in screen
 * pixels and read page positions in world units.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	int[] Stars(string button)
	{
		// Reads the sprite ids of a level button's three stars, in order.
		return new[] { 1, 2, 3 }.Select(i => Part<tk2dSprite>(button + "/Star" + i).spriteId).ToArray();
	}

	[Fact]
	public void Boot_keeps_the_music_and_opens_the_start_screen_with_sound_and_music_on()
	{
		string printed = Run("load Boot", "wait 0.04");
		// The start screen loads before the menu music plays, and carriage returns are dropped
		// because lines end with the platform's newline.
		Assert.Contains("[scene] StartSurface\n[sound] MenuMusic", printed.Replace("\r", ""));
		Assert.Equal("True", Get("GameData.isOnSound"));
		Assert.Equal("True", Get("GameData.isOnBgm"));
		// The music from Boot survives a visit to Help and a reload of the start screen, which
		// takes it as its own music and keeps it playing.
		Run("load Help", "load StartSurface");
		Assert.Same(Part<AudioSource>("MenuMusic"), Part<StartSurfaceControl>("StartSurface").bgMusic);
		Assert.Equal("True", Get("MenuMusic AudioSource.isPlaying"));
	}

	[Fact]
	public void Start_screen_buttons_open_their_scenes_and_pages_and_react_to_the_pointer()
	{
		StartScreen();
		Assert.Contains("[scene] ChooseLevel", Run("click Start", "wait 0.02"));
		StartScreen();
		Assert.Contains("[scene] Help", Run("click Help", "wait 0.02"));
		StartScreen();
		Assert.Contains("[url] http://ads.example/moregames", Run("click MoreGames"));
		Assert.Contains("[quit]", Run("click Quit"));
		// Escape quits only when the platform is Android, and the base sets Windows.
		Assert.DoesNotContain("[quit]", Run("key Escape", "wait 0.02"));
		Assert.Contains("[quit]", Run("set Application.platform Android", "key Escape", "wait 0.02"));
		// Pointer exit shrinks a button to 0.8, and pointer enter plays its sound and restores 1.
		Run("send Start OnMouseExit");
		Assert.Equal(0.8f, At("Start").localScale.x);
		Assert.Contains("[sound] Start", Run("send Start OnMouseEnter"));
		Assert.Equal(1f, At("Start").localScale.x);
	}

	[Fact]
	public void Settings_slide_flip_mute_save_and_are_read_back_at_the_next_start()
	{
		StartScreen();
		// The settings panel slides to y -2.5 within 0.6 s, and a second click slides it back to
		// -4.5.
		Run("click SettingButton", "wait 0.6");
		Assert.Equal(-2.5f, At("SettingPanel").localPosition.y, 3);
		Run("click SettingButton", "wait 0.6");
		Assert.Equal(-4.5f, At("SettingPanel").localPosition.y, 3);
		// Sound off sets the flag and shows the off icon, while music off mutes the menu music.
		Run("click SoundButton", "click MusicButton");
		Assert.Equal("False", Get("GameData.isOnSound"));
		Assert.Equal("True", Get("MenuMusic AudioSource.mute"));
		Assert.True(At("SoundOff").gameObject.activeSelf);
		// Resetting the flags to on first means the False read after the reload can only come from
		// the saved settings.
		FirstRun();
		Run("load StartSurface", "wait 0.02");
		Assert.Equal("False", Get("GameData.isOnSound"));
		Assert.Equal("False", Get("GameData.isOnBgm"));
	}

	[Fact]
	public void Saved_settings_switched_back_on_read_back_as_on()
	{
		StartScreen();
		// Each button clicked twice ends back on, and the saved sound value is 2; clearing the
		// flags before the reload shows it reads back as on and unmutes the music.
		Run("click SoundButton", "click SoundButton", "click MusicButton", "click MusicButton");
		Assert.Equal(2f, PlayerPrefs.GetFloat("SoundValue", 0));
		GameData.isOnSound = GameData.isOnBgm = false;
		Run("load StartSurface", "wait 0.02");
		Assert.Equal("True", Get("GameData.isOnSound"));
		Assert.Equal("True", Get("GameData.isOnBgm"));
		Assert.Equal("False", Get("MenuMusic AudioSource.mute"));
	}

	[Fact]
	public void Level_choice_shows_numbers_stars_and_locks_and_opens_a_level_through_loading()
	{
		PlayerPrefs.SetInt("Level1", 2);
		StartScreen();
		Run("click Start", "wait 0.04");
		// Level numbers are drawn as one sprite per digit, so button 12 shows ids 1 and 2.
		Assert.Equal("1", Get("Button_12/Digit1 tk2dSprite.spriteId"));
		Assert.Equal("2", Get("Button_12/Digit2 tk2dSprite.spriteId"));
		// The saved grade 2 for level 1 fills the first two stars.
		Assert.Equal(new[] { 1, 1, 0 }, Stars("Button_1"));
		Assert.Equal("False", Get("Button_2/Lock Renderer.enabled"));
		// Level 2 is open because level 1 has a grade, while level 3 stays locked, so clicking it
		// leaves the choice scene in place 2.1 s later.
		Assert.Equal("True", Get("Button_3/Lock Renderer.enabled"));
		Run("click Button_3", "wait 2.1");
		Assert.Equal("ChooseLevel", Application.loadedLevelName);
		// An open level first shows a loading overlay, then after 2.02 s the Loading scene, which
		// inits the ad, and after 3.1 s more the level itself.
		Run("click Button_2");
		Assert.True(At("LoadingOverlay(Clone)").gameObject.activeSelf);
		Assert.Contains("[scene] Loading\n[ad] init", Run("wait 2.02").Replace("\r", ""));
		Assert.Contains("[scene] Level2", Run("wait 3.1"));
		Assert.Equal(2, GameData.currentLevel);
	}

	[Fact]
	public void A_level_opens_only_after_a_grade_above_zero_and_debug_builds_open_all()
	{
		// A grade of 0 counts as not passed, so Button_2 stays disabled with no stars, while level
		// 3's grade of 3 opens Button_4.
		PlayerPrefs.SetInt("Level1", 0);
		PlayerPrefs.SetInt("Level3", 3);
		StartScreen();
		Run("click Start", "wait 0.04");
		Assert.Equal("False", Get("Button_2 tk2dUIItem.enabled"));
		Assert.Equal("False", Get("Button_2/Star1 Renderer.enabled"));
		Assert.Equal("True", Get("Button_4 tk2dUIItem.enabled"));
		Assert.Equal(new[] { 1, 1, 1 }, Stars("Button_3"));
		// Debug builds open every level, up to button 20.
		GameData.isDebugVersion = true;
		Run("load ChooseLevel", "wait 0.02");
		Assert.Equal("True", Get("Button_20 tk2dUIItem.enabled"));
		Assert.Equal("False", Get("Button_20/Lock Renderer.enabled"));
	}

	[Fact]
	public void Help_pages_snap_to_the_page_dragged_to_and_back_returns()
	{
		Run("load Help", "wait 0.02");
		// Dragging from x 480 to 50 and releasing snaps to the next page at x -8, one page being 8
		// units, and the page dots swap sprites.
		Run("mouse down 480 320", "wait 0.2", "mouse drag 50 320", "wait 0.1", "mouse up 50 320", "wait 0.5");
		Assert.Equal(-8f, At("Pages").position.x, 3);
		Assert.Equal(35, Part<tk2dSprite>("Dot1").spriteId);
		Assert.Equal(6, Part<tk2dSprite>("Dot2").spriteId);
		Assert.Contains("[scene] StartSurface", Run("key Escape", "wait 0.02"));
		Run("load Help", "wait 0.02");
		Assert.Contains("[scene] StartSurface", Run("click Back", "wait 0.02"));
	}

	[Theory]
	[InlineData(0, 0.2f, 100, 0f)]   // a slow drag short of half way falls back
	[InlineData(-8, 0.02f, 500, 0f)] // a flick to the right turns back a page
	[InlineData(0, 0.02f, 460, -8f)] // a flick to the left turns on
	[InlineData(0, 0.02f, 470, -0.1f)] // a flick of under 0.15 units does nothing
	public void Help_pages_snap_by_position_after_a_drag_and_by_direction_after_a_flick(float page, float hold, float releaseX, float expected)
	{
		Run("load Help", "wait 0.02");
		At("Pages").position = new Vector3(page, 0, 0);
		// Only down and up are sent, so hold time and release point decide the result: a 380 pixel
		// move over 0.2 s shifts the pages 3.8 units, short of half a page of 8, at the 0.1 units
		// per 10 pixels the last row gives.
		Run("mouse down 480 320", "wait " + hold, "mouse up " + releaseX + " 320", "wait 0.5");
		Assert.Equal(expected, At("Pages").position.x, 3);
	}

	[Fact]
	public void A_drag_stops_a_running_snap()
	{
		// A flick starts a snap that is still running 0.04 s later, and pressing again must freeze
		// the pages where they are.
		Run("load Help", "wait 0.02", "mouse down 480 320", "wait 0.02", "mouse up 440 320", "wait 0.04");
		float x = At("Pages").position.x;
		Run("mouse down 480 320", "wait 0.1");
		Assert.Equal(x, At("Pages").position.x, 3);
	}

	[Fact]
	public void Change_scene_loads_the_named_scene_showing_its_progress()
	{
		// The scene to load is passed through a static name, the progress reads 0.25 after 0.04 s,
		// and Help opens 0.06 s later.
		Run("set changeScene.changeSceneName Help", "load ChangeScene", "wait 0.04");
		Assert.Equal("0.25", Get("Progress tk2dTextMesh.text"));
		Assert.Contains("[scene] Help", Run("wait 0.06"));
	}
}
