/*
 * Serves as a lookup table for fifteen challenges with ids "challenge_01" to "challenge_15".
 * getType, getDescription and getName map an id to fixed text, with a fallback for any other id.
 * getScore and getScoreInt read the saved result from PlayerPrefs under the id plus "_score". That
 * saved result is a string whose first character is a kind letter and whose remainder is the
 * number. getRating turns either that number or the latest result into a 0 to 3 rating using
 * per-challenge thresholds. Start and Update are empty, so nothing runs until another script calls
 * these methods.
 */
using UnityEngine;

public class challenge_details : MonoBehaviour {

	void Start () {
		
	}

	void Update () {
	
	}
	
	/// <summary>
	/// Returns "Moves" or "Score" for a known id, and an empty string for any other id, including
	/// null.
	/// </summary>
	public string getType(string challenge_string) {
		switch(challenge_string) {
			case "challenge_01":
				return "Moves";
			case "challenge_02":
				return "Moves";
			case "challenge_03":
				return "Moves";
			case "challenge_04":
				return "Moves";
			case "challenge_05":
				return "Score";
			case "challenge_06":
				return "Moves";
			case "challenge_07":
				return "Moves";
			case "challenge_08":
				return "Moves";
			case "challenge_09":
				return "Moves";
			case "challenge_10":
				return "Score";
			case "challenge_11":
				return "Moves";
			case "challenge_12":
				return "Moves";
			case "challenge_13":
				return "Score";
			case "challenge_14":
				return "Moves";
			case "challenge_15":
				return "Score";
			default:
				return string.Empty;
		}
	}
	
		
	/// <summary>
	/// Unknown ids fall through to an error message rather than an empty string.
	/// </summary>
	public string getDescription(string challenge_string) {
		switch(challenge_string) {
			case "challenge_01":
				return "Match 10 sets of red tiles in the fewest moves possible.";
			case "challenge_02":
				return "Match 20 sets or red or blue tiles in the fewest moves possible.";
			case "challenge_03":
				return "Mix 10 purple tiles by mixing the red and blue tiles.";
			case "challenge_04":
				return "Reach a multiplier of 10 by mixing the coloured tiles.";
			case "challenge_05":
				return "Reach the highest score possible in 40 moves.";
			case "challenge_06":
				return "Mix 10 gem tiles using only yellow and blue colours.";
			case "challenge_07":
				return "Mix 10 pink gem tiles in the fewest moves possible.";
			case "challenge_08":
				return "Match 5 gem tiles of any colour - only gem tiles count!";
			case "challenge_09":
				return "Reach a multiplier of 20 - avoid matching brown tiles.";
			case "challenge_10":
				return "Earn 100,000 total score in the fewest moves possible.";
			case "challenge_11":
				return "Match 5 gem tiles with an obscured playing area.";
			case "challenge_12":
				return "Survive for 40 moves in an obscured playing area.";
			case "challenge_13":
				return "Reach a score of 10,000 - You cannot match gem tiles!";
			case "challenge_14":
				return "Reduce your multiplier to 1 as fast as possible!";
			case "challenge_15":
				return "Earn the highest score possible in a restricted playing area!";
						
			default:
				return "There was an issue loading the challenge data.";
		}	
	}
	
	
	/// <summary>
	/// Unknown ids return the generic text "challenge level." instead of a stage title.
	/// </summary>
	public string getName(string challenge_string) {
		switch(challenge_string) {
				case "challenge_01":
					return "Stage 1: Seeing Red";
				case "challenge_02":
					return "Stage 2: Double Trouble";
				case "challenge_03":
					return "Stage 3: Mix It Up";
				case "challenge_04":
					return "Stage 4: Multiplication";
				case "challenge_05":
					return "Stage 5: Putting It Together";
				case "challenge_06":
					return "Stage 6: Fifty Shades of Green";
				case "challenge_07":
					return "Stage 7: Pretty In Pink";
				case "challenge_08":
					return "Stage 8: Matching Gems";
				case "challenge_09":
					return "Stage 9: Full Spectrum";
				case "challenge_10":
					return "Stage 10: Putting It All Together";
				case "challenge_11":
					return "Stage 11: Bling Bling";
				case "challenge_12":
					return "Stage 12: Claustrophobia";
				case "challenge_13":
					return "Stage 13: Gem Hoarding";
				case "challenge_14":
					return "Stage 14: Simplification";
				case "challenge_15":
					return "Stage 15: New Heights";
				default:
					return "challenge level.";
			}
	}
	
	/// <summary>
	/// Builds display text from the saved result: the first character picks a label and the rest is
	/// copied after it, so "m42" becomes "Least Moves: 42".
	/// </summary>
	public string getScore(string challenge_string) {
		string key = challenge_string + "_score";
		
		// A missing key returns "Not Completed" without reading or parsing anything.
		if(!PlayerPrefs.HasKey(key))
			return "Not Completed";
			
		string the_score = PlayerPrefs.GetString(key);
		
		// At most one of these four tests can match, so at most one label is added. An
		// unrecognised first letter gives the bare number with no label.
		string score = the_score[0] == 's' ? "Best Score: " : string.Empty;
		score += the_score[0] == 'm' ? "Least Moves: " : string.Empty;
		score += the_score[0] == 't' ? "Best Time: " : string.Empty;
		score += the_score[0] == 'x' ? "Highest Multiplier: " : string.Empty;		
		
		// Starts at 1 to skip the kind letter.
		for(int i = 1; i < the_score.Length; i++)
			score += the_score[i];
		
		return score;
	}
	
	/// <summary>
	/// Reads the same stored string as getScore and parses everything after the kind letter as an
	/// int. A missing key returns 0, which getRating treats as no result.
	/// </summary>
	public int getScoreInt(string challenge_string) {
		string key = challenge_string + "_score";
		
		if(!PlayerPrefs.HasKey(key))
			return 0;
			
		string the_score = PlayerPrefs.GetString(key);

		string score = string.Empty;
		
		for(int i = 1; i < the_score.Length; i++)
			score += the_score[i];
		
		return int.Parse(score);
	}	
	
	/// <summary>
	/// When latest is true, the number is the second space-separated token of the "challenge_score"
	/// pref rather than the per-challenge saved value. If TryParse fails on that token, the number
	/// stays 0.
	/// </summary>
	public int getRating(string challenge_string, bool latest) {
		int score_int = 0;

		if(latest) {
			int.TryParse(PlayerPrefs.GetString("challenge_score").Split(' ')[1], out score_int);
		}
		else {
			score_int = getScoreInt(challenge_string);
		}		
		// Zero, whether from no saved result or a failed parse, gives rating 0 before any
		// threshold is checked.
		if(score_int == 0) return 0;
		
		// Most challenges treat lower numbers as better and use <= thresholds; challenge_05, 12
		// and 15 treat higher numbers as better and use >=. Example: challenge_02 with 40 fails <=
		// 30 but passes <= 45, so it rates 2.
		switch(challenge_string) {
				case "challenge_01":
					// challenge_01 has only two tiers: 50 or less rates 3, and anything above
					// rates 1.
					if(score_int <= 50) {
						return 3;
					}
					return 1;
				case "challenge_02":
					if(score_int <= 30) {
						return 3;
					}
					if(score_int <= 45) {
						return 2;
					}
					return 1;
				case "challenge_03":
					if(score_int <= 30) {
						return 3;
					}
					if(score_int <= 40) {
						return 2;
					}
					return 1;
				case "challenge_04":
					if(score_int <= 35) {
						return 3;
					}
					if(score_int <= 50) {
						return 2;
					}
					return 1;
				case "challenge_05":
					// Higher is better here: 15000 misses 20000 but reaches 12000, so it rates 2.
					if(score_int >= 20000) {
						return 3;
					}
					if(score_int >= 12000) {
						return 2;
					}
					return 1;
				case "challenge_06":
					if(score_int <= 40) {
						return 3;
					}
					if(score_int <= 50) {
						return 2;
					}
					return 1;
				case "challenge_07":
					if(score_int <= 50) {
						return 3;
					}
					if(score_int <= 70) {
						return 2;
					}
					return 1;
				case "challenge_08":
					if(score_int <= 45) {
						return 3;
					}
					if(score_int <= 60) {
						return 2;
					}
					return 1;
				case "challenge_09":
					if(score_int <= 40) {
						return 3;
					}
					if(score_int <= 50) {
						return 2;
					}
					return 1;	
				case "challenge_10":
					if(score_int <= 85) {
						return 3;
					}
					if(score_int <= 100) {
						return 2;
					}
					return 1;
				case "challenge_11":
					if(score_int <= 55) {
						return 3;
					}
					if(score_int <= 70) {
						return 2;
					}
					return 1;
				case "challenge_12":
					if(score_int >= 24000) {
						return 3;
					}
					if(score_int >= 18000) {
						return 2;
					}
					return 1;
				case "challenge_13":
					if(score_int <= 70) {
						return 3;
					}
					if(score_int <= 85) {
						return 2;
					}
					return 1;
				case "challenge_14":
					if(score_int <= 50) {
						return 3;
					}
					if(score_int <= 65) {
						return 2;
					}
					return 1;
				case "challenge_15":
					if(score_int >= 62000) {
						return 3;
					}
					if(score_int >= 52000) {
						return 2;
					}
					return 1;
				// Unknown ids rate 0, the same as no result.
				default:
					return 0;
		}	
	}
}
