/*
 * Stores the last instance to awaken statically, alongside its tap-to-start spin button.
 */
using UnityEngine;
using UnityEngine.UI;

public class sping_movement : MonoBehaviour {

	public static sping_movement instance;
	public Button tap_to_start_spin;

	void Awake()
	{
		instance = this;
	}
}
