using UnityEngine;

/// <summary>
/// Advances from the active challenge to the next numbered challenge scene. Clicks are ignored
/// until the button has existed for more than one second.
/// </summary>
public class challenge_next : MonoBehaviour
{
	/// <summary>
	/// Counts unscaled time, so it still runs while the game is paused with timeScale 0.
	/// </summary>
	private float timer;

	


	// Use this for initialization
	void Start ()
	{
		//set the timer
		timer = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		//increase the timer
		timer += Time.unscaledDeltaTime;
	}

	void OnClick()
	{
		//play the ui sounf
		GameObject.Find ("ui_sound").GetComponent<sound_effect> ().Play ();

		//check if we have been waiting for 1 second
		if(timer > 1f)
		{
			// Stays 0 if the saved value is missing or not a number, so the next challenge is then
			// "challenge_01".
			int level = 0;
			//load the current active challenge as an integer
			int.TryParse(PlayerPrefs.GetString("active_challenge"), out level);
			//increase the level by 1
			level ++;

			// Scene names and saved values use two digits. For example, "07" parses to 7 and
			// becomes 8, which gives "challenge_08" and saves "08".
			string level_string = "challenge_";

			//devalop the string by adding a zero to single digit integers - e.g. 01-09
			if(level < 10)
			{
				level_string += "0";
				//also update the active challenge as a string
				PlayerPrefs.SetString("active_challenge", "0" + level.ToString());
			}
			else
			{
				// Saves the same two-digit form that challenge_picker and challenge_start write,
				// so later reads build matching names.
				PlayerPrefs.SetString("active_challenge", level.ToString());
			}

			//ad the selected number to the level string
			level_string += level.ToString();

			//load this level
			Application.LoadLevel(level_string);
		}
	}
}
