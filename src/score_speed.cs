/*
 * Shows the speed mode results once when it starts, reading the "lasthighscorespeed" and
 * "highscorespeed" keys along with the shared move and multiplier totals.
 */
using UnityEngine;

public class score_speed : MonoBehaviour {

	void Start () {
        GameObject.Find("fs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("lasthighscorespeed").ToString("n0");
        GameObject.Find("hs").GetComponent<UILabel>().text = PlayerPrefs.GetInt("highscorespeed").ToString("n0");
        // Here the "tt" label shows the total move count rather than a time.
        GameObject.Find("tt").GetComponent<UILabel>().text = PlayerPrefs.GetInt("totalmoves").ToString("n0");
        GameObject.Find("mm").GetComponent<UILabel>().text = PlayerPrefs.GetInt("maxmultiplier").ToString("n0");
	}
	
	void Update () {
	
	}
}
