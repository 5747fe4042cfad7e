using UnityEngine;

public class word_matching_controller : MonoBehaviour {

	public static word_matching_controller instance;

	void Awake()
	{
		instance = this;
	}

	public void check_word(string word)
	{
	}
}
