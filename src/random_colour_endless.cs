/*
 * Colours the attached sprite when it starts, based on a purchase check. If iap_handler reports a
 * purchase, the sprite gets one of the twelve palette colours at random; otherwise it gets a fixed
 * light grey. The iap_handler is looked up on the "iap_master" object, which must exist in the
 * scene when this Start runs.
 */
using UnityEngine;

public class random_colour_endless : MonoBehaviour {

	void Start () {
        // Check_Purchase is called only here, so a purchase made after this Start does not
        // recolour the sprite.
        if (GameObject.Find("iap_master").GetComponent<iap_handler>().Check_Purchase())
        {
            // Paid version: random colours
            int random = Random.Range(0, 12);
            // The colours are the same table as random_colour, with the same 0 to 11 range.
            switch (random)
            {
                case 0:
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
        else
        {
            // Free version: grey starting box
            this.GetComponent<SpriteRenderer>().color = new Color(0.7f, 0.7f, 0.7f);
        }
	}
	
	void Update () {
	
	}
}
