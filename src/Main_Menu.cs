using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Main_Menu
/// </summary>
public class Main_Menu : MonoBehaviour {

	public GameObject total_words_scroll,Quit_popUp,ExitPopBg,playOfMainPage,rateOfMainPage,moreFunOfMainPage,matched_text,rate_us,mini_game_mode, chapterPanel;
	public AudioSource buttonAudioSource;
	public AudioClip buttonClickSound;
	private List<GameObject> total_words_in_list = new List<GameObject>();
	public string RateUs_Android, MoreFun_Android,RateUs_iOS, MoreFun_iOS;

	public Color[] arrayOfColors = new Color[7];
	/// <summary>
	/// Set true in Start and false by Word_Making.Start; UI_Contoller.chapters_init and Chapter_off
	/// read it to tell the main scene from the game scene.
	/// </summary>
	public static bool main_Scene_working = false;

	/// <summary>
	/// Awake runs before any Start, so the chapter and level pickers always find "Levels" saved,
	/// with at least level 1 open.
	/// </summary>
	void Awake()
	{
		if (!PlayerPrefs.HasKey("Levels"))
			PlayerPrefs.SetInt("Levels", 1);
	}
	void Start ()
	{
		ExitPopBg.SetActive(false);
		StartCoroutine("logo_Anim");
		main_Scene_working = true;
	}

	/// <summary>
	/// Plays the click source at once, then starts the cloud Animator one second later.
	/// </summary>
	IEnumerator logo_Anim()
	{
		GameObject.Find("click").GetComponent<AudioSource>().Play();

		yield return new WaitForSeconds(1f);
		GameObject.Find("cloud").GetComponent<Animator>().enabled = true;
	}

	void Update ()
	{
	}

	/// <summary>
	/// Application.Quit has no effect in the editor, only in a built player.
	/// </summary>
	public void YesButton()
	{
		click_sound();
		buttonAudioSource.PlayOneShot(buttonClickSound);
		Application.Quit();
	}
	public void NoButton()
	{
		click_sound();
		buttonAudioSource.PlayOneShot(buttonClickSound);
		ExitPopBg.GetComponent<Image>().color = Color.white;
		ExitPopBg.SetActive(false);
		if(playOfMainPage != null)
		playOfMainPage.SetActive(true);
		if (rateOfMainPage != null)
		rateOfMainPage.SetActive (true);
		if (moreFunOfMainPage != null)
		moreFunOfMainPage.SetActive (true);
	}

	/// <summary>
	/// A missing "RemoveAds" key reads as 0, so ads stay on until it is set. The first entry only
	/// arms chartBoostMainMenu, so no ad plays on it; later entries show one while the flag stays
	/// true.
	/// </summary>
	public void play_levels()
	{
		if (PlayerPrefs.GetInt("RemoveAds") == 0) {
			if (AppController.chartBoostMainMenu) {
				UtilityAds.ShowAds ();
			}
			AppController.chartBoostMainMenu = true;
		}
		print("Entered play");
		click_sound();
		Application.LoadLevel("word_Combination_without_time");
	}

	public void settings()
	{
		ExitPopBg.SetActive(true);
	}

	public void close_settings()
	{
		click_sound();
		ExitPopBg.SetActive(false);
	}

	public void Quit_popUp_func()
	{
		click_sound();
		Quit_popUp.SetActive (true);
	}

	public void yes_quit()
	{
		click_sound();
		Application.Quit();
	}

	public void no_quit()
	{
		click_sound ();
		Quit_popUp.SetActive (false);
	}

	public void off_rate_us()
	{
		click_sound();
		rate_us.SetActive (false);
	}

	public void yes_rate_us()
	{
		click_sound ();
#if UNITY_IOS
		Application.OpenURL(RateUs_iOS);
#else
		Application.OpenURL(RateUs_Android);
#endif
	}

	public void Game_Mode()
	{
		mini_game_mode.SetActive (true);
	}

	public void Closed_Mode()
	{
		mini_game_mode.SetActive (false);
	}

	public void ClosePanel()
	{
		chapterPanel.SetActive(false);
	}

	/// <summary>
	/// Builds 600 rows, numbered 1 to 600, in place of any built before. The first
	/// Unlock_string_number rows show the saved words instead, read from the zero-based keys
	/// "Unlock_string0" onwards.
	/// </summary>
	public void show_matched_words()
	{
		total_words_scroll.SetActive(true);
		foreach (GameObject row_remove in total_words_in_list)
		{
			Destroy(row_remove);
		}
		total_words_in_list.Clear();
		for (int i = 0;i <= 599;i ++)
		{
			GameObject word_row = Instantiate(matched_text,Vector3.zero,Quaternion.identity);
			total_words_in_list.Add(word_row);
			word_row.transform.GetChild(0).GetComponent<Text>().text = "" + (i+1);
			word_row.transform.SetParent(GameObject.Find("Content").transform,false);
			// Shows the unlocked count out of 600, e.g. 12 unlocked gives "12/600".
			GameObject.Find("collection_text").transform.GetChild(0).GetComponent<Text>().text = PlayerPrefs.GetInt("Unlock_string_number") + "/600";

			
			if(i < PlayerPrefs.GetInt("Unlock_string_number"))
			{
				string word_u = PlayerPrefs.GetString("Unlock_string"+i);
				word_row.transform.GetChild(0).GetComponent<Text>().text = word_u;
			}
		}
	}
	
	public void close_matched_words()
	{
		click_sound ();
		total_words_scroll.SetActive (false);
	}

	/// <summary>
	/// Needs an object named "click" with an AudioSource in the open scene.
	/// </summary>
	public void click_sound()
	{
		if (AppController.isSound) {
			GameObject.Find ("click").GetComponent<AudioSource> ().Play ();
		}
	}
}
