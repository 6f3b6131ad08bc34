using UnityEngine;

/// <summary>
/// Shows the description of the active challenge. It expects "active_challenge" to hold the
/// two-digit suffix, such as "03".
/// </summary>
public class challenge_objective : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		
		//get the challenge info script
		challenge_details details = new challenge_details();
		//get the description from the active level
		GetComponent<UILabel>().text = details.getDescription ("challenge_" + PlayerPrefs.GetString("active_challenge"));
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
