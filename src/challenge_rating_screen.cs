/*
 * Fills in the end-of-challenge screen once, in Start: this object's label gets a random tip,
 * three star sprites show the rating for the active challenge, and the score label shows the saved
 * challenge score. The rating comes from challenge_details under the same "challenge_" plus
 * active_challenge key that challenge_start saves when a level is launched.
 */
using UnityEngine;

public class challenge_rating_screen : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		//set the random tips
        GetComponent<UILabel>().text = getRandomTip();

        // active_challenge holds the level number as text, e.g. "03", so this becomes
        // "challenge_03", the same form used for the scene names.
        string level = "challenge_" + PlayerPrefs.GetString("active_challenge");

        challenge_details details = new challenge_details();
        // Ratings 0 to 3 each set all three stars, and any other value leaves the sprites as they
        // are in the scene; rating 2, for example, fills star_1 and star_2 and blanks star_3.
        int rating = details.getRating(level, true);
        if (rating == 0)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star_blank";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star_blank";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star_blank";
        }
        if (rating == 1)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star_blank";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star_blank";
        }
        if (rating == 2)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star_blank";
        }
        if (rating == 3)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star";
        }

        // The score is read as a stored string and shown as is, with no number formatting applied
        // here.
        GameObject.Find("score").GetComponent<UILabel>().text = PlayerPrefs.GetString("challenge_score");
    }
	
	// Update is called once per frame
	void Update ()
	{
		
	}

    /// <summary>
    /// Picks one of sixteen messages with equal odds; Random.Range with int arguments excludes its
    /// upper bound, so the result is 0 to 15. Cases 8 and 9 return the same text, so that tip has a
    /// 2 in 16 chance.
    /// </summary>
    private string getRandomTip()
    {
        switch (Random.Range(0, 16))
        {
            case 0:
                return "Tip: Mixing tiles increases your multiplier. A higher multiplier means more points!";
            case 1:
                return "Tip: The more times a tile has been mixed, the more points it is worth when matched!";
            case 2:
                return "Tip: Matching brown tiles will reduce your multiplier by five!";
            case 3:
                return "Tip: Brown tiles are made when the three primary colours are mixed in any order.";
            case 4:
                return "Tip: Gem tiles are made when a tile is mixed twice.";
            case 5:
                return "Tip: You can only mix tiles with one of the three primary colours: red, blue or yellow.";
            case 6:
                return "Tip: Matching brown tiles in Endless mode will create a stone tile. You cannot remove a stone tile!";
            case 7:
                return "Tip: Gem tiles are worth the most points when matched.";
            case 8:
                return "Tip: The only way to raise your multiplier is to mix tiles and create new colours!";
            case 9:
                return "Tip: The only way to raise your multiplier is to mix tiles and create new colours!";
            case 10:
                return "Tip: If you do not mix tiles for two turns, your multiplier will start to fall!";

            case 11:
                return "Tip: Matching tiles will stop your multiplier from falling on the same turn.";
            case 12:
                return "Tip: A full tutorial is available from the main menu.";
            case 13:
                return "If you are enjoying the game, please consider leaving a positive review. Thanks!";
            case 14:
                return "You can disable adverts from the main menu.";
            case 15:
                return "Thanks for playing!";
        }
        // The switch has no default, and C# requires every path to return a value, so this line
        // closes the method.
        return "This is a placeholder tip because something went wrong. Thanks for playing my game!";
    }
}
