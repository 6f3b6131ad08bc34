using UnityEngine;

/// <summary>
/// Shows the Moves mode high score and hides the banner ad on this screen.
/// </summary>
public class highscoreloader : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameObject.Find("ad_master").GetComponent<ad_handler>().hideBanner();
        // A missing key reads as 0, so a first-time player sees "0".
        GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscore").ToString("n0");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
