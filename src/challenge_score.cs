using UnityEngine;

/// <summary>
/// Shows the score string saved by the last challenge run.
/// </summary>
public class challenge_score : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		GetComponent<UILabel>().text = PlayerPrefs.GetString ("challenge_score");
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
