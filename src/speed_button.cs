using UnityEngine;

public class speed_button : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        // Loads the scene named "speed" after the click sound.
        Application.LoadLevel("speed");
    }
}
