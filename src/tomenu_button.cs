using UnityEngine;

public class tomenu_button : MonoBehaviour {

    // Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    private void OnClick()
    {
        // Objects are looked up by name, so a renamed or missing object makes Find return null and
        // this call throws.
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();

        // The camera and both sound objects move together so audio stays with the view.
        GameObject.Find("Main Camera").transform.position = new Vector3(0, 0, -10);
        GameObject.Find("sound_source").transform.position = new Vector3(0, 0, -10);
        GameObject.Find("ui_sound").transform.position = new Vector3(0, 0, -10);
    }
}
