/*
 * Loads the menu scene on click, but only once more than two seconds have passed since Start.
 */
using UnityEngine;

public class menu_listener : MonoBehaviour {

    private float timer;
	void Start () {
        timer = 0.0f;
	}
	
	void Update () {
        // Unscaled time keeps the timer running even when Time.timeScale is 0.
        timer += Time.unscaledDeltaTime;
	}

    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        if(timer>2.0f)
            Application.LoadLevel("menu");
    }
}
