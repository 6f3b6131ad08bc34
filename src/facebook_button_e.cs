using UnityEngine;
using System.Collections;

/// <summary>
/// Shares the endless score on Facebook with a screenshot of the screen.
/// </summary>
public class facebook_button_e : MonoBehaviour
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
        // The share only continues if IsLoggedIn is true right after Login returns. Otherwise this
        // tap shares nothing.
        if (!SPFacebook.instance.IsLoggedIn)
        {
            SPFacebook.instance.Login();
        }

        if (SPFacebook.instance.IsLoggedIn)
        {
            screenshot = new Texture2D(Screen.width, Screen.height);
            // Waits one second, then until the end of the frame, because ReadPixels must read a
            // fully rendered frame.
            yield return new WaitForSeconds(1f);

            yield return new WaitForEndOfFrame();
            screenshot.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
            screenshot.Apply();
            //do a check if we have a new high score - if so link to that, otherwise get from session
            int endless_current = PlayerPrefs.GetInt("lasthighscoreendless");
            int endless_best = PlayerPrefs.GetInt("highscoreendless");
            string text;
            // Matching last and best scores counts as a new high score, including a tie with an
            // older best.
            if (endless_current == endless_best)
            {
                // "n0" adds group separators and no decimals. For example, 12345 becomes "12,345"
                // in an English culture.
                text = "I just got a new high score of " + endless_best.ToString("n0") + " in Endless mode of Mix & Match: Colours!";
            }
            else
            {
                text = "I just reached a score of " + endless_current.ToString("n0") + " in Endless mode of Mix & Match: Colours!";
            }
            SPShareUtility.FacebookShare(text, screenshot);
        }
	}
}
