/*
 * Loads Main_Scene once the public time delay, in seconds, has passed after Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class splashToMain : MonoBehaviour {

	public float time;

	void Start () {
		Invoke ("Load", time);
	
	}
	
	void Load () {
	   SceneManager.LoadScene ("Main_Scene");
	}
}
