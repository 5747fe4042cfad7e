using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Gives Word_Making the words of the level to play from Resources/levels.txt, one level a line
/// whose first word's letters go on the wheel, and checks each typed word against them.
/// </summary>
public class word_matching_controller : MonoBehaviour {

	public static word_matching_controller instance;
	string[] levels;
	int level;
	List<string> found_words = new List<string>();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays the level picked in the level list once, else the saved "Levels".
	/// </summary>
	void Start()
	{
		levels = Resources.Load<TextAsset>("levels").text.Trim().Split('\n');
		level = PlayerPrefs.GetInt("Levels");
		if (PlayerPrefs.GetInt("level_play_bool") == 1)
		{
			level = PlayerPrefs.GetInt("level_to_play");
			PlayerPrefs.SetInt("level_play_bool", 0);
		}
		Word_Making.instance.arrayOfGeneratedWords = new List<string>(levels[level - 1].Split(' '));
	}

	/// <summary>
	/// A word of the level not found yet in this play is found, and joins the collection unless it
	/// is there already. The last one ends the level: the saved level, unless the last, moves on.
	/// </summary>
	public void check_word(string word)
	{
		List<string> words = Word_Making.instance.arrayOfGeneratedWords;
		if (!words.Contains(word) || found_words.Contains(word))
			return;
		found_words.Add(word);
		print("found " + word);
		int count = PlayerPrefs.GetInt("Unlock_string_number");
		bool collected = false;
		for (int i = 0; i < count; i++)
			collected |= PlayerPrefs.GetString("Unlock_string" + i) == word;
		if (!collected)
		{
			PlayerPrefs.SetString("Unlock_string" + count, word);
			PlayerPrefs.SetInt("Unlock_string_number", count + 1);
		}
		if (found_words.Count == words.Count)
		{
			if (level == PlayerPrefs.GetInt("Levels") && level < levels.Length)
				PlayerPrefs.SetInt("Levels", level + 1);
			UI_Contoller.instance.Contine_btn_ForNextLevel.SetActive(true);
		}
	}
}
