using UnityEngine;

/// <summary>
/// Shows the endless high score and hides the banner. A missing key shows "0".
/// </summary>
public class highscoreloader_e : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameObject.Find("ad_master").GetComponent<ad_handler>().hideBanner();
        GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscoreendless").ToString("n0");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
