/*
 * Fills the challenge result screen when it starts. The attached UILabel gets a random tip, and
 * the stars and score come from challenge_details and the "active_challenge" and "challenge_score"
 * PlayerPrefs entries. It mirrors puzzle_rating_screen, but uses challenge names instead of puzzle
 * names.
 */
using UnityEngine;

public class rating_screen : MonoBehaviour {

	void Start () {
        this.GetComponent<UILabel>().text = getRandomTip();

        // With no saved key, GetString gives an empty string and the name is just "challenge_".
        string n = "challenge_" + PlayerPrefs.GetString("active_challenge");
        challenge_details cd = new challenge_details();
        // Only the values 0 to 3 set the stars; any other value leaves the sprites as placed in
        // the scene.
        int stars = cd.getRating(n,true);
        if (stars == 0)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star_blank";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star_blank";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star_blank";
        }
        if (stars == 1)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star_blank";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star_blank";
        }
        if (stars == 2)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star_blank";
        }
        if (stars == 3)
        {
            GameObject.Find("star_1").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_2").GetComponent<UISprite>().spriteName = "star";
            GameObject.Find("star_3").GetComponent<UISprite>().spriteName = "star";
        }

        // Shown exactly as saved, since the score is stored as a string.
        GameObject.Find("score").GetComponent<UILabel>().text = PlayerPrefs.GetString("challenge_score");
	}
	
	void Update () {
	
	}

    string getRandomTip()
    {
        // Random.Range excludes the upper bound, so r runs from 0 to 15.
        int r = Random.Range(0,16);
        // Cases 8 and 9 share one text, giving that tip 2 chances in 16; the default is
        // unreachable while r stays in range.
        switch (r)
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
            default:
                return "This is a placeholder tip because something went wrong. Thanks for playing my game!";
        }
    }

}
