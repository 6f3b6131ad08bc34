/*
 * Shares a Speed mode score to Facebook: on click it logs in if needed and, when logged in,
 * captures the screen after a one-second wait and posts a message built from the saved last and
 * best Speed scores.
 */
using UnityEngine;
using System.Collections;

public class facebook_button_s : MonoBehaviour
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
            int speed_current = PlayerPrefs.GetInt("lasthighscorespeed");
            int speed_best = PlayerPrefs.GetInt("highscorespeed");
            string text;
            // Equal values mean the last game set the best; last 800 against best 1500 instead
            // gives "reached a score of 800".
            if (speed_current == speed_best)
            {
                text = "I just got a new high score of " + speed_best.ToString("n0") + " in Speed mode of Mix & Match: Colours!";
            }
            else
            {
                text = "I just reached a score of " + speed_current.ToString("n0") + " in Speed mode of Mix & Match: Colours!";
            }
            SPShareUtility.FacebookShare(text, screenshot);
        }
	}
}
