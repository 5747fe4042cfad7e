using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job through the player's scenes, from a freshly loaded Main_Scene and empty PlayerPrefs.
/// </summary>
public class Jobs
{
	StringWriter output = new StringWriter();
	bool quit;

	public Jobs()
	{
		Console.SetOut(output);
		Application.quitting += () => quit = true;
		PlayerPrefs.DeleteAll();
		AppController.isMusic = AppController.isSound = true;
		AppController.chartBoostMainMenu = false;
		Player.register();
		SceneManager.LoadScene("Main_Scene");
	}

	static void run(params string[] lines) => Array.ForEach(lines, Player.run);
	static GameObject find(string name) => GameObject.Find(name);
	static T find<T>(string name) => find(name).GetComponent<T>();
	static void play() => run("Main_Menu.play_levels", "wait 1");

	[Fact]
	public void splash_opens_the_main_scene_after_its_time()
	{
		SceneManager.LoadScene("Splash");
		run("wait 1");
		Assert.Null(find("cloud"));
		run("wait 1.5");
		Assert.NotNull(find("cloud"));
	}

	[Fact]
	public void main_menu_starts_on_level_1_and_starts_the_cloud_a_second_later()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("Levels"));
		Assert.Null(find("ExitPopBg"));
		Assert.True(find<AudioSource>("click").isPlaying);
		Assert.False(find<Animator>("cloud").enabled);
		run("wait 1");
		Assert.True(find<Animator>("cloud").enabled);
	}

	[Fact]
	public void play_shows_an_ad_from_the_second_entry_until_ads_are_removed()
	{
		play();
		Assert.NotNull(find("Tiles"));
		Assert.DoesNotContain("Ad shown", output.ToString());
		run("UI_Contoller.home_btn", "Main_Menu.play_levels");
		Assert.Contains("Ad shown", output.ToString());
		PlayerPrefs.SetInt("RemoveAds", 1);
		output.GetStringBuilder().Clear();
		run("UI_Contoller.home_btn", "Main_Menu.play_levels");
		Assert.DoesNotContain("Ad shown", output.ToString());
	}

	[Fact]
	public void settings_and_exit_popup()
	{
		run("Main_Menu.settings");
		Assert.NotNull(find("ExitPopBg"));
		run("Main_Menu.close_settings");
		Assert.Null(find("ExitPopBg"));
		string[] main_buttons = { "play", "rate", "more_fun" };
		run("Main_Menu.settings");
		Array.ForEach(main_buttons, b => find(b).SetActive(false));
		run("Main_Menu.NoButton");
		Assert.Null(find("ExitPopBg"));
		Assert.All(main_buttons, b => Assert.NotNull(find(b)));
		run("Main_Menu.YesButton");
		Assert.True(quit);
	}

	[Fact]
	public void quit_popup()
	{
		run("Main_Menu.Quit_popUp_func");
		Assert.NotNull(find("Quit_popUp"));
		run("Main_Menu.no_quit");
		Assert.Null(find("Quit_popUp"));
		run("Main_Menu.yes_quit");
		Assert.True(quit);
	}

	[Fact]
	public void panels_open_and_close()
	{
		run("Main_Menu.Game_Mode");
		Assert.NotNull(find("mini_game_mode"));
		run("Main_Menu.Closed_Mode", "UI_Contoller.chapters_init");
		Assert.Null(find("mini_game_mode"));
		Assert.NotNull(find("chapter_grid"));
		run("Main_Menu.ClosePanel");
		Assert.Null(find("chapter_grid"));
		((Main_Menu)UnityEngine.Object.FindObjectOfType(typeof(Main_Menu))).rate_us.SetActive(true);
		run("Main_Menu.off_rate_us");
		Assert.Null(find("rate_us"));
	}

	[Fact]
	public void music_button_stops_and_plays_the_music()
	{
		run("MusicBtn.MusicOff");
		Assert.False(find<AudioSource>("bgMusic").isPlaying);
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f, 1), find<Image>("MusicBtn").color);
		run("MusicBtn.MusicOff");
		Assert.True(find<AudioSource>("bgMusic").isPlaying);
		Assert.Equal(Color.white, find<Image>("MusicBtn").color);
	}

	[Fact]
	public void sound_button_silences_the_clicks()
	{
		run("SoundBtn.MusicOff");
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f, 1), find<Image>("SoundBtn").color);
		find<AudioSource>("click").Stop();
		run("Main_Menu.click_sound");
		Assert.False(find<AudioSource>("click").isPlaying);
		run("SoundBtn.MusicOff", "Main_Menu.click_sound");
		Assert.True(find<AudioSource>("click").isPlaying);
		Assert.Equal(Color.white, find<Image>("SoundBtn").color);
	}
}
