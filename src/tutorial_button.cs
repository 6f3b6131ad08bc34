using UnityEngine;

public class tutorial_button : MonoBehaviour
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
		// Both sound objects are moved to the same point before the scene changes, so the click
		// stays audible at the same spot.
		GameObject.Find("sound_source").transform.position = new Vector3(0f, 0f, -10f);
		GameObject.Find("ui_sound").transform.position = new Vector3(0f, 0f, -10f);
		Application.LoadLevel("tutorial");
	}

}
