using UnityEngine;

public class puzzle_highscore : MonoBehaviour
{
	// Use this for initialization
	void Start()
	{
		// Built with new rather than AddComponent; only PlayerPrefs lookups are used here.
		puzzle_details pd = new puzzle_details();
		string result_string = "puzzle_" + PlayerPrefs.GetString("active_puzzle");
		string score = "";
		
		// A missing or zero score shows "-" instead of 0.
		if(pd.getScoreInt(result_string) != 0){
			score = pd.getScoreInt(result_string).ToString();
		}else{
			score = "-";
		}
		
		GetComponent<UILabel>().text = score;
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
}
