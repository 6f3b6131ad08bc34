/*
 * On click, plays the UI sound, hides the puzzle menu and moves the arrows. arrow_left takes
 * arrow_back's old position, arrow_back drops 10 units below that spot, and arrow_right rises 10
 * units.
 */
using UnityEngine;

public class puzzle_back : MonoBehaviour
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
		GameObject.Find("menu").GetComponent<puzzle_menu_handler>().hide();
		
		// arrow_back's position is read before arrow_back is moved, so arrow_left receives the
		// original spot.
		Vector3 tmp = GameObject.Find("arrow_back").GetComponent<arrow>().transform.position;
		GameObject.Find("arrow_left").GetComponent<arrow>().transform.position = tmp;
		
		tmp.y -= 10f;
		GameObject.Find("arrow_back").GetComponent<arrow>().transform.position = tmp;
		
		tmp = GameObject.Find("arrow_right").GetComponent<arrow>().transform.position;
		tmp.y += 10f;
		GameObject.Find("arrow_right").GetComponent<arrow>().transform.position = tmp;
	}
}
