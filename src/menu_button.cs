/*
 * Returns to the menu scene on click, playing the shared UI sound and hiding the banner ad first.
 */
using UnityEngine;

public class menu_button : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	void OnClick()
	{
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        // Resets the time scale to 1 in case the current scene changed it.
        Time.timeScale = 1;
        GameObject.Find("ad_master").GetComponent<ad_handler>().hideBanner();
        Application.LoadLevel("menu");
	}
}
