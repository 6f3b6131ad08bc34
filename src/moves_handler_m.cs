/*
 * Holds a move counter shown in the attached UILabel that starts at 100 and returns to 100 on
 * reset.
 */
using UnityEngine;

public class moves_handler_m : MonoBehaviour {
    private int moves;
	void Start () {
        moves = 100;
        this.GetComponent<UILabel>().text = moves.ToString();
	}
	
	void Update () {
	
	}

    public void increase()
    {

        moves++;
        this.GetComponent<UILabel>().text = moves.ToString();
    }

    /// <summary>
    /// Each change rewrites the label at once.
    /// </summary>
    public void deacrease()
    {
        moves--;
        this.GetComponent<UILabel>().text = moves.ToString();
    }

    public void reset()
    {
        moves = 100;
        this.GetComponent<UILabel>().text = moves.ToString();
    }

    public int getMoves()
    {
        return moves;
    }
}
