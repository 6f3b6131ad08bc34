/*
 * Shows and flips the "music" PlayerPrefs setting, tinting the m_tog sprite green when it is 1 and
 * red otherwise. Start only paints the sprite. OnClick pauses or plays the AudioSource on
 * sound_source, stores the opposite value and plays the ui_sound effect.
 */
using UnityEngine;

public class music_toggle : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Any stored value other than 1 counts as off, including the default 0 when the key is
		// missing.
		if(PlayerPrefs.GetInt("music") == 1){
			GameObject.Find("m_tog").GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
		}else{
			GameObject.Find("m_tog").GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
		}
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	void OnClick()
	{
		if(PlayerPrefs.GetInt("music") == 1){
			GameObject.Find("m_tog").GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
			GameObject.Find("sound_source").GetComponent<AudioSource>().Pause();
			PlayerPrefs.SetInt("music", 0);
			
			GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		}else{
			GameObject.Find("m_tog").GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f);
			GameObject.Find("sound_source").GetComponent<AudioSource>().Play();
			PlayerPrefs.SetInt("music", 1);
			
			GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		}
	}
}
