/*
 * Drives the game through Player.run exactly as standard-input lines would, then checks the
 * scene's objects, PlayerPrefs and console output. The constructor captures the console, wipes
 * saved prefs and static flags and loads Main_Scene, so every test starts from the same state; a
 * test then issues commands and moves game time with wait, since invokes and coroutines run only
 * as time passes. The helpers search like GameObject.Find, so a null result means the object is
 * missing or inactive. Level data comes from the same levels.txt the game loads.
 */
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
	/// <summary>
	/// Debug.Log and print write to the console, so this buffer collects every log line and ad
	/// notice.
	/// </summary>
	StringWriter output = new StringWriter();
	bool quit;

	public Jobs()
	{
		Console.SetOut(output);
		// quitting is static, so handlers from earlier test instances stay subscribed but set only
		// their own flags.
		Application.quitting += () => quit = true;
		// DeleteAll also rewrites PlayerPrefs.txt empty, so nothing saved by an earlier test or
		// run survives.
		PlayerPrefs.DeleteAll();
		AppController.isMusic = AppController.isSound = true;
		AppController.chartBoostMainMenu = false;
		// No tiles exist in Main_Scene, so clearing the instance keeps an earlier test's game
		// scene from answering the tiles helper.
		char_btn_for_wordMaking.instance = null;
		Player.register();
		SceneManager.LoadScene("Main_Scene");
	}

	/// <summary>
	/// Player.run logs exceptions instead of throwing, so a failing command shows up only through a
	/// later assertion.
	/// </summary>
	static void run(params string[] lines) => Array.ForEach(lines, Player.run);
	static GameObject find(string name) => GameObject.Find(name);
	static T find<T>(string name) => find(name).GetComponent<T>();
	static string text(Transform t) => t.GetChild(0).GetComponent<Text>().text;
	static List<Collider2D> tiles => char_btn_for_wordMaking.instance.arrayOfButtons;
	static List<string> words => Word_Making.instance.arrayOfGeneratedWords;
	/// <summary>
	/// Reads each tile's child-0 letter for the first total_characters_Inword tiles, in list order.
	/// </summary>
	static string wheel => string.Concat(tiles.Take(Word_Making.total_characters_Inword).Select(t => t.transform.GetChild(0).GetComponent<TextMesh>().text));
	static string[][] levels => File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "levels.txt")).Select(l => l.Split(' ')).ToArray();
	/// <summary>
	/// The second of waiting lets invokes and coroutines due within it run.
	/// </summary>
	static void play() => run("Main_Menu.play_levels", "wait 1");

	/// <summary>
	/// An empty word yields a line whose trailing space Trim removes, so run receives no argument
	/// and ChangeType passes null.
	/// </summary>
	static void type(IEnumerable<string> typed) => run(typed.Select(w => "Word_Making.Returning_word_typed " + w).ToArray());

	static void assert_on_circle()
	{
		for (int i = 0; i < wheel.Length; i++)
		{
			// Tile i should sit at angle i times 2π over the letter count on a circle of radius
			// 1.5 centred at (0, -2.5): for four letters, tile 0 at (0, -1) and tile 1 at (1.5,
			// -2.5).
			float angle = i * 2 * MathF.PI / wheel.Length;
			// The third argument compares to three decimal places.
			Assert.Equal(1.5f * MathF.Sin(angle), tiles[i].transform.position.x, 3);
			Assert.Equal(-2.5f + 1.5f * MathF.Cos(angle), tiles[i].transform.position.y, 3);
		}
	}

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
		// No ad on the first entry; the second, after home, shows one.
		Assert.DoesNotContain("Ad shown", output.ToString());
		run("UI_Contoller.home_btn", "Main_Menu.play_levels");
		Assert.Contains("Ad shown", output.ToString());
		PlayerPrefs.SetInt("RemoveAds", 1);
		// Clearing the buffer keeps the earlier notice from satisfying the next check.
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
		// Hiding the main buttons first proves NoButton shows them again.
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
		run("UI_Contoller.chapters_init");
		Assert.Equal(50, find("chapter_scroll").transform.Cast<Transform>().Count());
		run("UI_Contoller.Chapter_off");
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
		// Stopping the source first means isPlaying reports only the next click.
		find<AudioSource>("click").Stop();
		run("Main_Menu.click_sound");
		Assert.False(find<AudioSource>("click").isPlaying);
		run("SoundBtn.MusicOff", "Main_Menu.click_sound");
		Assert.True(find<AudioSource>("click").isPlaying);
		Assert.Equal(Color.white, find<Image>("SoundBtn").color);
	}

	[Fact]
	public void level_start_puts_the_first_word_on_the_wheel_in_the_saved_theme()
	{
		play();
		string word = levels[0][0];
		Assert.Equal(word, wheel);
		for (int i = 0; i < tiles.Count; i++)
			Assert.Equal(i < word.Length, tiles[i].gameObject.activeSelf);
		Assert.Equal(word.Select(c => "Bubble " + c), tiles.Take(word.Length).Select(t => t.GetComponent<SpriteRenderer>().sprite.name));
		assert_on_circle();
	}

	[Fact]
	public void shuffle_gathers_the_tiles_and_puts_them_back_in_a_random_order()
	{
		play();
		string first = wheel;
		// Up to twenty shuffles, since a random order can repeat the current one; all twenty
		// repeating is very unlikely.
		for (int i = 0; i < 20 && wheel == first; i++)
		{
			run("Word_Making.shuffle_btn_func");
			// Straight after a shuffle, before time passes, the first tile is gathered at y -2.12.
			Assert.Equal(-2.12f, tiles[0].transform.position.y);
			run("wait 1");
			Assert.Equal(first.OrderBy(c => c), wheel.OrderBy(c => c));
			assert_on_circle();
		}
		Assert.NotEqual(first, wheel);
	}

	[Fact]
	public void words_of_the_level_are_found_once_and_the_last_ends_the_level()
	{
		play();
		// A real word, an unknown one, an empty one and the real word again: only one collection
		// entry may result.
		type(new[] { levels[0][1], "XYZ", "", levels[0][1] });
		Assert.Equal(levels[0][1], PlayerPrefs.GetString("Unlock_string0"));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock_string_number"));
		Assert.Null(find("Contine_btn_ForNextLevel"));
		// Typing the whole level repeats the word found above, which must be ignored.
		type(levels[0]);
		Assert.Equal(2, PlayerPrefs.GetInt("Unlock_string_number"));
		Assert.Equal(2, PlayerPrefs.GetInt("Levels"));
		run("UI_Contoller.Continue_to_Next_Level", "wait 1");
		Assert.Equal(levels[1], words);
	}

	[Fact]
	public void a_word_collected_in_an_earlier_play_is_not_collected_again()
	{
		play();
		type(levels[0].Take(1));
		run("UI_Contoller.home_btn");
		play();
		type(levels[0].Take(1));
		Assert.Equal(1, PlayerPrefs.GetInt("Unlock_string_number"));
	}

	[Fact]
	public void the_last_level_stays_the_saved_level_when_done()
	{
		// 250 is the last line of levels.txt, as the data test checks.
		PlayerPrefs.SetInt("Levels", 250);
		play();
		type(levels[249]);
		Assert.Equal(250, PlayerPrefs.GetInt("Levels"));
		Assert.NotNull(find("Contine_btn_ForNextLevel"));
	}

	[Fact]
	public void a_picked_level_plays_once_and_done_leaves_the_saved_level()
	{
		PlayerPrefs.SetInt("Levels", 13);
		// Five levels a chapter puts Level 12 in Chapter 3; select sets the EventSystem's current
		// selection by object name before each click.
		run("UI_Contoller.chapters_init", "select Chapter 3", "UI_Contoller.chapters_click", "select Level 12", "UI_Contoller.levels_click");
		Assert.Equal(12, PlayerPrefs.GetInt("level_to_play"));
		Assert.Equal(levels[11], words);
		type(levels[11]);
		Assert.Equal(13, PlayerPrefs.GetInt("Levels"));
		// The picked level leaves the saved level at 13, so the next plain play starts level 13.
		run("UI_Contoller.home_btn", "Main_Menu.play_levels");
		Assert.Equal(levels[12], words);
	}

	[Fact]
	public void collection_lists_the_found_words_first()
	{
		PlayerPrefs.SetString("Unlock_string0", "OWN");
		PlayerPrefs.SetInt("Unlock_string_number", 1);
		// Showing, closing and showing again checks that reopening doesn't add a second set of
		// entries.
		run("Main_Menu.show_matched_words", "Main_Menu.close_matched_words", "Main_Menu.show_matched_words");
		Transform content = find("Content").transform;
		Assert.Equal(600, content.Cast<Transform>().Count());
		// The found word comes first; the other entries show their number.
		Assert.Equal(new[] { "OWN", "2", "600" }, new[] { 0, 1, 599 }.Select(i => text(content.GetChild(i))));
		Assert.Equal("1/600", text(find("collection_text").transform));
		run("Main_Menu.close_matched_words");
		Assert.Null(find("total_words_scroll"));
	}

	[Fact]
	public void each_level_holds_distinct_words_made_from_its_first_words_letters()
	{
		Assert.Equal(250, levels.Length);
		// At most 600 words in all, the size of the collection list.
		Assert.InRange(levels.Sum(l => l.Length), 1, 600);
		foreach (string[] level in levels)
		{
			Assert.InRange(level.Length, 2, 3);
			Assert.InRange(level[0].Length, 3, 7);
			Assert.Equal(level.Length, level.Distinct().Count());
			foreach (string word in level)
			{
				Assert.Matches("^[A-Z]+$", word);
				// Each word must be spellable from the first word's letters, each used at most
				// once: for OWN and NOW, O leaves WN, W leaves N and N leaves nothing.
				string left = level[0];
				foreach (char c in word)
				{
					Assert.Contains(c, left);
					left = left.Remove(left.IndexOf(c), 1);
				}
			}
		}
	}

	[Fact]
	public void chapter_list_opens_the_chapters_up_to_the_saved_level_and_locks_the_tiles()
	{
		// With five levels a chapter, saved level 10 opens chapters 1 and 2 and leaves chapter 3
		// locked.
		PlayerPrefs.SetInt("Levels", 10);
		play();
		run("UI_Contoller.chapters_btn");
		Transform scroll = find("chapter_scroll").transform;
		Assert.Equal(50, scroll.Cast<Transform>().Count());
		Assert.Equal("Chapter 50", text(scroll.GetChild(49)));
		Assert.Equal(new[] { true, true, false }, new[] { 0, 1, 2 }.Select(i => scroll.GetChild(i).GetChild(1).GetComponent<Button>().enabled));
		Assert.Equal(Color.white, scroll.GetChild(1).GetComponent<Image>().color);
		Assert.All(tiles, t => Assert.False(t.enabled));
		run("UI_Contoller.Chapter_off");
		Assert.Null(find("chapter_grid"));
		Assert.All(tiles, t => Assert.True(t.enabled));
	}

	[Fact]
	public void a_chapter_shows_its_levels_open_up_to_the_saved_level()
	{
		PlayerPrefs.SetInt("Levels", 13);
		run("UI_Contoller.chapters_init");
		Transform scroll = find("level_scroll").transform;
		IEnumerable<string> open(int chapter)
		{
			run("select Chapter " + chapter, "UI_Contoller.chapters_click");
			Assert.Equal(5, scroll.Cast<Transform>().Count());
			return scroll.Cast<Transform>().Select(t => t.GetChild(1)).Where(b => b.GetComponent<Button>().enabled).Select(b => b.name).ToList();
		}
		Assert.Equal(new[] { "Level 11", "Level 12", "Level 13" }, open(3));
		// Opening a level list puts chapter_move at x -7.45; Show_chapters_again puts it at -0.09.
		Assert.Equal(-7.45f, find("chapter_move").transform.position.x);
		Assert.Empty(open(4));
		Assert.Equal(5, open(2).Count());
		run("UI_Contoller.Show_chapters_again");
		Assert.Equal(-0.09f, find("chapter_move").transform.position.x);
	}

	[Fact]
	public void game_popups_open_and_close_and_lock_the_tiles_under_them()
	{
		play();
		// Each entry: open command, close command, popup name, and whether the tiles are enabled
		// while it is open and after it closes.
		var popups = new[] {
			("like_popUp_func", "yes_like", "like_popUp", true, true), ("like_popUp_func", "no_like", "like_popUp", true, true),
			("menu_btn", "close_menu", "menu_popUp", false, true), ("setting_btn", "close_settings", "settings_popUp", false, true),
			("parchase_coins_btn", "parchase_coins_btn_close", "in_app_parchase", false, true), ("Quit_popUp_func", "no_quit", "quit_popUp", false, false) };
		foreach (var (open, close, popup, tiles_on_open, tiles_on_close) in popups)
		{
			run("UI_Contoller." + open);
			Assert.NotNull(find(popup));
			Assert.All(tiles, t => Assert.Equal(tiles_on_open, t.enabled));
			run("UI_Contoller." + close);
			Assert.Null(find(popup));
			Assert.All(tiles, t => Assert.Equal(tiles_on_close, t.enabled));
		}
		run("UI_Contoller.yes_quit");
		Assert.True(quit);
	}

	[Fact]
	public void home_opens_the_main_scene()
	{
		play();
		GameObject music = find("bgMusic");
		run("UI_Contoller.home_btn");
		Assert.NotNull(find("cloud"));
		// A fresh load builds a new bgMusic object rather than keeping the old one.
		Assert.NotSame(music, find("bgMusic"));
	}

	[Fact]
	public void a_chosen_theme_is_marked_and_dresses_the_next_level()
	{
		play();
		run("UI_Contoller.OpenTheemsDialogBox", "UI_Contoller.CloseTheemsDialogBox");
		Assert.Null(find("TheemsObj_Panel"));
		run("UI_Contoller.OpenTheemsDialogBox", "select Bubble", "UI_Contoller.SelectTheemS 0");
		run("UI_Contoller.OpenTheemsDialogBox", "select Snow", "UI_Contoller.SelectTheemS 3");
		Assert.Null(find("TheemsObj_Panel"));
		Assert.Equal(3, PlayerPrefs.GetInt("SelectedTheems"));
		// Only the selected theme, index 3, has alpha 136/255; the others stay at 1.
		Assert.Equal(new[] { 1, 1, 1, 136 / 255f, 1 }, UI_Contoller.instance.theemschild.Select(t => t.GetComponent<Image>().color.a));
		run("UI_Contoller.Continue_to_Next_Level", "wait 1");
		// The theme applies from the next level built.
		Assert.StartsWith("Snow ", tiles[0].GetComponent<SpriteRenderer>().sprite.name);
	}

	[Fact]
	public void spin_shows_the_wheel_and_its_button()
	{
		play();
		run("UI_Contoller.spin_btn_func");
		Assert.NotNull(find("spin_ui"));
		Assert.NotNull(find("tap_to_start_spin"));
	}

	[Fact]
	public void rate_us_opens_the_rate_page()
	{
		run("Main_Menu.yes_rate_us");
		Assert.Contains("Opening https://play.example/rate", output.ToString());
	}
}
