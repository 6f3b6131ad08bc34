/*
 * Saves a screenshot named screenshot.png whenever the A key is pressed.
 */
using UnityEngine;

public class screenshot : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
        if (Input.GetKeyDown("a"))
        {
            // A supersize of 6 renders the capture at six times the screen resolution.
            Application.CaptureScreenshot("screenshot.png", 6);
        }
	}
}
