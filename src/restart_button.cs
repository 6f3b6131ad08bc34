/*
 * Reloads the current scene by its index when clicked, after playing the click sound.
 */
using UnityEngine;

public class restart_button : MonoBehaviour {

    private float tap_timer;

	void Start () {
        tap_timer = 0;
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        // timeScale persists across loads, so without this a paused game would reload with time
        // stopped.
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }
}
