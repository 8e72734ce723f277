using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player from empty saved settings and drives its scenes with typed commands.
public class GameTest {
	protected StringWriter output = new StringWriter();

	public GameTest() {
		PlayerPrefs.file = Path.GetTempFileName();
		Console.SetOut(output);
		Player.Start();
	}

	protected static void Do(params string[] commands) {
		foreach (string command in commands)
			Player.Command(command);
	}

	/// <summary>
	/// Finds the first object of that name in the current scene; when there is none, GetComponent
	/// is called on null and throws.
	/// </summary>
	protected static T Get<T>(string name) where T : Component {
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// Read back through Color32, so alpha is compared as a byte from 0 to 255.
	/// </summary>
	protected static Color32 Colour(string name) {
		return Get<Image>(name).color;
	}
}

public class MenuTests : GameTest {

	[Fact]
	public void Start_lays_out_the_menu_with_sound_on_and_play_pulsing() {
		Assert.Equal(new Vector2(1080, 720), Get<RectTransform>("Background").sizeDelta);
		Assert.Equal(new Vector3(90, 1680, 0), Get<Transform>("Sound").position);
		Assert.Equal("soundOn", Get<Image>("Sound").sprite.name);
		Assert.True(Menu.isSound);
		// After 50 frames (1 s) the Play button has grown to at least 1.1, and within 10 more
		// frames it is shrinking.
		Do("frames 50");
		float grown = Get<Transform>("Play").localScale.x;
		Assert.True(grown >= 1.1f);
		Do("frames 10");
		Assert.True(Get<Transform>("Play").localScale.x < grown);
	}

	[Fact]
	public void Sound_setting_is_saved_and_shown_after_a_restart() {
		Do("call Sound");
		Assert.Equal("soundOff", Get<Image>("Sound").sprite.name);
		// Start reads the saved file back, so the setting surviving the restart shows that the tap
		// saved it.
		Player.Start();
		Assert.Equal("soundOff", Get<Image>("Sound").sprite.name);
		Assert.False(Menu.isSound);
		Do("call Sound");
		Player.Start();
		Assert.Equal("soundOn", Get<Image>("Sound").sprite.name);
	}

	[Fact]
	public void Navigation_links_and_the_back_key_quitting_only_on_the_menu() {
		Do("call GoVK", "call GoToSS");
		Assert.Contains("open http://vk.com/example_developer", output.ToString());
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.puzzle", output.ToString());
		// Input.GetKeyDown sees a typed key only in the next frame. Escape on About leaves that
		// scene loaded, Escape on SelectLevel returns to Menu, and Escape on Menu quits.
		Do("call GoToAbout", "frames", "key Escape", "frames 2");
		Assert.Equal("About", Application.loadedLevelName);
		Do("call GoToMainMenu", "frames", "call GoToSelectLevel", "frames", "key Escape", "frames 2");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(Host.quit);
		Do("key Escape", "frames");
		Assert.True(Host.quit);
		Assert.EndsWith("quit" + Environment.NewLine, output.ToString());
	}

	[Fact]
	public void Level_one_opens_the_tutorial_first_then_the_level_with_the_loading_overlay() {
		Do("call GoToSelectLevel", "frames", "call GoToLevel1", "frames");
		Assert.Equal("Tutorial", Application.loadedLevelName);
		// Saving and restarting brings the Tutorial key back from the file, so level 1 then skips
		// the tutorial.
		PlayerPrefs.SetInt("Tutorial", 1);
		PlayerPrefs.Save();
		Player.Start();
		Do("call GoToSelectLevel", "frames", "call GoToLevel1");
		// The overlay appears and the loader turns within the tap's own frame, before the next
		// frame loads the level.
		Assert.True(Get<Image>("LoadBack").enabled && Get<Image>("Loading").enabled);
		Assert.NotEqual(0, Get<Transform>("Loading").rotation.z);
		Do("frames");
		Assert.Equal("1level", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0, "SelectLevel")]
	[InlineData(2, "SelectLevel")]
	[InlineData(3, "3level")]
	public void Later_levels_open_only_when_saved_open_level_reaches_them(int open, string scene) {
		// With no openLevel key, or with 2, level 3 stays locked and the tap leaves SelectLevel
		// loaded; with 3 it opens.
		if (open > 0)
			PlayerPrefs.SetInt("openLevel", open);
		Do("call GoToSelectLevel", "frames", "call GoToLevel3", "frames");
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void Tutorial_pages_fades_and_the_last_next_saving_and_loading_level_one() {
		Do("call GoToSelectLevel", "frames", "call GoToLevel1", "frames", "call Prev");
		Assert.Equal("tutor0", Get<Image>("Page").sprite.name);
		Assert.StartsWith("When the ball rolls down", Get<Text>("Text").text);
		Do("frames 28");
		Assert.Equal(60, Colour("Next").a);
		Assert.Equal(0, Colour("Prev").a);
		Do("frames 60");
		Assert.True(Colour("Prev").a > 50 && Colour("Next").a < 70);
		Do("frames 120");
		Assert.Equal(0, Colour("Prev").a + Colour("Next").a);
		Do("call Next", "call Next");
		Assert.Equal("tutor2", Get<Image>("Page").sprite.name);
		Assert.StartsWith("Calculates it", Get<Text>("Text").text);
		Do("call Prev");
		Assert.Equal("tutor1", Get<Image>("Page").sprite.name);
		Do("call Next", "call Next", "call Next", "call Next");
		Assert.Equal("tutor5", Get<Image>("Page").sprite.name);
		// Only the Next after the last page saves the Tutorial key.
		Assert.False(PlayerPrefs.HasKey("Tutorial"));
		Do("call Next", "frames");
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial"));
		Assert.Equal("1level", Application.loadedLevelName);
	}
}
