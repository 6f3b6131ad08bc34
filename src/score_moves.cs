/*
 * Shows the moves mode results once when it starts. It uses the same label names as score_endless,
 * but reads the "lasthighscore" and "highscore" keys and shows no move count.
 */
using UnityEngine;

public class score_moves : MonoBehaviour {

	void Start () {
        GameObject.Find("fs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lasthighscore").ToString("n0");
        GameObject.Find("hs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscore").ToString("n0");
        // The total time is rounded to two decimals before " s" is appended; a missing key shows
        // as 0 s.
        GameObject.Find("tt").GetComponent<UILabel>().text = (Mathf.RoundToInt(PlayerPrefs.GetFloat("totaltime") * 100) / 100.0f).ToString() + " s";
        GameObject.Find("mm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("maxmultiplier").ToString("n0");
	}
	
	void Update () {
	
	}
}
