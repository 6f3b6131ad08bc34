/*
 * Toggles the sound effects setting stored in the "sfx" PlayerPrefs key. It shows the state by
 * colouring the "s_tog" sprite green for on and red for off.
 */
using UnityEngine;

public class sfx_toggle : MonoBehaviour {

	void Start () {
        // A missing key reads as 0, so effects start off and the switch shows red.
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            GameObject.Find("s_tog").GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
        }
        else
        {
            GameObject.Find("s_tog").GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
        }
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            // The setting is written before Play, and sound_effect.Play checks it. So turning
            // effects off stops the click sound, while turning them on plays it.
            PlayerPrefs.SetInt("sfx",0);
            GameObject.Find("s_tog").GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
            GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        }
        else
        {
            PlayerPrefs.SetInt("sfx",1);
            GameObject.Find("s_tog").GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
            GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        }
    }
}
