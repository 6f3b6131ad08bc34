/*
 * Two-tap exit: the first tap opens a two-second window, and a second tap inside it records
 * tutorial_complete, restores normal time and loads the menu.
 */
using UnityEngine;

public class exit_tutorial : MonoBehaviour
{
	private float tap_timer;

	// Use this for initialization
	void Start()
	{
		tap_timer = 0f;
	}

	// Update is called once per frame
	void Update()
	{
		if (tap_timer > 0f)
		{
			tap_timer -= 1f * Time.unscaledDeltaTime;
			if (tap_timer < 0f)
			{
				tap_timer = 0f;
			}
			// At tap_timer 2 the colour is (0,1,0), pure green, fading to white at 0.
			GetComponent<SpriteRenderer>().color = new Color(1f- (tap_timer/2f), 1f, 1f - (tap_timer / 2f));
		}
	}

    void OnClick()
	{	
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		if (tap_timer > 0f)
		{
			PlayerPrefs.SetInt("tutorial_complete", 1);
			Time.timeScale = 1f;
			Application.LoadLevel("menu");
		}
		else
		{
			tap_timer = 2f;
		}
	}
}
