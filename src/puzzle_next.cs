/*
 * Advances to the next puzzle on click: after more than one second of unscaled time since Start,
 * it increments active_puzzle, saves it zero-padded to two digits and loads the matching scene.
 */
using UnityEngine;

public class puzzle_next : MonoBehaviour {

	private float timer;

	// Use this for initialization
	void Start () {
		timer = 0.0f;
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.unscaledDeltaTime;
	}

	void OnClick () {
		GameObject.Find ("ui_sound").GetComponent <sound_effect> ().Play ();
		if (timer > 1.0f) {
			//Get current puzzle number
			int current_puzzle = 0;
			// An unparsable value leaves 0, giving puzzle 01; e.g. 07 becomes 08 and loads
			// puzzle_08, while 09 becomes 10.
			int.TryParse (PlayerPrefs.GetString ("active_puzzle"), out current_puzzle);
			current_puzzle += 1;
			string loadstring = "puzzle_";
			if (current_puzzle < 10) {
				loadstring += "0";
				PlayerPrefs.SetString ("active_puzzle", "0" + current_puzzle.ToString ());
			} else {
				PlayerPrefs.SetString ("active_puzzle", current_puzzle.ToString ());
			}
			loadstring += current_puzzle.ToString ();

			Application.LoadLevel(loadstring);
		}
	}
}
