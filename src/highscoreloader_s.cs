using UnityEngine;

/// <summary>
/// Shows the speed high score and hides the banner. A missing key shows "0".
/// </summary>
public class highscoreloader_s : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameObject.Find("ad_master").GetComponent<ad_handler>().hideBanner();
        GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscorespeed").ToString("n0");
    }

    // Update is called once per frame
    void Update()
    {

    }
}
