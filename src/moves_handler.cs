/*
 * Holds a move counter shown in the attached UILabel, starting from starting_moves when that is
 * positive and from zero otherwise.
 */
using UnityEngine;

public class moves_handler : MonoBehaviour {
    private int moves;
    public bool decrease_mode;
    public int starting_moves;
	void Start () {
        if (starting_moves > 0)
        {
            moves = starting_moves;
            
        }
        else
        {
            moves = 0;
        }
        this.GetComponent<UILabel>().text = moves.ToString();
	}
	
	void Update () {
	
	}

    public void increase()
    {
        // In decrease_mode an increase counts down instead, e.g. 10 becomes 9.
        if (!decrease_mode)
        {
            moves++;
            this.GetComponent<UILabel>().text = moves.ToString();
        }
        else
        {
            decrease();
        }
    }

    public void decrease()
    {
        moves--;
        this.GetComponent<UILabel>().text = moves.ToString();
    }

    public void reset()
    {
        // Resets to zero, not to starting_moves.
        moves = 0;
        this.GetComponent<UILabel>().text = moves.ToString();
    }

    public int getMoves()
    {
        return moves;
    }
}
