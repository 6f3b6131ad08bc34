/*
 * Scrolls its object upward without end at 0.3 units per second, wrapping from above 13.2 back to
 * -13.2.
 */
using UnityEngine;

public class scroll_menu : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
        Vector3 new_position = this.transform.position;
        new_position.y += 0.3f * Time.deltaTime;
        if (new_position.y > 13.2f)
        {
            // A full 26.4-unit cycle takes 88 seconds; any overshoot past 13.2 is dropped on the
            // jump.
            new_position.y = -13.2f;
        }
        this.transform.position = new_position;
	}
}
