using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The letter tiles of the wheel and the letter sprites of each theme, in the order of
/// lettercharArry. Disabling a tile's collider stops it responding.
/// </summary>
public class char_btn_for_wordMaking : MonoBehaviour {

	public static char_btn_for_wordMaking instance;
	public List<Collider2D> arrayOfButtons = new List<Collider2D>();
	public Sprite[] letterspriteArray, Bubble_Theems_CharArray, Jeans_Theems_CharArray, Leather_Theems_CharArray, Snow_Theems_CharArray, Wood_Theems_CharArray;
	public char[] lettercharArry = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".ToCharArray();

	void Awake()
	{
		instance = this;
	}
}
