/*
 * Drives one level button on the puzzle select screen. On Start it checks whether the level before
 * this one has a saved score key. If so, the button gets a random colour from the twelve-colour
 * tile palette; if not, it is greyed out and loses its collider. Clicking an unlocked button
 * stores the level on the shared puzzle_start component, which later loads the scene, and fills
 * the menu's name, description, star and best score widgets from puzzle_details.
 */
using UnityEngine;

public class puzzle_picker : MonoBehaviour {

    /// <summary>
    /// Two-digit level id such as "05". It forms the "puzzle_" + id name used for lookups, and
    /// through parsing it gives the number of the previous level.
    /// </summary>
    public string level_select;
    /// <summary>
    /// Start button that loads the chosen scene; OnClick writes the selection into it.
    /// </summary>
    public puzzle_start p;

	void Start () {
        // Check if previous level finished
        string x = "puzzle_";
        // Level "01" has no level before it, so the key stays "puzzle_" and the unlock test below
        // bypasses it.
        if (level_select != "01")
        {
            int y = 0;
            // A non-numeric id leaves y at 0, and the steps below then build the key
            // "puzzle_0-1_score".
            int.TryParse(level_select, out y);
            y -= 1;
            // Pads back to two digits: "05" gives 4 and key "puzzle_04_score", while "12" gives 11
            // and key "puzzle_11_score".
            if (y < 10)
            {
                x += "0";
            }
            x += y + "_score";
        }
        // Only whether the previous level's score key exists matters, not the value stored in it.
        if (PlayerPrefs.HasKey(x) || level_select == "01")
        {
            // The upper bound is exclusive, so this gives 0 to 11, one case per palette colour;
            // the RGB values are the ones tile.getColor recognises.
            int random = Random.Range(0, 12);
            switch (random)
            {
                case 0:
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
                    break;
                case 1:
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 0f);
                    break;
                case 2:
                    this.GetComponent<SpriteRenderer>().color = new Color(0f, 0f, 1f);
                    break;
                case 3:
                    this.GetComponent<SpriteRenderer>().color = new Color(0.1f, 1f, 0.1f);
                    break;
                case 4:
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 0.7f, 0f);
                    break;
                case 5:
                    this.GetComponent<SpriteRenderer>().color = new Color(0.8f, 0f, 1f);
                    break;
                case 6:
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 0.45f, 0f);
                    break;
                case 7:
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 0.85f, 0.1f);
                    break;
                case 8:
                    this.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0.8f);
                    break;
                case 9:
                    this.GetComponent<SpriteRenderer>().color = new Color(0.6f, 0f, 1f);
                    break;
                case 10:
                    this.GetComponent<SpriteRenderer>().color = new Color(0.7f, 1f, 0f);
                    break;
                case 11:
                    this.GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.8f, 0.4f);
                    break;
            }
        }
        else
        {
            // Not unlocked yet
            this.GetComponent<SpriteRenderer>().color = new Color(0.5f,0.5f,0.5f);
            // Without its collider the locked button no longer receives clicks, so OnClick cannot
            // select it.
            Destroy(this.GetComponent<BoxCollider>());
        }
	}
	
	void Update () {
	
	}

    void OnClick()
    {
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();
        // puzzle_start treats "N" as nothing selected; any picker click replaces it with this
        // level's id.
        p.selected_level = level_select;
        updateMenu();
    }

    void updateMenu()
    {
        puzzle_details pd = new puzzle_details();
        GameObject.Find("level_label").GetComponent<UILabel>().text = pd.getName("puzzle_"+level_select);
        GameObject.Find("description").GetComponent<UILabel>().text = pd.getDescription("puzzle_"+level_select);

        // Only the values 0 to 3 change the stars; any other value leaves the sprites as they
        // were.
        int stars = pd.getRating("puzzle_"+level_select,false);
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

        GameObject.Find("best_score").GetComponent<UILabel>().text = pd.getScore("puzzle_"+level_select);

        // Enable all
        GameObject.Find("menu").GetComponent<puzzle_menu_handler>().show();

        // Move arrows
        Vector3 old_position = GameObject.Find("arrow_left").GetComponent<arrow>().transform.position;
        // The back arrow takes the left arrow's place, then the left and right arrows drop 10
        // units. The offset is relative, so every call lowers them by another 10.
        GameObject.Find("arrow_back").GetComponent<arrow>().transform.position = old_position;
        old_position.y += -10f;
        GameObject.Find("arrow_left").GetComponent<arrow>().transform.position = old_position;
        old_position = GameObject.Find("arrow_right").GetComponent<arrow>().transform.position;
        old_position.y += -10f;
        GameObject.Find("arrow_right").GetComponent<arrow>().transform.position = old_position;
    }
}
