/*
 * Reads saved puzzle results from PlayerPrefs and turns them into display text, an integer and a 0
 * to 3 star rating. A result is stored under the puzzle key plus "_score" as one type letter
 * followed by a number. getScore turns the letter into a label, getScoreInt drops the letter and
 * parses the rest, and getRating compares that number, or the latest value from "puzzle_score",
 * with per-puzzle thresholds.
 */
using UnityEngine;
using System.Collections.Generic;

public class puzzle_details : MonoBehaviour
{
	static Dictionary<string, int> jj;
	
	
	// Use this for initialization
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	public string getDescription(string puzzle_string)
	{
		string d = "Match tiles with the same colours to clear the playing area.";
		return d;
	}
	
	public string getName(string puzzle_string)
	{
		// Uses the part after the first underscore, so "puzzle_07" gives "Puzzle 07". A string
		// with no underscore throws an index exception.
		string[] tmp = puzzle_string.Split('_');
		return "Puzzle " + tmp[1].ToString();
	}
	
	public string getScore(string puzzle_string)
	{
		string save_string = puzzle_string + "_score";
		if(PlayerPrefs.HasKey(save_string))
		{
			string result_string = PlayerPrefs.GetString(save_string);
			string score = "";
			
			// The first character picks the label, so "m5" gives "Least Moves: 5". Any other
			// letter gives no label but still appends the number, and an empty stored string
			// throws here.
			switch(result_string[0])
			{
				case 's':
					score += "Best Score: ";
					break;
				case 'm':
					score += "Least Moves: ";
					break;
				case 't':
					score += "Best Time: ";
					break;
				case 'x':
					score += "Highest Multiplier: ";
					break;
			}
			
			// Copies every character after the type letter unchanged.
			for(int i=1;i<result_string.Length;i++){
				score += result_string[i];
			}
			
			return score;
		}else{
			return "Not Completed";
		}
	}
	
	public int getScoreInt(string puzzle_string)
	{
		string save_string = puzzle_string + "_score";
		if(PlayerPrefs.HasKey(save_string))
		{
			string result_string = PlayerPrefs.GetString(save_string);
			string score = "";
			
			// For example, "m12" gives "12" and then 12. A one-letter value leaves an empty
			// string, and a non-numeric remainder also makes int.Parse throw.
			for(int i=1;i<result_string.Length;i++){
				score += result_string[i];
			}
			
			return int.Parse(score);	//converts to int
		}else{
			// 0 stands for "no saved result"; getRating treats it as zero stars.
			return 0;
		}
	}
	
	public int getRating(string puzzle_string, bool latest)
	{	
		int score = 0;
		if(latest){
			// Expects a space-separated value with the number second, so "x 4" gives 4. Text that
			// does not parse leaves score at 0, and a value with no space throws on index 1.
			string[] new_score = PlayerPrefs.GetString("puzzle_score").Split(' ');
			int.TryParse(new_score[1], out score);
		}else{
			score = getScoreInt(puzzle_string);
		}
		// A zero score, whether missing or unparsed, is rated 0 before any threshold is checked.
		if(score == 0){
			return 0;
		}		
		// A lower number earns more stars. A score at or below the first threshold gets 3, at or
		// below the second gets 2, and anything higher gets 1. For example, on puzzle_06 a 4 gives
		// 3 stars, a 5 or 6 gives 2, and a 7 gives 1.
		switch(puzzle_string){
			case "puzzle_01":
			{
				if(score <= 2){
					return 3;
				}else if(score <= 3){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_02":
			{
				if(score <= 2){
					return 3;
				}else if(score <= 3){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_03":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 4){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_04":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 4){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_05":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 4){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_06":
			{
				if(score <= 4){
					return 3;
				}else if(score <= 6){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_07":
			{
				if(score <= 5){
					return 3;
				}else if(score <= 7){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_08":
			{
				if(score <= 6){
					return 3;
				}else if(score <= 8){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_09":
			{
				if(score <= 5){
					return 3;
				}else if(score <= 7){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_10":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 5){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_11":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 5){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_12":
			{
				if(score <= 4){
					return 3;
				}else if(score <= 7){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_13":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 5){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_14":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 5){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_15":
			{
				if(score <= 6){
					return 3;
				}else if(score <= 8){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_16":
			{
				if(score <= 6){
					return 3;
				}else if(score <= 8){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_17":
			{
				if(score <= 4){
					return 3;
				}else if(score <= 6){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_18":
			{
				if(score <= 3){
					return 3;
				}else if(score <= 5){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_19":
			{
				if(score <= 5){
					return 3;
				}else if(score <= 7){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_20":
			{
				if(score <= 7){
					return 3;
				}else if(score <= 10){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_21":
			{
				if(score <= 4){
					return 3;
				}else if(score <= 6){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_22":
			{
				if(score <= 8){
					return 3;
				}else if(score <= 11){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_23":
			{
				if(score <= 4){
					return 3;
				}else if(score <= 6){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_24":
			{
				if(score <= 7){
					return 3;
				}else if(score <= 10){
					return 2;
				}else{
					return 1;
				}
			}
			case "puzzle_25":
			{
				if(score <= 4){
					return 3;
				}else if(score <= 6){
					return 2;
				}else{
					return 1;
				}
			}
		}
		// Any key not listed above, such as "puzzle_26", gets 0 stars even when a score exists.
		return 0;
	}
}
