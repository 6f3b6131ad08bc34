using UnityEngine;

/// <summary>
/// A hint or menu arrow: show and hide its sprite, and turn it from left-right to up-down.
/// </summary>
public class arrow : MonoBehaviour {

	void Start () {
	
	}

	void Update () {
	
	}

	public void show()
	{
		GetComponent<SpriteRenderer>().enabled = true;
	}

	public void hide()
	{
		GetComponent<SpriteRenderer>().enabled = false;
	}

	public void change_direction()
	{
		// A quarter turn
		transform.Rotate(0f, 0f, 90f);
	}
}
