using UnityEngine;

/// <summary>
/// Loads the challenge chosen by challenge_picker. "N" means nothing has been chosen yet.
/// </summary>
public class challenge_start : MonoBehaviour
{

	public string selected_level;

	// Use this for initialization
	void Start()
	{
		// Sentinel value. Clicks do nothing until a picker replaces it.
		selected_level = "N";
	}

	// Update is called once per frame
	void Update()
	{

	}

	void OnClick()
	{
		if (selected_level != "N")
		{
			GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
			// Restores normal time in case the menu left the game paused.
			Time.timeScale = 1f;
			GameObject.Find("ad_master").GetComponent<ad_handler>().showBanner();
			string level = "challenge_" + selected_level;
			// Saves the suffix first so scripts in the loaded scene can read the active challenge.
			PlayerPrefs.SetString("active_challenge", selected_level);
			//load level
			Application.LoadLevel(level);
		}
	}
}
