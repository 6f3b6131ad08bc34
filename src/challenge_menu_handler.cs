/*
 * Each frame, slides this object along x toward 0 when show_menu is set and toward 10 when it is
 * not; show() and hide() set that flag and restyle "start_label".
 */
using UnityEngine;

public class challenge_menu_handler : MonoBehaviour {
	
	public bool show_menu = false;
	
	void Start () {
	
	}

	void Update () {
		if(show_menu && transform.position.x != 0) {			
			Vector3 position = transform.position;
			// Moves at 20 units per second of unscaled time, so the slide still runs when
			// Time.timeScale is 0. The clamp stops overshoot, which lets the != test end the
			// motion.
			position.x -= Time.unscaledDeltaTime*20;
			if(position.x < 0)
				position.x = 0;
			transform.position = position;
		}
		
		if(!show_menu && transform.position.x != 10) {
			Vector3 position = transform.position;
			position.x += Time.unscaledDeltaTime*20;
			if(position.x > 10)
				position.x = 10;
			transform.position = position;
		}
	}
	
	// Show the challenge menu.
	public void show() {
		show_menu = true;
		
		GameObject.Find("start_label").GetComponent<UILabel>().gradientTop = new Color(0.4f, 0.4f, 0.4f, 1.0f);
		GameObject.Find("start_label").GetComponent<UILabel>().gradientBottom = new Color(0.6f, 0.6f, 0.6f, 1.0f);
	}
	
	// Hide the challenge menu.
	public void hide() {
		show_menu = false;
		
		GameObject.Find("start_label").GetComponent<UILabel>().gradientTop = new Color(0.7f, 0.7f, 0.7f, 0.2f);
		GameObject.Find("start_label").GetComponent<UILabel>().gradientBottom = new Color(0.85f, 0.85f, 0.85f, 0.2f);
	}
}
