/*
 * Sets up a ring of letter buttons for a word puzzle. After short waits it reads the first
 * generated word and turns on one button per character. Each button gets the themed sprite and
 * uppercase label for its letter, and the buttons are then spaced evenly on a circle. Shuffling
 * gathers the buttons at one point, randomly reorders the shared button array and lays them out
 * again. Buttons, letters and theme sprites come from the char_btn_for_wordMaking singleton.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Linq;
using System;

public class Word_Making :MonoBehaviour
{
    public static Word_Making instance;
	 

	void Awake()
	{
		instance = this;
    }

    public List<string>arrayOfGeneratedWords = new List<string>();
    /// <summary>
    /// Static letter count shared by the layout and shuffle loops; it stays zero until
    /// word_instantiation sets it, so those loops do nothing before then.
    /// </summary>
    public static int total_characters_Inword;

    Vector3 center;

	// Use this for initialization
	void Start ()
	{
        Main_Menu.main_Scene_working = false;

        StartCoroutine(word_instantiation());

	}

    IEnumerator word_instantiation()
    {// make butons as child of this canvas
        
        yield return new WaitForSeconds(0.1f);

        // Only the first entry is used, and the list must hold at least one word by now or this
        // indexing throws.
        char[] letters = arrayOfGeneratedWords[0].ToCharArray();
        total_characters_Inword = letters.Length;


        yield return new WaitForSeconds(0.5f);

            for (int a = 0; a < letters.Length;a++) {
            // The button array needs at least as many entries as the word has letters.
            char_btn_for_wordMaking.instance.arrayOfButtons[a].gameObject.SetActive(true);


        }

        Debug.Log("total words "+total_characters_Inword);
         

      
        // apply sprite in btn according to theem
        for (int q= 0; q<letters.Length;q++) {
            for (int b = 0; b < char_btn_for_wordMaking.instance.letterspriteArray.Length; b++) {

                // if char is a char from string then first check wich theem is selecetd
                if (char_btn_for_wordMaking.instance.lettercharArry[b].ToString() == letters[q].ToString().ToUpper()) {

                    Sprite[] theemSelectedCharArray = ApplySelectedTheems_CharArray();

                    // it will return SPRITE[] 
           char_btn_for_wordMaking.instance.arrayOfButtons[q].GetComponent<SpriteRenderer>().sprite = theemSelectedCharArray[b];
                }

                char_btn_for_wordMaking.instance.arrayOfButtons[q].transform.GetChild(0).GetComponent<TextMesh>().text = letters[q].ToString().ToUpper();

       
            }

        }
        positioning_shuffle_chars();
    }

    public static void Returning_word_typed(string str)
    {
        Debug.Log("word entered      "+str);
        //  call word checking script and pass inserted word
        word_matching_controller.instance.check_word(str);
    }
  
 
    void positioning_shuffle_chars() {

        Debug.Log("inn");
        center = new Vector3(0, -2.5f, -1.3f); 
        // Five letters give a 72 degree step, which places buttons at 0, 72, 144, 216 and 288
        // degrees.
        float angle = 360f / total_characters_Inword;
        for (int a = 0; a < total_characters_Inword; a++)
        {
            Debug.Log("angle    "+angle);
            float angleN = a * angle;
            Vector3 pos = PointOnCircle(center, 1.5f, angleN);
           char_btn_for_wordMaking.instance.arrayOfButtons[a].transform.position = pos;
        }
    }

    Vector3 PointOnCircle(Vector3 center, float radius, float ang)
    {
        Vector3 pos;
        // Sine on x and cosine on y measure angles clockwise from the top, so 0 degrees lands at
        // center.y + radius and 90 degrees lands to the right.
        pos.x = center.x + radius * Mathf.Sin(ang * Mathf.Deg2Rad);
        pos.y = center.y + radius * Mathf.Cos(ang * Mathf.Deg2Rad);
        pos.z = center.z;
        return pos;
    }
    public void shuffle_btn_func() {
        for (int i = 0; i < total_characters_Inword;i++) {

        iTween.MoveTo(char_btn_for_wordMaking.instance.arrayOfButtons[i].gameObject, iTween.Hash("x", 0f, "y", -2.12f, "easetype", iTween.EaseType.linear, "speed", 3f));
        }
        // The 0.9 s delay lets the tweens gather the buttons before they are spread out again.
        Invoke("randomize_Characters",0.9f);
    }
    public void randomize_Characters() {
        int count = total_characters_Inword;
        for (int i =0; i<count;i++) {
            // The integer Range excludes its upper bound, so rnd falls in i..count-1, which gives
            // a Fisher-Yates shuffle of the first count buttons.
            int rnd = UnityEngine.Random.Range(i, count);
            var temp = char_btn_for_wordMaking.instance.arrayOfButtons[i];
            char_btn_for_wordMaking.instance.arrayOfButtons[i]= char_btn_for_wordMaking.instance.arrayOfButtons[rnd];
            char_btn_for_wordMaking.instance.arrayOfButtons[rnd] = temp;
        }
        positioning_shuffle_chars();
    }


    Sprite[] ApplySelectedTheems_CharArray()
    {
        Sprite[] sh = new Sprite[26];
        // Any stored value outside 0 to 4 returns the new 26-slot array, whose sprites are all
        // null.
        switch (PlayerPrefs.GetInt("SelectedTheems"))
        {
            case 0:
                sh = char_btn_for_wordMaking.instance.Bubble_Theems_CharArray;
                break;

            case 1:
                sh = char_btn_for_wordMaking.instance.Jeans_Theems_CharArray;
                break;

            case 2:
                sh = char_btn_for_wordMaking.instance.Leather_Theems_CharArray;
                break;

            case 3:
                sh = char_btn_for_wordMaking.instance.Snow_Theems_CharArray;
                break;

            case 4:
                sh = char_btn_for_wordMaking.instance.Wood_Theems_CharArray;
                break;
        }
        return sh;
    }


}
