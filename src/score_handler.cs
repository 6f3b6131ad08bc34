/*
 * Keeps the running score and writes it to the attached UILabel each time it changes.
 */
using UnityEngine;

public class score_handler : MonoBehaviour {

    private int score;

	void Start () {
        score = 0;
	}
	
	void Update () {
	
	}

    public void increase(int amount, int multiplier)
    {
        // The label changes only here and in reset, not in Start. For example, amount 50 with
        // multiplier 3 adds 150.
        score += amount * multiplier;
        this.GetComponent<UILabel>().text = score.ToString("n0");
    }

    public void reset()
    {
        score = 0;
        // Written without "n0", but 0 formats the same either way.
        this.GetComponent<UILabel>().text = score.ToString();
    }

    public int getScore()
    {
        return score;
    }
}
