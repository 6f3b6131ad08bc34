/*
 * Restart button that reloads the active puzzle's scene, ignoring clicks during its first second.
 */
using UnityEngine;

public class puzzle_restart : MonoBehaviour {

    private float timer;

	void Start () {
        timer = 0;
	}
	
	void Update () {
        // Unscaled time keeps counting while Time.timeScale is 0, so the delay runs out even while
        // the game is paused.
        timer += Time.unscaledDeltaTime;
	}

    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        // The click sound plays even when the click is ignored.
        if (timer > 1.0f)
        {
            // timeScale is global and carries into the loaded scene, so it is set back to 1 first.
            Time.timeScale = 1;
            Application.LoadLevel("puzzle_" + PlayerPrefs.GetString("active_puzzle"));
        }
    }
}
