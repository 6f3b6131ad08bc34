/*
 * On click, plays the UI sound and moves sound_source and ui_sound to (0,0,-10). It then loads
 * "iap_purchased" if the iap_handler on iap_master reports a purchase, and "iap" otherwise.
 */
using UnityEngine;

public class noads_button : MonoBehaviour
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
		GameObject.Find("sound_source").transform.position = new Vector3(0f, 0f, -10f);
		GameObject.Find("ui_sound").transform.position = new Vector3(0f, 0f, -10f);
		
		if(GameObject.Find("iap_master").GetComponent<iap_handler>().Check_Purchase()){
			Application.LoadLevel("iap_purchased");
		}else{
			Application.LoadLevel("iap");
		}
	}
}
