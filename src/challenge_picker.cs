using UnityEngine;

/// <summary>
/// One selectable challenge tile. It is unlocked only when the previous challenge has a saved
/// score. "01" is always unlocked.
/// </summary>
public class challenge_picker : MonoBehaviour {

	/// <summary>
	/// Two-digit challenge number, such as "05". It must match the scene suffix and the keys used
	/// by challenge_details.
	/// </summary>
	public string level_select;
    /// <summary>
    /// The start button that loads whichever level was picked last.
    /// </summary>
    public challenge_start p;

    // Use this for initialization
    void Start()
    {
		//generate the level string - this will be the previous level string for use in saving
		string level_string = "challenge_";
		//check if we are looking at the tutorial level - it doesnt need adding!
		if(level_select != "01")
		{
			//grab the level name as an integer and subtract
			int temp_level = 0;
			//resolve the string issue
			int.TryParse(level_select, out temp_level);
			//substract one from the current level
			temp_level -= 1;
			//make the string
			//check if we are a single digit
			if(temp_level<10)
			{
				// Pads to two digits. For example, "05" gives "challenge_04_score" and "12" gives
				// "challenge_11_score".
				level_string += "0";
			}
			level_string = level_string + temp_level + "_score";
		}

		//if we have a saved value for the previous level
		if(PlayerPrefs.HasKey(level_string) || level_select == "01")
		{
	        // Unlocked tiles get a random colour from the table below.
	        int rand_colour = Random.Range(0, 12);
	        switch (rand_colour)
	        {
		        case 0:
			        GetComponent<SpriteRenderer>().color = new Color(1.0f, 0, 0);
			        break;
		        case 1:
			        GetComponent<SpriteRenderer>().color = new Color(1.0f, 1.0f, 0);
			        break;
		        case 2:
			        GetComponent<SpriteRenderer>().color = new Color(0, 0, 1.0f);
			        break;
		        case 3:
			        GetComponent<SpriteRenderer>().color = new Color(0.1f, 1.0f, 0.1f);
			        break;
		        case 4:
			        GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.7f, 0);
			        break;
		        case 5:
			        GetComponent<SpriteRenderer>().color = new Color(0.8f, 0, 1.0f);
			        break;
		        case 6:
			        GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.45f, 0);
			        break;
		        case 7:
			        GetComponent<SpriteRenderer>().color = new Color(1.0f, 0.85f, 0.1f);
			        break;
		        case 8:
			        GetComponent<SpriteRenderer>().color = new Color(1.0f, 0, 0.8f);
			        break;
		        case 9:
			        GetComponent<SpriteRenderer>().color = new Color(0.6f, 0, 1.0f);
			        break;
		        case 10:
			        GetComponent<SpriteRenderer>().color = new Color(0.7f, 1.0f, 0);
			        break;
		        case 11:
			        GetComponent<SpriteRenderer>().color = new Color(0.1f, 0.8f, 0.4f);
			        break;
	        }
		}
		else
		{
			//show the tile as grey
			GetComponent<SpriteRenderer> ().color = new Color (0.5f, 0.5f, 0.5f);

			//disable the box collider so that it cant be selected
			Destroy (GetComponent<BoxCollider> ());
		}


    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnClick()
    {
        // Uses the same sound object that is looked up by name in every scene.
        GameObject.Find("ui_sound").GetComponent<sound_effect>().Play();

		//save the level in the start script so that it knows which level to load
		p.selected_level = level_select;
        // The selection is stored before the menu updates, so pressing start after this click
        // loads the tile that was just shown.
        updateMenu();
    }

    /// <summary>
    /// Fills the shared detail panel for this challenge, shows the menu and shifts the arrows. Each
    /// call moves the left and right arrows down another 10 units.
    /// </summary>
    private void updateMenu()
    {

        //update ui here
        challenge_details details = new challenge_details();

        //set the display items - level name
        GameObject.Find("level_label").GetComponent<UILabel>().text = details.getName("challenge_" + level_select);

        //level type (normal, timed, unlimited)
        GameObject.Find("type_label").GetComponent<UILabel>().text = details.getType("challenge_" + level_select);

        GameObject.Find("description").GetComponent<UILabel>().text = details.getDescription("challenge_" + level_select);

        // Any rating outside 0–3 leaves the star sprites as they were.
        int rating = details.getRating("challenge_" + level_select, false);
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

        GameObject.Find("best_score").GetComponent<UILabel>().text = details.getScore("challenge_" + level_select);


        GameObject.Find("menu").GetComponent<challenge_menu_handler>().show();
        //move arrows to point at the new group of items
        Vector3 final_pos = GameObject.Find("arrow_left").GetComponent<arrow>().transform.position;
        // The back arrow takes the left arrow's old position before the left arrow is moved, so
        // this order matters.
        GameObject.Find("arrow_back").GetComponent<arrow>().transform.position = final_pos;
        final_pos.y -= 10;
        GameObject.Find("arrow_left").GetComponent<arrow>().transform.position = final_pos;
        final_pos = GameObject.Find("arrow_right").GetComponent<arrow>().transform.position;
        final_pos.y -= 10;
        GameObject.Find("arrow_right").GetComponent<arrow>().transform.position = final_pos;
    }
}
