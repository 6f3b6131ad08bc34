using UnityEngine;

public class credits_button : MonoBehaviour
{
    // Use this for initialization
    void Start ()
    {
	
    }
	
    // Update is called once per frame
    void Update ()
    {
		
    }

    /// <summary>
    /// Opens the credits scene.
    /// </summary>
    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        // Moves both persistent audio objects to the same point before the scene change.
        GameObject.Find("sound_source").transform.position = new Vector3(0, 0, -10);
        GameObject.Find("ui_sound").transform.position = new Vector3(0, 0, -10);
        Application.LoadLevel("credits");
    }
}
