/*
 * Background music source that persists across scenes and starts or stops once, in Start,
 * according to the "music" setting.
 */
using UnityEngine;

public class sound_source : MonoBehaviour {

	void Start () {
        DontDestroyOnLoad(this);
        // The setting is read only here, so changing it later does not affect this source.
        if (PlayerPrefs.GetInt("music") == 1)
        {
            this.GetComponent<AudioSource>().Play();
        }
        else
        {
            this.GetComponent<AudioSource>().Stop();
        }
	}
	
	void Update () {
	
	}
}
