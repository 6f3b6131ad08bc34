/*
 * Shares the Endless result on a tap. It plays the UI sound, waits one second and then until the
 * end of a frame, reads the whole screen into a texture and passes it with a message to
 * SPShareUtility.TwitterShare. The message claims a new high score when the last endless score
 * equals the stored one.
 */
using UnityEngine;
using System.Collections;

public class twitter_button_e : MonoBehaviour
{

	private bool must_capture;
	private Texture2D screenshot;

	// Use this for initialization
	void Start()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
		
	}

	IEnumerator OnClick()
	{
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		screenshot = new Texture2D(Screen.width, Screen.height);
		yield return new WaitForSeconds(1);
		yield return new WaitForEndOfFrame();
		screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		screenshot.Apply();
		int score = PlayerPrefs.GetInt("lasthighscoreendless");
		int high_score = PlayerPrefs.GetInt("highscoreendless");
		string share_string;
		if (score == high_score)
		{
			share_string = "I just got a new high score of " + high_score.ToString("n0") + " in Endless mode of Mix & Match: Colours!";
		}
		else
		{
			share_string = "I just reached a score of " + score.ToString("n0") + " in Endless mode of Mix & Match: Colours!";
		}
		SPShareUtility.TwitterShare(share_string, screenshot);
	}

}
