using UnityEngine;

public class options_button : MonoBehaviour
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
		// Both audio objects follow the camera to x = 10 so their position matches the view.
		GameObject.Find("Main Camera").transform.position = new Vector3(10f, 0f, -10f);//moves the options to the right
		
		GameObject.Find("sound_source").transform.position = new Vector3(10f, 0f, -10f);
		GameObject.Find("ui_sound").transform.position = new Vector3(10f, 0f, -10f);
	}
}
