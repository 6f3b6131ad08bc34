using UnityEngine;

public class pause_button : MonoBehaviour
{
	
	float tap_timer;
	public bool paused;
	
	// Use this for initialization
	void Start()
	{
		tap_timer = 0f;
		paused = false;
	}
	
	// Update is called once per frame
	void Update()
	{
		// Red while paused; once resumed, any tint goes back to white.
		if(paused)
			GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f, 1f);
		else if(GetComponent<SpriteRenderer>().color != Color.white)
			GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 1f);
	}
	
	void OnClick()
	{
		GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
		
		if(!paused){
			// A time scale of 0 freezes anything scaled by Time.deltaTime, including the
			// multiplier pulse, until resumed.
			Time.timeScale = 0f;
			paused = true;
			tap_timer = 0f;
		}else{
			Time.timeScale = 1f;
			paused = false;
			tap_timer = 0f;
		}
	}
}
