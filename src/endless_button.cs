using UnityEngine;

public class endless_button : MonoBehaviour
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
    /// The endless tutorial is shown only until "endless_tutorial" has been saved by
    /// exit_tutorial_e.
    /// </summary>
    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        //check if we have done the endless tutorial
        if(PlayerPrefs.HasKey("endless_tutorial"))
        {
            Application.LoadLevel("endless");
        }
        else
        {
            Application.LoadLevel("endless_tutorial");
        }
    }
}
