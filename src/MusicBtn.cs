/*
 * Keeps a music button in step with AppController.isMusic: Start tints it white when music is on
 * and dark grey when off, and MusicOff flips the flag while stopping or playing the AudioSource on
 * musicClip.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicBtn : MonoBehaviour {

	public GameObject musicClip;
	public static bool music = true;
	public Sprite PlaySprite;



	/// <summary>
	/// Only sets the look to match the flag; the music itself is neither started nor stopped here.
	/// </summary>
	void Start()
	{
		if (AppController.isMusic)
		{
			this.GetComponent<Image>().sprite = PlaySprite ;
			GetComponent<Image> ().color = Color.white;
		} else
		{
			GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1f);
		}

	}

	public void MusicOff()
	{

		if (AppController.isMusic)
		{
			musicClip.GetComponent<AudioSource>().Stop();
			AppController.isMusic = false;
			GetComponent<Image> ().color = new Color (0.3f, 0.3f, 0.3f, 1f);
		} else
		{
			musicClip.GetComponent<AudioSource>().Play();
			AppController.isMusic = true;
			this.GetComponent<Image>().sprite = PlaySprite;
			GetComponent<Image> ().color = Color.white;
		}
	}
}
