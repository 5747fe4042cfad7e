/*
 * Toggles AppController.isSound from a button and tints its Image white when on and grey when off.
 * The click_sound methods read that flag before they play a click.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundBtn : MonoBehaviour {

	public Sprite PlaySprite;



	void Start()
	{
		if (AppController.isSound)
		{
			GetComponent<Image> ().color = Color.white;
		} else
		{
			GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1f);
		}

	}
	
	public void MusicOff()
	{
		
		if (AppController.isSound)
		{
			AppController.isSound = false;
			GetComponent<Image> ().color = new Color (0.5f, 0.5f, 0.5f, 1f); 
		} else 
		{
			AppController.isSound = true;
			this.GetComponent<Image>().sprite = PlaySprite;
			GetComponent<Image> ().color = Color.white;
		}
	}
}
