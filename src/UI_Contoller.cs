/*
 * Drives the game scene's popups and the chapter and level pickers. Opening a popup locks the
 * word-making buttons through line_functionality_off, and closing it unlocks them again.
 * chapters_init builds 50 chapter entries and opens those reached by the saved "Levels" value. A
 * chapter click builds that chapter's five level entries, opens the reached ones and slides the
 * picker across; a level click saves the chosen level to PlayerPrefs and reloads the game scene.
 * The click handlers tell which entry was pressed from the name of EventSystem's selected object,
 * so entry names must keep the "Chapter n" and "Level n" form.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UI_Contoller : MonoBehaviour {


	public GameObject menu_popUp, settings_popUp,quit_popUp,like_popUp,Contine_btn_ForNextLevel;
	// The chapter and level pickers.
	public GameObject chapter_prefab,level_prefab,parent_chapter_scroll,parent_level_scroll,chapter_grid;


	public GameObject in_app_parchase,spin_ui,spin_btn;
	/// <summary>
	/// Set in Start, so it is still null for any caller that runs before this Start.
	/// </summary>
	public static UI_Contoller instance = null;

	/// <summary>
	/// Parsed from the clicked level's name in levels_click and also saved under "level_to_play".
	/// </summary>
	public static int level_no_play;

	public List<GameObject> Levels = new List<GameObject>();
	private List<GameObject> chapters_list=new List<GameObject>();
	public List<GameObject> levels_list=new List<GameObject>();
	/// <summary>
	/// Set true when a level is picked from the level picker; nothing in this class sets it back.
	/// </summary>
	public static bool chapters_ui;
	void Start () {

		instance = this;

	}
	
	void Update () {
		
	}

	/// <summary>
	/// Called as a popup opens, so the word-making buttons stop responding under it;
	/// line_functionality_on re-enables them on close.
	/// </summary>
	public void line_functionality_off()
	{
		for (int i = 0; i < char_btn_for_wordMaking.instance.arrayOfButtons.Count; i++) 
		{
			char_btn_for_wordMaking.instance.arrayOfButtons [i].enabled = false;
		}
	}

	public void line_functionality_on()
	{
		for (int i = 0; i < char_btn_for_wordMaking.instance.arrayOfButtons.Count; i++) 
		{
			char_btn_for_wordMaking.instance.arrayOfButtons [i].enabled = true;
		}
	}
	public void menu_btn()
	{
		click_sound();

		line_functionality_off();
		Debug.Log("Exit Button Pressed");
		menu_popUp.SetActive(true);

		print("Entered setting");
	}

	public void close_menu()
	{
		click_sound();
		line_functionality_on();
		Debug.Log("Exit Button Pressed");
		menu_popUp.SetActive(false);

		print("Entered setting");
	}

	public void home_btn()
	{
		click_sound();


		// The "bgMusic" object is destroyed before Main_Scene is loaded, so that object is not
		// carried into the menu.
		GameObject.Destroy(GameObject.Find("bgMusic"));
		Application.LoadLevel("Main_Scene");
	}

	public void chapters_btn()
	{
		chapters_init();
	}

	public void setting_btn()
	{
		click_sound();
		line_functionality_off();
		Debug.Log("Exit Button Pressed");
		menu_popUp.SetActive(false);
		settings_popUp.SetActive (true);

		print("Entered setting");
	}

	public void close_settings()
	{
		click_sound();
		line_functionality_on();
		settings_popUp.SetActive (false);
	}

	public void Quit_popUp_func()
	{
		click_sound();
		line_functionality_off();
		settings_popUp.SetActive (false);
		quit_popUp.SetActive (true);
	}

	public void yes_quit()
	{
		Application.Quit();
		click_sound();
	}

	public void no_quit()
	{
		click_sound();
		quit_popUp.SetActive (false);
	}

	public void like_popUp_func()
	{
		click_sound();
		like_popUp.SetActive (true);
	}

	public void yes_like()
	{
		click_sound();
		like_popUp.SetActive (false);
	}

	public void no_like()
	{
		click_sound();
		like_popUp.SetActive (false);
	}

	public void parchase_coins_btn()
	{
		click_sound();
		line_functionality_off();
		in_app_parchase.SetActive(true);
	}

	public void parchase_coins_btn_close()
	{
		click_sound();
		line_functionality_on();
		in_app_parchase.SetActive(false);
	}


	public void Continue_to_Next_Level()
	{
		click_sound();
		Application.LoadLevel("word_Combination_without_time");
	}

	public void chapters_init()
	{
		click_sound();
		// main_Scene_working is true in the main menu, so the word-making buttons are locked only
		// when the picker opens over the game scene; Chapter_off unlocks them under the same test.
		if (!Main_Menu.main_Scene_working) {
			line_functionality_off ();
		}
		chapter_grid.SetActive (true);
		print("im chapters btn");
		// Destroying the earlier entries first keeps repeated opens from stacking duplicate
		// chapters.
		foreach (GameObject chapter_remove in chapters_list) 
		{
			Destroy (chapter_remove);
		}
		chapters_list.Clear ();
		// Always builds 50 chapters of 5 levels each, in place of any built before.
		for (int i = 0; i < 50; i++) 
		{
			GameObject chapter = Instantiate(chapter_prefab,Vector3.zero,Quaternion.identity);
			chapters_list.Add(chapter);
			int chapter_no = (i + 1);
			chapter.transform.GetChild(0).GetComponent<Text>().text = "Chapter "+ chapter_no;
			chapter.transform.GetChild(1).name = ("Chapter "+ chapter_no);
		}

		// The new entries are reparented by tag rather than from chapters_list, so every object
		// tagged chapters_ui_elements except the one named Chapter_prefab ends up under
		// parent_chapter_scroll.
		GameObject[] chapters_ui_elements = GameObject.FindGameObjectsWithTag ("chapters_ui_elements");
		foreach (GameObject ui_elements in chapters_ui_elements) 
		{
			if (GameObject.Find ("Chapter_prefab") != ui_elements) 
			{
				ui_elements.transform.SetParent(parent_chapter_scroll.transform ,false );
			}
		}
		// Chapter k holds levels 5k-4 to 5k: integer division, e.g. Levels 7 gives 6/5+1 = 2 open
		// chapters, Levels 5 gives 1 and Levels 250 gives 50.
		int chapters_unlocked = (((PlayerPrefs.GetInt ("Levels")-1)/5)+1);

		print ("level unlocked..." + chapters_unlocked);
		// Entries past chapters_unlocked keep whatever button and colour state the prefab gives
		// them.
		for (int i = 0; i < chapters_unlocked; i++) {
			if (i == 0) 
			{
				chapters_list [i].transform.GetChild (1).GetComponent<Button> ().enabled = true;
				chapters_list [i].GetComponent<Image> ().color = Color.white;
			} else if (i > 0) 
			{
				chapters_list [i].transform.GetChild (1).GetComponent<Button> ().enabled = true;
				chapters_list [i].GetComponent<Image> ().color = Color.white;
			} 
		}
	}

	public void chapters_click()
	{
		click_sound();


		foreach (GameObject level_remove in levels_list) 
		{
			Destroy (level_remove);
		}
		levels_list.Clear ();
		// The pressed button is a chapter entry's second child, renamed "Chapter n" in
		// chapters_init, so its name tells which chapter was clicked.
		GameObject current_ob = EventSystem.current.currentSelectedGameObject;
		for (int i = 0; i < 50; i++) {
			int k = i + 1;
			if (current_ob.name == "Chapter " + k) 
			{

				print ("cLICKED BUTTON..." + i);

				// Chapter k covers levels 5k-4 to 5k; for example, chapter 3 gives lower 11 and
				// upper 15.
				int upper = k * 5;
				int lower = upper - 4;
				for (int count = lower; count <= upper; count++) 
				{
					print("i am instatiation");
					GameObject level = Instantiate(level_prefab,Vector3.zero,Quaternion.identity);
					levels_list.Add(level);
					level.transform.GetChild(0).GetComponent<Text>().text = "Level "+ count;
					level.transform.GetChild(1).name = ("Level "+ count);
				}

				GameObject[] levels_ui_elements = GameObject.FindGameObjectsWithTag ("levels_ui_elements");
				foreach (GameObject ui_elements in levels_ui_elements) 
				{
					if (GameObject.Find ("level_1") != ui_elements) 
					{
						ui_elements.transform.SetParent(parent_level_scroll.transform ,false );
					}
				}

				int level_unlocked = PlayerPrefs.GetInt ("Levels");
				print (".............INTIAL="+lower +" .......last="+upper+" .........level_unlocked"+level_unlocked);
				// In a partly reached chapter, entries 0 to level_unlocked - lower are opened:
				// with lower 11 and Levels 13, j runs from 0 to 2, which opens levels 11 to 13.
				if (upper > level_unlocked) 
				{
					for (int j = 0; j <= (level_unlocked - lower); j++) 
					{
						levels_list [j].transform.GetChild (1).GetComponent<Button> ().enabled = true;
						levels_list [j].transform.GetChild (1).GetComponent<Image> ().color = Color.white;

						if (j == 0) 
						{
							print ("i am k 0");
						}
					}
				}
				else if (upper <= level_unlocked)
				{
					// In a fully reached chapter, all five entries (j from 0 to 4) are opened.
					for (int j = 0; j <= (upper - lower); j++) 
					{
							levels_list [j].transform.GetChild (1).GetComponent<Button> ().enabled = true;
							levels_list [j].transform.GetChild (1).GetComponent<Image> ().color = Color.white;
					}
				}
				// Slides chapter_move to x -7.45 at speed 15 so the level list comes into view;
				// Show_chapters_again moves it back to -0.09.
				iTween.MoveTo(GameObject.Find("chapter_move"),iTween.Hash("x",-7.45f,"easetype",iTween.EaseType.linear,"speed",15));
			}
		}
	}

public void levels_click()
	{
		click_sound();
		GameObject current_ob = EventSystem.current.currentSelectedGameObject;
		chapters_ui = true;
		// The pressed object is named "Level n", so the second space-separated part is the level
		// number; for example, "Level 12" gives 12.
		level_no_play = System.Convert.ToInt32(current_ob.name.Split(' ')[1]);
		// Both keys are written before the scene reloads, so the chosen level is already in
		// PlayerPrefs when the game scene loads.
		PlayerPrefs.SetInt ("level_play_bool", 1);
		PlayerPrefs.SetInt ("level_to_play", level_no_play);
		Application.LoadLevel("word_Combination_without_time");
	}

	public void Show_chapters_again()
	{
		click_sound();
		iTween.MoveTo(GameObject.Find("chapter_move"),iTween.Hash("x",-0.09f,"easetype",iTween.EaseType.linear,"speed",15));
	}

	public void Chapter_off()
	{
		click_sound();
		if (!Main_Menu.main_Scene_working) {
			line_functionality_on ();
		}
		chapter_grid.SetActive (false);
	}

	public void spin_btn_func()
	{
		spin_ui.SetActive (true);
		sping_movement.instance.tap_to_start_spin.gameObject.SetActive (true);
	}

	public void click_sound()
	{
		if (AppController.isSound) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}

	public GameObject[] theemschild;
	public GameObject TheemsObj_Panel;

	public void OpenTheemsDialogBox(){
		TheemsObj_Panel.SetActive(true);
	}

	public void CloseTheemsDialogBox(){
		TheemsObj_Panel.SetActive(false);
	}

	/// <summary>
	/// Saves theemsID under "SelectedTheems", marks the pressed entry of theemschild half
	/// transparent (alpha 136), resets every other entry to opaque, and then closes the panel.
	/// </summary>
	public void SelectTheemS(int theemsID){
		PlayerPrefs.SetInt ("SelectedTheems",theemsID);
		GameObject btn = EventSystem.current.currentSelectedGameObject;

		for(int i= 0; i < theemschild.Length;i ++){
			if (btn == theemschild [i]) {
				btn.GetComponent<Image>().color = new Color32 (255, 255, 255, 136);
			} else {
				theemschild [i].GetComponent<Image>().color = new Color32 (255, 255, 255, 255);
			}
		}
		TheemsObj_Panel.SetActive(false);
		print("tata");
	}
}
