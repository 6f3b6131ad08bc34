using UnityEngine;

/// <summary>
/// Reloads the current challenge scene. Clicks are ignored during the first two seconds.
/// </summary>
public class challenge_restart : MonoBehaviour
{
	/// <summary>
	/// Uses unscaled time so the delay still passes while the game is paused.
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

		//check if we have been waiting for 2 seconds
		if(timer > 2f)
		{

			//reload the level
			Time.timeScale = 1;
			Application.LoadLevel("challenge_" + PlayerPrefs.GetString("active_challenge"));
		}
	}
}
