/*
 * Shares a Moves mode score to Facebook: on click it logs in if needed and, when logged in,
 * captures the screen after a one-second wait and posts a message built from the saved last and
 * best Moves scores.
 */
using UnityEngine;
using System.Collections;

public class facebook_button_m : MonoBehaviour
{
    private Texture2D screenshot;
    // Use this for initialization
    void Start ()
    {
        SPFacebook.instance.Init();
    }
	
    // Update is called once per frame
    void Update ()
    {
		
    }

	IEnumerator OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        if (!SPFacebook.instance.IsLoggedIn)
        {
            SPFacebook.instance.Login();
        }

        if (SPFacebook.instance.IsLoggedIn)
        {
            screenshot = new Texture2D(Screen.width, Screen.height);
            yield return new WaitForSeconds(1f);

            // ReadPixels copies from the current render target, so waiting for the end of the
            // frame captures the fully drawn screen.
            yield return new WaitForEndOfFrame();
            screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            screenshot.Apply();

            int moves_current = PlayerPrefs.GetInt("lasthighscore");
            int moves_best = PlayerPrefs.GetInt("highscore");
            string text;
            // Equal values mean the last game set the best; both 12345 gives "new high score of
            // 12,345" with n0 formatting.
            if (moves_current == moves_best)
            {
                text = "I just got a new high score of " + moves_best.ToString("n0") + " in Moves mode of Mix & Match: Colours!";
            }
            else
            {
                text = "I just reached a score of " + moves_current.ToString("n0") + " in Moves mode of Mix & Match: Colours!";
            }
            SPShareUtility.FacebookShare(text, screenshot);
        }
	}
}
