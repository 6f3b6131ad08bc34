/*
 * Gives the attached sprite one of twelve colours at random when it starts. The RGB values are the
 * same palette used by puzzle_picker and random_colour_endless. They are also the exact values
 * tile.getColor maps back to colour names, so changing one entry means changing it in every copy.
 * Brown, which getColor also knows, is never picked here.
 */
using UnityEngine;

public class random_colour : MonoBehaviour {

	void Start () {
        // Random.Range with int bounds excludes 12, so the result is from 0 to 11.
        int random = Random.Range(0, 12);
        switch (random)
        {
            case 0:
                // Each colour is built with an alpha of 1, which is the alpha getColor's
                // comparisons expect.
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
                break;
            case 1:
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 0f);
                break;
            case 2:
                this.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 1f);
                break;
            case 3:
                this.GetComponent<SpriteRenderer>().color = new Color(0.1f, 1f, 0.1f);
                break;
            case 4:
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f);
                break;
            case 5:
                this.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0f, 1f);
                break;
            case 6:
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 0.45f, 0f);
                break;
            case 7:
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 0.85f, 0.1f);
                break;
            case 8:
                this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.8f);
                break;
            case 9:
                this.GetComponent<SpriteRenderer>().color = new Color(0.6f, 0f, 1f);
                break;
            case 10:
                this.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0f);
                break;
            case 11:
                this.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.8f, 0.4f);
                break;
        }
	}
	
	void Update () {
	
	}
}
