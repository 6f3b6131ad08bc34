/*
 * Two-tap exit: the first tap opens a two-second window, and a second tap inside it records
 * endless_tutorial, restores normal time and loads endless.
 */
using UnityEngine;

public class exit_tutorial_e : MonoBehaviour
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
			GetComponent<SpriteRenderer>().color = new Color(1f- (tap_timer/2f), 1f, 1f - (tap_timer / 2f));
		}
	}

    void OnClick()
	{	
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		if (tap_timer > 0f)
		{
			// This is the key endless_button checks to go straight to endless next time.
			PlayerPrefs.SetInt("endless_tutorial", 1);
			Time.timeScale = 1f;
			Application.LoadLevel("endless");
		}
		else
		{
			tap_timer = 2f;
		}
	}
}
