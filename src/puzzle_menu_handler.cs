/*
 * Slides a menu panel along x between a shown position at 0 and a hidden one at 10, at 20 units
 * per second of unscaled time, so it still moves when time is scaled down or stopped. show and
 * hide set the target and restyle the start label.
 */
using UnityEngine;

public class puzzle_menu_handler : MonoBehaviour {
	public bool show_menu;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (show_menu) {
			if (transform.position.x != 0.0f) {
				Vector3 t = transform.position;
				t.x -= Time.unscaledDeltaTime*20;
				// Clamping lands exactly on 0, so the inequality check above stops further
				// movement.
				if (t.x < 0.0f) { t.x = 0.0f; }
				transform.position = t;
			}
		} else {
			// Hiding stops at x = 10.
			if (transform.position.x != 10.0f) {
				Vector3 t = transform.position;
				t.x += Time.unscaledDeltaTime*20;
				if (t.x > 10.0f) { t.x = 10.0f; }
				transform.position = t;
			}
		}
	}

	public void show () { 
		show_menu = true;
		GameObject.Find ("start_label").GetComponent <UILabel>().gradientTop = new Color (0.4f, 0.4f, 0.4f, 1.0f);
		GameObject.Find ("start_label").GetComponent <UILabel>().gradientBottom = new Color (0.6f, 0.6f, 0.6f, 1.0f);
	}
	
	public void hide () { 
		show_menu = false;
		GameObject.Find ("start_label").GetComponent <UILabel>().gradientTop = new Color (0.7f, 0.7f, 0.7f, 0.2f);
		GameObject.Find ("start_label").GetComponent <UILabel>().gradientBottom = new Color (0.85f, 0.85f, 0.85f, 0.2f);
	}
}
