/*
 * Persistent click-sound player that other scripts reach through the "ui_sound" object; Play
 * follows the "sfx" setting.
 */
using UnityEngine;

public class sound_effect : MonoBehaviour {

	void Start () {
        // Keeps this object and its hierarchy alive across scene loads.
        DontDestroyOnLoad(this);
	}
	
	void Update () {
	
	}

    public void Play()
    {
        if (PlayerPrefs.GetInt("sfx") == 1)
        {
            this.GetComponent<AudioSource>().Play();
        }
        else
        {
            // With effects off, this also stops any sound already playing from this source.
            this.GetComponent<AudioSource>().Stop();
        }
    }
}
