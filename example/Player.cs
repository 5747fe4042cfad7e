// The host's part of the game: registers the three scenes, built in code as their scene files
// would hold them (art as blank placeholder sprites), loads "Splash" and turns lines on standard
// input into clicks and passing time.
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class Player
{
	static Color grey = new Color(0.5f, 0.5f, 0.5f, 1);

	static void Main()
	{
		bool quit = false;
		// Application.Quit raises quitting, so a quit from any handler stops the read loop before
		// the next line is read.
		Application.quitting += () => quit = true;
		// Registration must come first: LoadScene looks its builder up in SceneManager.scenes and
		// an unknown name throws.
		register();
		SceneManager.LoadScene("Splash");
		for (string line; !quit && (line = System.Console.ReadLine()) != null;)
			run(line);
	}

	public static void register()
	{
		// Each entry is a builder LoadScene runs after clearing the roots, so every load makes
		// fresh objects.
		SceneManager.scenes["Splash"] = () => make("Splash").AddComponent<splashToMain>().time = 2;
		SceneManager.scenes["Main_Scene"] = main_scene;
		SceneManager.scenes["word_Combination_without_time"] = game_scene;
	}

	/// <summary>
	/// wait SECONDS, select NAME, show [NAME], or Component.method [argument]: a button's click.
	/// </summary>
	public static void run(string line)
	{
		// Splitting at most once keeps the rest as one argument: "select Chapter 3" gives the
		// command "select" and the name "Chapter 3"; a blank line leaves words[0] empty and
		// matches no branch.
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : null;
		try
		{
			if (words[0] == "wait")
				Time.Pass(float.Parse(arg));
			else if (words[0] == "select")
				EventSystem.current.currentSelectedGameObject = GameObject.Find(arg);
			else if (words[0] == "show")
				show(arg == null ? SceneManager.roots : new[] { GameObject.Find(arg).transform }, "");
			else if (words[0].Contains('.'))
			{
				string[] name = words[0].Split('.');
				// The type name is looked up without a namespace in the assembly holding
				// Main_Menu; an unknown name yields null and the next line throws, which is
				// logged.
				System.Type type = typeof(Main_Menu).Assembly.GetType(name[0]);
				MethodInfo method = type.GetMethod(name[1]);
				// Instance methods run on the first active component of that type; every parameter
				// gets the argument converted by ChangeType, so "UI_Contoller.SelectTheemS 3"
				// passes the int 3.
				method.Invoke(method.IsStatic ? null : Object.FindObjectOfType(type), method.GetParameters().Select(p => System.Convert.ChangeType(arg, p.ParameterType)).ToArray());
			}
		}
		catch (System.Exception e)
		{
			// GetBaseException unwraps the TargetInvocationException Invoke wraps around a
			// handler's error; logging instead of rethrowing keeps the input loop going.
			Debug.Log(e.GetBaseException());
		}
	}

	static void show(IEnumerable list, string indent)
	{
		// Enumerating a Transform yields its children; inactive objects are skipped with their
		// whole subtree, the same objects GameObject.Find cannot see.
		foreach (Transform t in list)
			if (t.gameObject.activeSelf)
			{
				Debug.Log(indent + t.name + string.Concat(t.gameObject.GetComponents<Component>().Select(describe)));
				show(t, indent + "\t");
			}
	}

	/// <summary>
	/// Arms are tried in order, so scripts match MonoBehaviour and print only their type name,
	/// while other behaviours also print on or off.
	/// </summary>
	static string describe(Component c) => c switch
	{
		Transform t => t.position.Equals(default(Vector3)) ? "" : " at " + t.position,
		Text t => $" \"{t.text}\"",
		TextMesh t => $" '{t.text}'",
		Image i => $" {i.color} {i.sprite?.name}".TrimEnd(),
		SpriteRenderer s => " " + s.sprite?.name,
		AudioSource a => a.isPlaying ? " playing" : " silent",
		MonoBehaviour m => " " + m.GetType().Name,
		Behaviour b => $" {b.GetType().Name} {(b.enabled ? "on" : "off")}",
		_ => ""
	};

	static GameObject make(string name, Transform parent = null, bool active = true)
	{
		GameObject g = new GameObject(name);
		g.transform.SetParent(parent, false);
		g.SetActive(active);
		return g;
	}

	static GameObject ui(string name, Transform parent, bool active = true)
	{
		GameObject g = make(name, parent, active);
		g.AddComponent<Image>();
		return g;
	}

	static void label(GameObject parent) => make("Text", parent.transform).AddComponent<Text>();

	/// <summary>
	/// Twenty-six sprites named theme plus letter, such as "Bubble A", indexed in the same A to Z
	/// order as lettercharArry.
	/// </summary>
	static Sprite[] letters(string theme) => "ABCDEFGHIJKLMNOPQRSTUVWXYZ".Select(c => new Sprite { name = theme + c }).ToArray();

	/// <summary>
	/// A chapter or level button as it looks locked: child 0 its label, child 1 the button.
	/// </summary>
	static GameObject template(string name, string tag, Transform parent)
	{
		GameObject t = ui(name, parent);
		t.tag = tag;
		t.GetComponent<Image>().color = grey;
		// Adding the label before the button is what gives them child indexes 0 and 1.
		label(t);
		GameObject button = ui("Button", t.transform);
		button.GetComponent<Image>().color = grey;
		button.AddComponent<Button>().enabled = false;
		return t;
	}

	/// <summary>
	/// What both menus share: the click and music sources, the music and sound buttons, and
	/// UI_Contoller with its popups, chapter and level pickers and theme panel.
	/// </summary>
	static UI_Contoller canvas()
	{
		make("click").AddComponent<AudioSource>();
		GameObject music = make("bgMusic");
		music.AddComponent<AudioSource>().Play();
		Transform canvas = make("Canvas").transform;
		MusicBtn music_btn = ui("MusicBtn", canvas).AddComponent<MusicBtn>();
		music_btn.musicClip = music;
		music_btn.PlaySprite = new Sprite { name = "music on" };
		ui("SoundBtn", canvas).AddComponent<SoundBtn>().PlaySprite = new Sprite { name = "sound on" };
		// UI_Contoller sits on the Canvas object itself, so main_scene's ui(..., c.transform)
		// calls parent to the canvas.
		UI_Contoller c = canvas.gameObject.AddComponent<UI_Contoller>();
		// Popups start inactive, so Find returns null for them until something activates them.
		c.menu_popUp = ui("menu_popUp", canvas, false);
		c.settings_popUp = ui("settings_popUp", canvas, false);
		c.quit_popUp = ui("quit_popUp", canvas, false);
		c.like_popUp = ui("like_popUp", canvas, false);
		c.in_app_parchase = ui("in_app_parchase", canvas, false);
		c.Contine_btn_ForNextLevel = ui("Contine_btn_ForNextLevel", canvas, false);
		c.spin_ui = ui("spin_ui", canvas, false);
		c.spin_btn = ui("spin_btn", canvas);
		c.chapter_grid = ui("chapter_grid", canvas, false);
		// Both scroll lists hang under chapter_move; the tests read its x to see which list is in
		// view.
		Transform move = make("chapter_move", c.chapter_grid.transform).transform;
		c.parent_chapter_scroll = make("chapter_scroll", move);
		c.parent_level_scroll = make("level_scroll", move);
		c.chapter_prefab = template("Chapter_prefab", "chapters_ui_elements", c.chapter_grid.transform);
		c.level_prefab = template("level_1", "levels_ui_elements", c.chapter_grid.transform);
		c.TheemsObj_Panel = ui("TheemsObj_Panel", canvas, false);
		// The order fixes each theme's index: Bubble is 0 and Snow 3, as the theme test selects
		// them.
		c.theemschild = new[] { "Bubble", "Jeans", "Leather", "Snow", "Wood" }.Select(n => ui(n, c.TheemsObj_Panel.transform)).ToArray();
		return c;
	}

	static void main_scene()
	{
		UI_Contoller c = canvas();
		make("cloud").AddComponent<Animator>().enabled = false;
		Main_Menu m = c.gameObject.AddComponent<Main_Menu>();
		m.buttonAudioSource = c.gameObject.AddComponent<AudioSource>();
		m.buttonClickSound = new AudioClip { name = "button click" };
		m.ExitPopBg = ui("ExitPopBg", c.transform);
		m.Quit_popUp = ui("Quit_popUp", c.transform, false);
		m.rate_us = ui("rate_us", c.transform, false);
		m.mini_game_mode = ui("mini_game_mode", c.transform, false);
		m.chapterPanel = c.chapter_grid;
		m.playOfMainPage = ui("play", c.transform);
		m.rateOfMainPage = ui("rate", c.transform);
		m.moreFunOfMainPage = ui("more_fun", c.transform);
		m.RateUs_Android = "https://play.example/rate";
		m.RateUs_iOS = "https://apps.example/rate";
		m.total_words_scroll = ui("total_words_scroll", c.transform, false);
		make("Content", m.total_words_scroll.transform);
		label(ui("collection_text", m.total_words_scroll.transform));
		m.matched_text = ui("matched_text", m.total_words_scroll.transform);
		label(m.matched_text);
	}

	static void game_scene()
	{
		UI_Contoller c = canvas();
		GameObject words = make("Word_Making");
		words.AddComponent<Word_Making>();
		words.AddComponent<word_matching_controller>();
		char_btn_for_wordMaking tiles = make("Tiles").AddComponent<char_btn_for_wordMaking>();
		// Seven tiles cover the longest first word a level may have, which the data test bounds at
		// seven letters.
		for (int i = 0; i < 7; i++)
		{
			GameObject tile = make("Tile " + i, tiles.transform, false);
			tile.AddComponent<SpriteRenderer>();
			make("Letter", tile.transform).AddComponent<TextMesh>();
			// The collider is the tile's entry in arrayOfButtons; its enabled flag is what the
			// tests check to see a tile locked.
			tiles.arrayOfButtons.Add(tile.AddComponent<Collider2D>());
		}
		tiles.letterspriteArray = letters("");
		tiles.Bubble_Theems_CharArray = letters("Bubble ");
		tiles.Jeans_Theems_CharArray = letters("Jeans ");
		tiles.Leather_Theems_CharArray = letters("Leather ");
		tiles.Snow_Theems_CharArray = letters("Snow ");
		tiles.Wood_Theems_CharArray = letters("Wood ");
		sping_movement spin = make("sping_movement").AddComponent<sping_movement>();
		spin.tap_to_start_spin = ui("tap_to_start_spin", spin.transform, false).AddComponent<Button>();
	}
}
