using UnityEngine;

/// <summary>
/// Endless-mode controller. It turns key and touch input into one move at a time, resolves matches
/// and mixes into grid targets, finishes the move once every tile has settled, and ends the run
/// when no free tile object is left.
/// </summary>
public class master_e : MonoBehaviour {
	
	// Master handler for the Endless mode

	public tile_e[] tiles; // Array which stores the tile objects on the screen, this does not represent the tiles on the grid

	/// <summary>
	/// Row x runs left to right and column y runs top to bottom, so y = 0 is the top row. The "up"
	/// and "left" moves fill toward index 0.
	/// </summary>
	private Vector3[,] grid_vectors; // 5x5 Array which stores the vector3 coordinates for each grid position
	/// <summary>
	/// Holds -1 for an empty cell. Any other value is an index into tiles.
	/// </summary>
	private int[,] grid; // 5x5 Array which stores the indexes of the tile objects in the positions they physically are on the grid
	/// <summary>
	/// Move functions fill this while tiles are still animating. The finished move copies it into
	/// grid and then allocates a fresh array, so the two never alias between moves.
	/// </summary>
	private int[,] new_grid; // 5x5 Array which stores the indexes of the tile objects in the positions they will be in after they complete their current move

	public Sprite tex_tile_a; // Texture for most of the a Tile, it is the standard tile
	public Sprite tex_tile_b; // Texture for b Tile, for brown and grey
	public Sprite tex_tile_c; // Texture for the c Tile, for the tertiary colors
	public sound_effect mix_sound;
	public sound_effect match_sound;

	public bool swipe; // Toggled true when the user has swiped, one move may occur
	public bool wait; // Toggled true when the game is waiting for the matching or mixing to finish
	public bool touched; // Toggled true when the user is performing a touch input 
	public bool still_moving; // Toggled true when a tile is still moving on the screen, we wait for this to finish when swiping. We need to wait for a tile to finish visually moving before clearing the grid, but the new_grid gets updated immediately so that the tile targets are correct
	/// <summary>
	/// Reset to true at the end of every move. A move that scores nothing lowers the multiplier
	/// only if no mix happened during it.
	/// </summary>
	private bool clear_multiplier; // Toggled false when a tile has mixed in a move, decreasing the multiplier is prevented

	public Vector2 touch_down; // Vector2 position of where the user was while touching the screen
	public float move_threshold; // The distance threshold the user must move for the input to be detected as a swipe

	private int move_score; // The score gained from a single move
	private float time_taken;
	private int total_moves;
	private int max_multiplier;

	private bool add_grey;

	private multiplier_handler multiplier; // Handler for the multiplier UI element
	private score_handler score; // Handler for the score UI element
	private moves_handler moves; // Handler for the move counter UI element
	private pause_button pause_handler; // Handler for the pause button UI element

	public particle_handler particles;

	public Color red;
	public Color yellow;
	public Color blue;
	public Color green;
	public Color orange;
	public Color purple;
	public Color dark_orange;
	public Color light_orange;
	public Color pink;
	public Color violet;
	public Color lime_green;
	public Color dark_green;
	public Color brown;
	public Color grey;

	void Start () {
		initColors ();
		initVectorGrid ();
	
		// Initialize the multiplier and score handlers
		multiplier = GameObject.Find ("multiplier").GetComponent<multiplier_handler> ();
		score = GameObject.Find ("score").GetComponent<score_handler> ();
		moves = GameObject.Find ("moves").GetComponent<moves_handler> ();
		pause_handler = GameObject.Find ("m_pause").GetComponent<pause_button>();
		particles = GameObject.Find ("particle_system").GetComponent<particle_handler> ();
		mix_sound = GameObject.Find ("mix_sound").GetComponent<sound_effect> ();
		match_sound = GameObject.Find ("match_sound").GetComponent<sound_effect> ();
		
		// Load our textures using file path from the resources folder
		tex_tile_a = Resources.Load<Sprite> ("tile");
		tex_tile_b = Resources.Load<Sprite> ("tile b");
		tex_tile_c = Resources.Load<Sprite> ("tile c");

		// Calculate move threshold relative to the screen size;
		move_threshold = Screen.height / 12f;
		clear_multiplier = true;
		
		// Grab all objects with the "tile" tag, there shouldnt be more than 25
		GameObject[] tempgos = GameObject.FindGameObjectsWithTag("tile");

		// Always 25 slots, one per cell. If fewer objects carry the tag, the remaining slots stay
		// null.
		tiles = new tile_e[25];

		// Assign tiles references relative to the tile script
		for (int i = 0; i < tempgos.Length; i++){
			tiles[i] = tempgos[i].GetComponent<tile_e>();
		}
		
		// Both starting tiles are written into new_grid, because addTile picks its cells from
		// new_grid's empty spaces.
		addTile ();
		addTile ();

		// grid takes over the array that holds the two starting tiles. new_grid then gets its own
		// empty array, so later writes to it do not leak into grid.
		grid = new_grid;
		new_grid = new int[5,5];
		for (int x = 0; x < 5; x++) {
			for (int y = 0; y < 5; y++) {
				new_grid[x,y] = -1;
			}
		}
		
		GameObject.Find ("ad_master").GetComponent<ad_handler> ().showBanner ();

	}

	void Update () {

		time_taken += Time.deltaTime;
/************************************************ inputs **************************************************************/
		// Checking for keystrokes
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			
			// First checks we are not in the middle of a swipe or waiting for a match/mix to finish
			if (!swipe && !wait) {
				// Checking for keystrokes, we do not move if the input is held down
				if (Input.GetKeyDown (KeyCode.UpArrow)) {
					moveUp();
				}
				if (Input.GetKeyDown (KeyCode.DownArrow)) {
					moveDown();
				}
				if (Input.GetKeyDown (KeyCode.LeftArrow)) {
					moveLeft();
				}
				if (Input.GetKeyDown(KeyCode.RightArrow)) {
					moveRight();
				}
				
			}
			
		}
		
		// Checks for touches
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
			
			// First checks we are not in the middle of a swipe or waiting for a match/mix to finish
			if (!swipe && !wait) {

				// Checks that the user is touching the screen and that they are not currently in the middle of a swiping motion 
				if (Input.touchCount > 0 && !touched) {
					// Only the first touch is read. Any extra fingers are ignored.
					Vector2 position = new Vector2(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y);

					// Touch_down occurs when the player is just starting to touch the screen
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						// This becomes the fixed origin for every later Moved phase, until the
						// finger lifts.
						touch_down = position;

					// Touch_move occurs just after the player has touched down and they are moving
					} else if (Input.GetTouch(0).phase == TouchPhase.Moved) {

						// Calculate moved distances from original touch down position
						float moveHorizontal = touch_down.x - position.x;
						float moveVertical = touch_down.y - position.y;

						// Prioritize the axis that has a greater movement
						if (Mathf.Abs (moveHorizontal) > Mathf.Abs (moveVertical)) {

							// Check our other conditions and move tile
							if (moveHorizontal > 0) {
								if (position.x < touch_down.x - move_threshold) {
									// This latches until every finger is lifted, so a single drag
									// produces at most one move.
									touched = true;
									moveLeft();
								}

							} else if (position.x > touch_down.x + move_threshold) {
								touched = true;
								moveRight();
							}

						} else {
							if (moveVertical > 0) {

								if (position.y < touch_down.y - move_threshold) {
									touched = true;
									moveDown();
								}
							} else {
								if (position.y > touch_down.y + move_threshold) {
									touched = true;
									moveUp();
								}
							}
						}
						
					}
					
				} else if (Input.touchCount == 0) {
					// The next touch can start a swipe only after all fingers have left the
					// screen.
					touched = false;
				}
			}
		}

/********************************************** grid checking *********************************************************/
		// Using the new_grid 5x5 array finish the swipe and clean up
		if (swipe) {
			wait = false;
			still_moving = false;
			// The move stays open while any tile is still animating or is still flagged from a
			// match or mix.
			for (int i = 0; i < 25; i++) {
				if (tiles[i].moving) still_moving = true;
				if (tiles[i].mixed || tiles[i].matched || tiles[i].must_disable) wait = true;
				// Once both flags are set, no later tile can change the outcome, so the loop stops
				// early.
				if (still_moving && wait) i = 25;
			}

			if (!still_moving && !wait) {
				// The new tile must be added before grid = new_grid, because addTile writes into
				// new_grid. A brown match skips this step and adds a grey tile instead.
				if (!add_grey) addTile ();
				swipe = false;
				grid = new_grid;
				// addGrey must run after the copy, because it reads and writes grid rather than
				// new_grid.
				if (add_grey) {
					addGrey();
					add_grey = false;
				}
				new_grid = new int[5,5];
				for (int x = 0; x < 5; x++) {
					for (int y = 0; y < 5; y++) {
						new_grid[x,y] = -1;
					}
				}
				
				for (int i = 0; i < 25; i++) {
					tiles[i].updateTile();
				}
				
				moves.increase();
				
				// move_score is the sum of all match points in this move. It is multiplied once,
				// using the multiplier as it stands after any mixes from the same move.
				if (move_score > 0) {
					score.increase(move_score, multiplier.getMultiplier());
					move_score = 0;
				} else {
					// If the move mixed something, clear_multiplier is false and the multiplier is
					// kept.
					if (clear_multiplier) multiplier.decrease();

				}
				clear_multiplier = true;
				
				string grid_post;
				for (int i = 0; i < 5; i++) {
					grid_post = "| " + grid[0,i] + " | " + grid[1,i] + " | " + grid[2,i] + " | " + grid[3,i] + " | " + grid[4,i] + " |";
					Debug.Log (grid_post);
				}
				
				
				for (int i = 0; i < 25; i++) {
					// The texture is refreshed after updateTile, so tiles whose colour changed
					// through a mix get the texture for their new colour.
					if (tiles[i].in_use) updateTexture(i);
				}
				total_moves++;
				if (max_multiplier < multiplier.getMultiplier()) max_multiplier = multiplier.getMultiplier();
			}

		}
	
	}

/********************************************* Other helper functions *************************************************/
	void addTile () {
		
		// This function spawns a tile in a random location on the tile grid
		bool done_adding = false;
		int i = 0;
		
		while (!done_adding) {
			// Reaching 25 means every tile object is already in use, so the board is full. The run
			// then ends: scores and statistics are saved and the results scene is loaded, and no
			// tile is placed.
			if (i >= 25) {
				done_adding = true;
				// The high score only ever rises. The last score, the peak multiplier, the time
				// and the move count are overwritten every run.
				if (PlayerPrefs.HasKey("highscoreendless")) {
					if (PlayerPrefs.GetInt("highscoreendless") < score.getScore()) {
						PlayerPrefs.SetInt("highscoreendless", score.getScore());
					}
				} else {
					PlayerPrefs.SetInt("highscoreendless", score.getScore());
				}
				PlayerPrefs.SetInt("lasthighscoreendless", score.getScore());
				PlayerPrefs.SetInt("maxmultiplier", max_multiplier);
				PlayerPrefs.SetFloat("totaltime", time_taken);
				PlayerPrefs.SetInt("totalmoves", total_moves);
				GameObject.Find ("ad_master").GetComponent<ad_handler>().hideBanner();
				Application.LoadLevel("hs-endless");
			} else if (!tiles[i].in_use) {
				Vector2 temp_vector = getRandomPosition ();
				tiles[i].setColor(getColor(randomColor()));
				tiles[i].setPosition(grid_vectors[(int)temp_vector.x,(int)temp_vector.y]);
				tiles[i].in_use = true;
				updateTexture(i);
				tiles[i].scaleIn ();
				// The new tile is recorded in new_grid, so a second addTile in the same step
				// cannot pick the same cell.
				new_grid[(int)temp_vector.x,(int)temp_vector.y] = i;
				done_adding = true;
			}
			i++;
		}

	}
	/// <summary>
	/// This mirrors addTile, but the colour is always grey and placement is checked against grid.
	/// It is meant to be called after new_grid has been copied into grid.
	/// </summary>
	void addGrey () {
		// This function spawns a grey tile in a random location on the tile grid
		bool done_adding = false;
		int i = 0;
		
		while (!done_adding) {
			if (i >= 25) {
				done_adding = true;
				if (PlayerPrefs.HasKey("highscoreendless")) {
					if (PlayerPrefs.GetInt("highscoreendless") < score.getScore()) {
						PlayerPrefs.SetInt("highscoreendless", score.getScore());
					}
				} else {
					PlayerPrefs.SetInt("highscoreendless", score.getScore());
				}
				PlayerPrefs.SetInt("lasthighscoreendless", score.getScore());
				PlayerPrefs.SetInt("maxmultiplier", max_multiplier);
				PlayerPrefs.SetFloat("totaltime", time_taken);
				PlayerPrefs.SetInt("totalmoves", total_moves);
				GameObject.Find ("ad_master").GetComponent<ad_handler>().hideBanner();
				Application.LoadLevel("hs-endless");
			} else if (!tiles[i].in_use) {
				Vector2 temp_vector = getRandomGridPosition ();
				tiles[i].setColor(grey);
				tiles[i].setPosition(grid_vectors[(int)temp_vector.x,(int)temp_vector.y]);
				tiles[i].in_use = true;
				updateTexture(i);
				tiles[i].scaleIn ();
				grid[(int)temp_vector.x,(int)temp_vector.y] = i;
				done_adding = true;
			}
			i++;
		}
	}

	Vector2 getRandomPosition () {
		// This function returns a random position on the grid
		int count = 0;
		Vector2[] available = new Vector2[25];
		
		// Loop through finding spaces that are empty on the grid
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (new_grid[i,j] == -1) {
					available[count] = new Vector2(i,j);
					count++;
				}
			}
		}
		
		// Random.Range with int arguments excludes the upper bound, so the result is one of the
		// count empty cells that were gathered.
		return available[Random.Range(0,count)];

	}
	Vector2 getRandomGridPosition () {
		// This function returns a random position on the grid
		int count = 0;
		Vector2[] available = new Vector2[25];
		
		// Loop through finding spaces that are empty on the grid
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (grid[i,j] == -1) {
					available[count] = new Vector2(i,j);
					count++;
				}
			}
		}
		
		return available[Random.Range(0,count)];
	}
	string randomColor () {
		// This function randomly returns the text reference for one of the three primary colors
		switch (Random.Range (0, 3)) {
		case 0:
			return "red";
		case 1:
			return "yellow";
		case 2:
			return "blue";
		default:
			return "error";
		}
	}
	Color getColor (string color_string) {
		// This function gets a Unity Color object from its Color file reference
		switch (color_string) {
		case "red":
			return red;
		case "yellow":
			return yellow;
		case "blue":
			return blue;
		case "green":
			return green;
		case "orange":
			return orange;
		case "purple":
			return purple;
		case "dark_orange":
			return dark_orange;
		case "light_orange":
			return light_orange;
		case "pink":
			return pink;
		case "violet":
			return violet;
		case "lime_green":
			return lime_green;
		case "dark_green":
			return dark_green;
		case "brown":
			return brown;
		case "grey":
			return grey;
		default:
			// White means the name is not known. testMix relies on white as its "no recipe" value.
			return new Color(1f,1f,1f);
		}
		
	}
	void initColors () {
		// This function overwrites all of the color values
		red = new Color (1f, 0f, 0f);
		yellow = new Color (1f, 1f, 0f);
		blue = new Color (0f, 0f, 1f);
		green = new Color (0.1f, 1f, 0.1f);
		orange = new Color (1f, 0.6f, 0f);
		purple = new Color (0.8f, 0f, 1f);
		dark_orange = new Color (1f, 0.45f, 0f);
		light_orange = new Color (1f, 0.85f, 0.1f);
		pink = new Color (1f, 0f, 0.8f);
		violet = new Color (0.6f, 0f, 1f);
		lime_green = new Color (0.7f, 1f, 0f);
		dark_green = new Color (0.1f, 0.8f, 0.4f);
		brown = new Color (0.8f, 0.5f, 0.2f);
		grey = new Color (0.45f, 0.45f, 0.45f);
	}
	void initVectorGrid () {
		// This function sets up the vector grid based on a 5x5 grid. This will be central in finding the new grid positions during a swipe.
		grid_vectors = new Vector3[5,5];
		grid = new int[5,5];
		new_grid = new int[5,5];
		for (int x = 0; x < 5; x++) {
			for (int y = 0; y < 5; y++) {
				// The cells are 1.1 units apart. For example, x = 0 gives -2.2 and x = 4 gives
				// 2.2; y = 0 gives 0.9 and y = 4 gives -3.5.
				grid_vectors[x,y] = new Vector3 (-2.2f + (1.1f * x), 0.9f - (1.1f * y), -1f);
				grid[x,y] = -1;
				new_grid[x,y] = -1;
			}
		}
	}

	bool testMatch (int a, int b) {
		// This function tests the tiles at the specified grid index for a same color match. It also calculates the move score if a match occurs. Returns true if a match occurs.
		string first_color = tiles[a].getColor ();
		string second_color = tiles[b].getColor ();

		// A tile that has already mixed during this move cannot also match.
		if (tiles[a].mixed || tiles[b].mixed) {
			return false;
		}
		
		if (first_color == second_color) {
			// Grey tiles never get match flags, so two greys stay on the board and block each
			// other.
			if (first_color != "grey") {
				tiles[a].matched = true;
				tiles[a].must_disable = true;
				tiles[b].matched = true;
				tiles[b].must_disable = true;
				tiles[b].moving = true;
				Debug.Log ("Matched tile " + a + " (" + tiles[a].getColor () + ") and tile " + b + " (" + tiles[b].getColor () + ")");
			}

			int temp_score = 0;
			switch (first_color) {
			case "red":
				temp_score = 100;
				break;
			case "yellow":
				temp_score = 100;
				break;
			case "blue":
				temp_score = 100;
				break;
			case "green":
				temp_score = 300;
				break;
			case "orange":
				temp_score = 300;
				break;
			case "purple":
				temp_score = 300;
				break;
			case "dark_orange":
				temp_score = 500;
				break;
			case "light_orange":
				temp_score = 500;
				break;
			case "pink":
				temp_score = 500;
				break;
			case "violet":
				temp_score = 500;
				break;
			case "lime_green":
				temp_score = 500;
				break;
			case "dark_green":
				temp_score = 500;
				break;
			case "brown":
				temp_score = 50;
				// A brown match is worth only 50 points. It lowers the multiplier five times and
				// queues a grey tile for the end of the move.
				multiplier.decrease();
				multiplier.decrease();
				multiplier.decrease();
				multiplier.decrease();
				multiplier.decrease();
				add_grey = true;
				break;
			case "grey":
				break;
			default:
				temp_score = 0;
				break;
			}
			
			// A grey pair adds no score and reports no match, so the move functions fall through
			// to the mix test, which also rejects grey.
			if (first_color == "grey") {
				return false;
			}
			
			move_score+=temp_score;
			
			return true;
		} else {
			return false;
		}

	}

	/// <summary>
	/// Returns true for every colour that is not a primary. testMix uses it to put the primary
	/// colour first.
	/// </summary>
	bool checkFlipped (int tile) {
		string color = tiles[tile].getColor ();

		if (color != "red" && color != "blue" && color != "yellow") {
			return true;
		}
		return false;
	}

	bool testMix (int a, int b) {
		// This function tests the tiles at the specified grid index for a mixing combination. Returns true if a mix occurs.
		if (tiles[a].mixed || tiles[b].mixed) {
			return false;
		}

		string first_color = tiles[a].getColor ();
		string second_color = tiles[b].getColor ();
		bool flipped = false;

		// A pair with no primary colour in it is rejected here when either tile is grey. Any other
		// pair without a primary falls through to the default case below.
		if (first_color != "red" && second_color != "red" && first_color != "yellow" && second_color != "yellow" && first_color != "blue" && second_color != "blue") {
			if (first_color == "grey" || second_color == "grey") {
				return false;
			}
		}

		// The recipes are keyed on a primary colour first. For example, if a is a green occupant
		// and b is an incoming red, they are swapped to red and green, which gives brown. The flag
		// also decides which tile keeps the new colour.
		if (checkFlipped (a)) {
			string temp_string = first_color;
			first_color = second_color;
			second_color = temp_string;
			flipped = true;
		}

		Color new_color = new Color (1f, 1f, 1f);

		switch (first_color) {
		case "red":

			switch (second_color) {
			case "yellow":
				new_color = orange;
				break;
			case "blue":
				new_color = purple;
				break;
			case "green":
				new_color = brown;
				break;
			case "orange":
				new_color = dark_orange;
				break;
			case "purple":
				new_color = pink;
				break;
			}
			break;
		case "yellow":

			switch (second_color) {
			case "red":
				new_color = orange;
				break;
			case "blue":
				new_color = green;
				break;
			case "green":
				new_color = lime_green;
				break;
			case "orange":
				new_color = light_orange;
				break;
			case "purple":
				new_color = brown;
				break;
			}
			break;
		case "blue":

			switch (second_color) {
			case "red":
				new_color = purple;
				break;
			case "yellow":
				new_color = green;
				break;
			case "green":
				new_color = dark_green;
				break;
			case "orange":
				new_color = brown;
				break;
			case "purple":
				new_color = violet;
				break;
			default:
				return false;
			}
			break;
		default:
			return false;
		}

		// White stands for a pair that has no recipe, such as red with red.
		if (new_color == new Color (1f,1f,1f)) {
			return false;
		}
		
		Debug.Log ("Mixed tile " + a + " (" + tiles[a].getColor () + ") and tile " + b + " (" + tiles[b].getColor () + ")");

		// Not flipped means the incoming tile b takes the mixed colour and the occupant a is
		// removed. Flipped means the opposite. The tile that is removed is pushed 0.1 back in z,
		// so it draws behind the survivor.
		if (!flipped) {
			tiles[b].mixed = true;
			tiles[b].change_color = true;
			tiles[b].target_color = new_color;
			tiles[a].mixed = true;
			tiles[a].must_disable = true;
			Vector3 temp_vector = tiles[a].transform.position;
			temp_vector.z = temp_vector.z + 0.1f;
			tiles[a].transform.position = temp_vector;

		} else {
			tiles[a].mixed = true;
			tiles[a].change_color = true;
			tiles[a].target_color = new_color;
			tiles[b].mixed = true;
			tiles[b].must_disable = true;
			Vector3 temp_vector = tiles[b].transform.position;
			temp_vector.z = temp_vector.z + 0.1f;
			tiles[b].transform.position = temp_vector;
		}

		// Every successful mix raises the multiplier and prevents the end-of-move decrease.
		clear_multiplier = false;
		multiplier.increase ();
		return true;

	}

	void updateTexture (int tile_int) {
		// This function is used to update the tile texture, it checks the tile color given and assigns the appropriate texture, mostly just tile b for dark colors.
		switch (tiles[tile_int].getColor ()) {
		case "red":
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		case "yellow":
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		case "blue":
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		case "green":
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		case "orange":
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		case "purple":
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		case "dark_orange":
			tiles[tile_int].changeTexture (tex_tile_c);
			break;
		case "light_orange":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "pink":
			tiles[tile_int].changeTexture (tex_tile_c);
			break;
		case "violet":
			tiles[tile_int].changeTexture (tex_tile_c);
			break;
		case "lime_green":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "dark_green":
			tiles[tile_int].changeTexture (tex_tile_c);
			break;
		case "brown":
			tiles[tile_int].changeTexture(tex_tile_b);
			break;
		case "grey":
			tiles[tile_int].changeTexture(tex_tile_b);
			break;
		default:
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		}
	}
/**********************************************************************************************************************/
	// The core move functions for the direction specified.
	void moveUp () {
		// This function uses the grid and new_grid data to set proper targets for tiles to move to.
		if (!pause_handler.paused) {
			swipe = true;

			// Columns are scanned from the top row downward, so tiles closer to the top edge claim
			// their cells first. Each tile then searches from the top for the first free cell.
			for (int x = 0; x < 5; x++) {
				for (int y = 0; y < 5; y++) {
					if (grid[x,y] != -1) {
						tiles[grid[x,y]].moving = true;
						tiles[grid[x,y]].move_direction = "up";
						for (int i = 0; i < 5; i++) {
							
							if (new_grid[x,i] == -1) {
								tiles[grid[x,y]].move_target = grid_vectors[x,i];
								new_grid[x,i] = grid[x,y];
								grid[x,y] = -1;
								i = 5;
							} else if (new_grid[x,i] == grid[x,y]) {
								tiles[grid[x,y]].moving = false;
								i = 5;
							} else if (i+1 < 5 && new_grid[x,i+1] == -1) {
								if (testMatch(new_grid[x,i], grid[x,y])) {
									tiles[grid[x,y]].move_target = grid_vectors[x,i];
									// Both matched tiles leave the board, so the cell becomes free
									// again.
									new_grid[x,i] = -1;
									grid[x,y] = -1;
									i = 5;
								} else if (testMix(new_grid[x,i], grid[x,y])) {
									// If the occupant is the tile being removed, the cell takes
									// the incoming tile, which carries the mixed colour.
									if (tiles[new_grid[x,i]].must_disable) {
										new_grid[x,i] = grid[x,y];
									}
									tiles[grid[x,y]].move_target = grid_vectors[x,i];
									i = 5;
								}
							}
						}
					}
				}
			}
		}
	}
	
	void moveDown () {
		// This function uses the grid and new_grid data to set proper targets for tiles to move to.
		if (!pause_handler.paused) {
			swipe = true;
			
			for (int x = 0; x < 5; x++) {
				// This is the mirror of moveUp. Rows are scanned from the bottom, and i counts
				// down toward index 0. Setting i to -2 ends the search.
				for (int y = 4; y > -1; y--) {
					if (grid[x,y] != -1) {
						tiles[grid[x,y]].moving = true;
						tiles[grid[x,y]].move_direction = "down";
						for (int i = 4; i > -1; i--) {
							
							if (new_grid[x,i] == -1) {
								tiles[grid[x,y]].move_target = grid_vectors[x,i];
								new_grid[x,i] = grid[x,y];
								grid[x,y] = -1;
								i = -2;
							} else if (new_grid[x,i] == grid[x,y]) {
								tiles[grid[x,y]].moving = false;
								i = -2;
							} else if (i-1 > -1 && new_grid[x,i-1] == -1) {
								if (testMatch(new_grid[x,i], grid[x,y])) {
									tiles[grid[x,y]].move_target = grid_vectors[x,i];
									new_grid[x,i] = -1;
									grid[x,y] = -1;
									i = -2;
								} else if (testMix(new_grid[x,i], grid[x,y])) {
									if (tiles[new_grid[x,i]].must_disable) {
										new_grid[x,i] = grid[x,y];
									}
									tiles[grid[x,y]].move_target = grid_vectors[x,i];
									i = -2;
								}
							}
						}
					}
				}
			}
		}
	}

	void moveLeft () {
		// This function uses the grid and new_grid data to set proper targets for tiles to move to.
		if (!pause_handler.paused) {
			swipe = true;
			
			// This is moveUp with the axes swapped. Each row is scanned from the left, so tiles
			// nearest the left edge settle first.
			for (int y = 0; y < 5; y++) {
				for (int x = 0; x < 5; x++) {
					if (grid[x,y] != -1) {
						tiles[grid[x,y]].moving = true;
						tiles[grid[x,y]].move_direction = "left";
						for (int i = 0; i < 5; i++) {
							
							if (new_grid[i,y] == -1) {
								tiles[grid[x,y]].move_target = grid_vectors[i,y];
								new_grid[i,y] = grid[x,y];
								grid[x,y] = -1;
								i = 5;
							} else if (new_grid[i,y] == grid[x,y]) {
								tiles[grid[x,y]].moving = false;
								i = 5;
							} else if (i+1 < 5 && new_grid[i+1,y] == -1) {
								if (testMatch(new_grid[i,y], grid[x,y])) {
									tiles[grid[x,y]].move_target = grid_vectors[i,y];
									new_grid[i,y] = -1;
									grid[x,y] = -1;
									i = 5;
								} else if (testMix(new_grid[i,y], grid[x,y])) {
									if (tiles[new_grid[i,y]].must_disable) {
										new_grid[i,y] = grid[x,y];
									}
									tiles[grid[x,y]].move_target = grid_vectors[i,y];
									i = 5;
								}
							}
						}
					}
				}
			}
		}
	}

	void moveRight () {
		// This function uses the grid and new_grid data to set proper targets for tiles to move to.
		if (!pause_handler.paused) {
			swipe = true;
			
			for (int y = 0; y < 5; y++) {
				// This is the mirror of moveLeft. Tiles are scanned from the right edge, and
				// setting i to -2 ends the search.
				for (int x = 4; x > -1; x--) {
					if (grid[x,y] != -1) {
						tiles[grid[x,y]].moving = true;
						tiles[grid[x,y]].move_direction = "right";
						for (int i = 4; i > -1; i--) {
							
							if (new_grid[i,y] == -1) {
								tiles[grid[x,y]].move_target = grid_vectors[i,y];
								new_grid[i,y] = grid[x,y];
								grid[x,y] = -1;
								i = -2;
							} else if (new_grid[i,y] == grid[x,y]) {
								tiles[grid[x,y]].moving = false;
								i = -2;
							} else if (i-1 > -1 && new_grid[i-1,y] == -1) {
								if (testMatch(new_grid[i,y], grid[x,y])) {
									tiles[grid[x,y]].move_target = grid_vectors[i,y];
									new_grid[i,y] = -1;
									grid[x,y] = -1;
									i = -2;
								} else if (testMix(new_grid[i,y], grid[x,y])) {
									if (tiles[new_grid[i,y]].must_disable) {
										new_grid[i,y] = grid[x,y];
									}
									tiles[grid[x,y]].move_target = grid_vectors[i,y];
									i = -2;
								}
							}
						}
					}
				}
			}
		}
	}

}
