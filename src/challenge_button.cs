using UnityEngine;

public class challenge_button : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
	
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	void OnClick()
	{
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		// Time scale is restored first, so a paused game does not stay frozen in the menu scene.
		Time.timeScale = 1f;
		Application.LoadLevel("challenge_menu");
	}
}
