/*
 * Keeps match and mix counts and shows one of them in the attached UILabel. match_mode picks which
 * count Start and reset show, and the increment flags decide whether each event counts up or down.
 */
using UnityEngine;

public class mixmatch_handler : MonoBehaviour {

    public int matches;
    public int mixes;
    public bool match_increment;
    public bool mix_increment;
    public bool match_mode;

	void Start () {
        if (match_mode)
            this.GetComponent<UILabel>().text = matches.ToString();
        else
            this.GetComponent<UILabel>().text = mixes.ToString();
	}
	
	void Update () {
	
	}

    public void match()
    {
        if (match_increment)
            matches++;
        else
            matches--;
        // Writes the match count to the label even when match_mode shows mixes.
        this.GetComponent<UILabel>().text = matches.ToString();
    }
    public void mix()
    {
        if (mix_increment)
            mixes++;
        else
            mixes--;
        this.GetComponent<UILabel>().text = mixes.ToString();

    }
    public void reset()
    {
        // Only redraws the label; neither count goes back to zero.
        if (match_mode)
            this.GetComponent<UILabel>().text = matches.ToString();
        else
            this.GetComponent<UILabel>().text = mixes.ToString();
    }
}
