/*
 * Fills the endless mode results labels once when it starts. The values come from PlayerPrefs:
 * last and best scores, total time, total moves and highest multiplier.
 */
using UnityEngine;

public class score_endless : MonoBehaviour {

	void Start () {
        // Missing keys read as 0. The "n0" format adds group separators and drops decimals, so
        // 12345 shows as "12,345" under an English culture.
        GameObject.Find("fs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lasthighscoreendless").ToString("n0");
        GameObject.Find("hs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscoreendless").ToString("n0");
        // Rounds to two decimals: 12.3456 becomes 1234.56, rounds to 1235, and is shown as 12.35
        // s.
        GameObject.Find("tt").GetComponent<UILabel>().text = (Mathf.RoundToInt(PlayerPrefs.GetFloat("totaltime") * 100) / 100.0f).ToString() + " s";
        GameObject.Find("tm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("totalmoves").ToString("n0");
        GameObject.Find("mm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("maxmultiplier").ToString("n0");
	}
	
	void Update () {
	
	}
}
