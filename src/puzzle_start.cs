/*
 * Loads the puzzle scene chosen by a puzzle_picker. It first saves the choice in PlayerPrefs for
 * the rating and restart screens and shows the banner ad.
 */
using UnityEngine;

public class puzzle_start : MonoBehaviour {

    public string selected_level;

	void Start () {
        // Sentinel meaning no level chosen; OnClick does nothing until a picker overwrites it.
        selected_level = "N";
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        if (selected_level != "N")
        {
            GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
            Time.timeScale = 1;
            GameObject.Find("ad_master").GetComponent<ad_handler>().showBanner();
            string t = "puzzle_"+selected_level;
            // Saved before the load so that puzzle_restart and puzzle_rating_screen can rebuild
            // the same scene name.
            PlayerPrefs.SetString("active_puzzle",selected_level);
            Application.LoadLevel(t);
        }
    }
}
