/*
 * Plays the UI sound and loads the moves scene on click.
 */
using UnityEngine;

public class moves_button : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        Application.LoadLevel("moves");
    }
}
