using UnityEngine;

public class puzzle_objective : MonoBehaviour {

	// Use this for initialization
	void Start () {
		puzzle_details details = new puzzle_details ();
		// The key uses the same "puzzle_" plus active puzzle form used for saved scores.
		GetComponent <UILabel>().text = details.getDescription ("puzzle_" + PlayerPrefs.GetString ("active_puzzle"));
	}
	
	// Update is called once per frame
	void Update () {
	}
}
