/*
 * Runs one 5-by-5 colour-mixing puzzle: Start turns five layout strings into pooled tiles,
 * keyboard or touch input calls one of four move methods, and Update finishes each move once the
 * tiles settle. grid holds the committed board as indices into tiles, with -1 for empty. A move
 * scans grid in its travel direction and builds new_grid: each tile slides to the first free cell,
 * or merges with the tile it runs into through testMatch (same colour, scores) or testMix (a
 * primary plus a colour gives a new colour). Black X tiles never move and act as walls through
 * getK.
 */
using UnityEngine;
using System.Collections.Generic;

public class puzzle_master : MonoBehaviour {

	/// <summary>
	/// Pool of 25 tile objects; grid and new_grid store indices into this array, so an index names
	/// the same tile for the whole puzzle.
	/// </summary>
	public tile_p[] tiles;
	/// <summary>
	/// World position of each cell, indexed [column, row]; row 0 is the top row.
	/// </summary>
	private Vector3[,] grid_vectors;
	/// <summary>
	/// Committed board, [column, row] to tile index or -1 for empty; it is only replaced wholesale
	/// by new_grid, in Start and after a move settles.
	/// </summary>
	private int[,] grid;
	/// <summary>
	/// Board being built by the current move; reset to all -1 after each commit so a move can tell
	/// free cells from claimed ones.
	/// </summary>
	private int[,] new_grid;
	public Sprite tex_tile_a, tex_tile_b, tex_tile_c;
	public sound_effect mix_sound, match_sound;
	/// <summary>
	/// Set by every move method that runs; Update keeps finishing the move while it is true, and
	/// input is ignored until it clears.
	/// </summary>
	public bool swipe;
	/// <summary>
	/// True while any tile is still mixed, matched or must_disable; recomputed each frame during a
	/// swipe and also blocks input.
	/// </summary>
	public bool wait;
	/// <summary>
	/// Latches after a touch swipe fires so one finger contact gives at most one move; cleared when
	/// no fingers are down.
	/// </summary>
	public bool touched;
	public bool still_moving;
	/// <summary>
	/// Set false by a successful mix so that a move which only mixed, scoring nothing, does not
	/// lower the multiplier.
	/// </summary>
	private bool clear_multiplier;
	public Vector2 touch_down;
	public float move_threshold;
	/// <summary>
	/// Points summed by testMatch during one move, paid out and reset to 0 when the move settles.
	/// </summary>
	private int move_score;
	private float time_taken;
	private int max_multiplier;
	private multiplier_handler multiplier;
	private score_handler score;
	private moves_handler moves;
	private pause_button pause_handler;
	public particle_handler particles;

	//Define colours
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
	public Color black;

	//Tiles
	public string tiles_row_0;
	/// <summary>
	/// tiles_row_0 to tiles_row_4 each give one row, one character per column with index 0
	/// leftmost: N is empty, X a fixed black tile, other letters map through getColorString. Start
	/// and getK both index characters 0 to 4, so each string needs at least five.
	/// </summary>
	public string tiles_row_1;
	public string tiles_row_2;
	public string tiles_row_3;
	public string tiles_row_4;

	private static Dictionary<string, int> jk;
	private static Dictionary<string, int> jl;
	private static Dictionary<string, int> jm;
	private static Dictionary<string, int> jn;
	private static Dictionary<string, int> jo;
	private static Dictionary<string, int> jp;
	private static Dictionary<string, int> jq;
	private static Dictionary<string, int> jr;

	// Use this for initialization
	void Start () {
		//Build colors and vectors
		initColors ();
		initVectorGrid ();

		multiplier = GameObject.Find ("multiplier").GetComponent <multiplier_handler>();
		score = GameObject.Find ("score").GetComponent <score_handler>();
		moves = GameObject.Find ("moves").GetComponent <moves_handler>();
		pause_handler = GameObject.Find ("m_pause").GetComponent <pause_button>();
		particles = GameObject.Find("particle_system").GetComponent <particle_handler>();

		mix_sound = GameObject.Find ("mix_sound").GetComponent <sound_effect>();
		match_sound = GameObject.Find ("match_sound").GetComponent <sound_effect>();

		tex_tile_a = Resources.Load<Sprite> ("tile");
		tex_tile_b = Resources.Load<Sprite> ("tile b");
		tex_tile_c = Resources.Load<Sprite> ("tile c");

		// Swipe distance is one twelfth of the screen height in pixels, e.g. 160 pixels on a
		// 1920-pixel-tall screen.
		move_threshold = Screen.height/12f;
		clear_multiplier = true;

		//Find tiles
		GameObject[] list = GameObject.FindGameObjectsWithTag ("tile");
		// Update and addTile index all 25 slots, so the scene needs 25 objects tagged tile; more
		// would overflow this array.
		tiles = new tile_p[25];

		for (int i=0; i<list.Length; i++) {
			tiles[i] = list[i].GetComponent <tile_p>();
		}

		//Initialise tiles
		for (int i = 0; i < 5; i++) {
			if (tiles_row_0[i] != 'N') {
				addTile (i, 0, getColorString(tiles_row_0[i]));
			}

			if (tiles_row_1[i] != 'N') {
				addTile (i, 1, getColorString(tiles_row_1[i]));
			}

			if (tiles_row_2[i] != 'N') {
				addTile (i, 2, getColorString(tiles_row_2[i]));
			}

			if (tiles_row_3[i] != 'N') {
				addTile (i, 3, getColorString(tiles_row_3[i]));
			}

			if (tiles_row_4[i] != 'N') {
				addTile (i, 4, getColorString(tiles_row_4[i]));
			}
		}

		// Adopts the initial layout as the committed board and gives the first move a fresh
		// all-empty new_grid.
		grid = new_grid;
		new_grid = new int [5,5];

		//Clear new grid
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				new_grid[i,j] = -1;
			}
		}

		GameObject.Find ("ad_master").GetComponent <ad_handler>().showBanner ();
	}
	
	// Update is called once per frame
	void Update () {
		time_taken += Time.deltaTime;

		// Keyboard moves only on the Windows editor or player; a new move is refused while the
		// previous one is still finishing.
		if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
			if(!swipe && !wait){
				if(Input.GetKeyDown(KeyCode.UpArrow)){
					moveUp();
				}
				
				if(Input.GetKeyDown(KeyCode.DownArrow)){
					moveDown();
				}
				
				if(Input.GetKeyDown(KeyCode.LeftArrow)){
					moveLeft();
				}
				
				if(Input.GetKeyDown(KeyCode.RightArrow)){
					moveRight();
				}
			}
		}
		
		//Mobile Input
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			if (!swipe && !wait) {
				if (Input.touchCount > 0 && !touched) {
					Vector2 finger_now = new Vector2 (Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
					
					// touch_down records where the finger landed; each later Moved frame compares
					// against it, not against the previous frame.
					if (Input.GetTouch (0).phase == TouchPhase.Began) {
						touch_down = finger_now;
					} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
						// The larger displacement component picks the axis and its sign picks the
						// direction; the move fires only once the finger is more than
						// move_threshold past touch_down. Touch y grows upward, so diff_y > 0
						// means the finger went down.
						float diff_x, diff_y;
						diff_x = (touch_down.x - finger_now.x);
						diff_y = (touch_down.y - finger_now.y);
						//horizontal
						if (Mathf.Abs (diff_x) > Mathf.Abs(diff_y)) {
							//left
							if (diff_x > 0) { if (finger_now.x < (touch_down.x-move_threshold)) { touched = true; moveLeft(); } }
							//right
							else { if (finger_now.x > (touch_down.x+move_threshold)) { touched = true; moveRight(); } }
						} else {
							//down
							if (diff_y > 0) { if (finger_now.y < (touch_down.y-move_threshold)) { touched = true; moveDown(); } }
							//up
							else { if (finger_now.y > (touch_down.y+move_threshold)) { touched = true; moveUp(); } }
						}
					} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
					}
				} else if (Input.touchCount == 0) {
					touched = false;
				}
			}	
		}
		
		// Finishing phase: the move commits only when no tile is moving and none is flagged mixed,
		// matched or must_disable; until then this block reruns every frame.
		if (swipe) {
			wait = false;
			still_moving = false;
			
			//Check if any tiles are still moving
			for (int i=0; i<25; i++) {
				if (tiles [i].moving) {
					still_moving = true;
				}
				
				if (tiles [i].mixed || tiles [i].matched || tiles[i].must_disable) {
					wait = true; }
				
				//End loop if still moving or we need to wait
				if (still_moving && wait) { i = 25; }
				
			}
			
			if (!still_moving && !wait) {
				swipe = false;
				// Commit: new_grid becomes the board and a fresh new_grid is cleared for the next
				// move.
				grid = new_grid;
				new_grid = new int [5,5];
				
				//Clear new grid
				for (int i = 0; i < 5; i++) {
					for (int j = 0; j < 5; j++) {
						new_grid[i,j] = -1;
					}
				}
				
				for (int i = 0; i < 25; i++) {
					tiles[i].updateTile();
				}
				
				//Cycle meters
				moves.increase ();
				
				// Matches pay move_score at the current multiplier; a move with neither a match
				// nor a mix lowers the multiplier instead.
				if (move_score > 0) {
					score.increase(move_score, multiplier.getMultiplier());
					move_score = 0;
				} else {
					//If no matches increase, reset multiplier
					if (clear_multiplier) {
						multiplier.decrease();
					}
				}
				
				clear_multiplier = true;

				//Print grid matrix
				string disp;
				// Logs the board one row per line, reading columns 0 to 4 of that row.
				for (int i=0; i<5; i++) {
					disp = "| " + grid[0,i] + " | " + grid[1,i] + " | " + grid[2,i] + " | " + grid[3,i] + " | " + grid[4,i] + " |";
					Debug.Log (disp);
				}
				
				//Update textures
				for (int i=0; i<25; i++) {
					// Mixing may have changed colours, so sprites are refreshed for every tile in
					// use.
					if (tiles[i].in_use) {
						updateTexture(i);
					}
				}

				//If the game is complete, end it
				if (checkComplete()) { endGame(); }

				if (max_multiplier < multiplier.getMultiplier ()) { max_multiplier = multiplier.getMultiplier (); }
			}
		}
	}

	/// <summary>
	/// Records the move count as the puzzle's result, writes the display text for the rating scene
	/// and loads that scene. The per-puzzle key is written when it is absent, or when getScoreInt
	/// for the puzzle returns more than the current move count.
	/// </summary>
	void endGame() {
		puzzle_details details = new puzzle_details ();

		//Save highest level reached and score achieved
		string puzzle_parse;
		puzzle_parse = "puzzle_" + PlayerPrefs.GetString ("active_puzzle") + "_score";

		if (PlayerPrefs.HasKey (puzzle_parse)) {
			if (details.getScoreInt ("puzzle_" + PlayerPrefs.GetString ("active_puzzle")) > moves.getMoves ()) {
				PlayerPrefs.SetString (puzzle_parse, "m" + moves.getMoves ().ToString ());
			}
		} else {
			PlayerPrefs.SetString (puzzle_parse, "m" + moves.getMoves ().ToString ());
		}

		PlayerPrefs.SetString ("puzzle_score", "Moves: " + moves.getMoves ().ToString ());

		GameObject.Find ("ad_master").GetComponent <ad_handler>().hideBanner ();
		Application.LoadLevel("puzzle_rating");
	}

	/// <summary>
	/// Takes the first pooled tile not yet in use, colours, places and skins it, scales it in and
	/// records it in new_grid at (x, y). A free tile exists as long as no more than 25 tiles are in
	/// use.
	/// </summary>
	void addTile (int x, int y, string colour_string) {
		//Find a tile to use
		bool found = false;
		int i = 0;

		while (!found) {
			if (!tiles[i].in_use) {
				found = true;
			} else {
				i+=1;
			}
		}

		//Found a tile - setup
		tiles [i].setColor(getColor (colour_string));
		tiles [i].setPosition(grid_vectors[x,y]);
		tiles [i].in_use = true;
		updateTexture (i);
		tiles [i].scaleIn ();

		new_grid [x, y] = i;
	}

	Vector2 getRandomPosition () {
		bool found = false;
		int count = 0;
		Vector2[] empty_spaces = new Vector2[25];

		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if (new_grid[i,j] == -1) {
					empty_spaces[count] = new Vector2(i,j);
					count += 1;
				}
			}
		}

		return empty_spaces[Random.Range (0, count)];
	}

	string randomColor () {
		int temp = Random.Range (0, 3);
		if (temp == 0) { return "red"; }
		if (temp == 1) { return "yellow"; }
		if (temp == 2) { return "blue"; }
		return "error";
	}

	/// <summary>
	/// Unknown names, including the error string from getColorString, fall back to white.
	/// </summary>
	Color getColor (string color_string) {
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
		case "black":
			return black;
		default:
			return new Color(1.0f,1.0f,1.0f);
		}
	}

	/// <summary>
	/// Layout letter to colour name; case matters, e.g. p is purple but P is pink, d dark orange
	/// but D dark green.
	/// </summary>
	string getColorString (char c) {
		switch (c) {
		case 'r':
			return "red";
		case 'y':
			return "yellow";
		case 'b':
			return "blue";
		case 'g':
			return "green";
		case 'o':
			return "orange";
		case 'p':
			return "purple";
		case 'd':
			return "dark_orange";
		case 'l':
			return "light_orange";
		case 'P':
			return "pink";
		case 'v':
			return "violet";
		case 'L':
			return "lime_green";
		case 'D':
			return "dark_green";
		case 'B':
			return "brown";
		case 'X':
			return "black";
		default:
			return "error";
		}
	}

	void initColors () {
		red = new Color (1.0f, 0.0f, 0.0f);
		yellow = new Color (1.0f, 1.0f, 0.0f);
		blue = new Color (0.0f, 0.0f, 1.0f);
		green = new Color (0.1f, 1.0f, 0.1f);
		orange = new Color (1.0f, 0.6f, 0.0f);
		purple = new Color (0.8f, 0.0f, 1.0f);
		dark_orange = new Color (1.0f, 0.45f, 0.0f);
		light_orange = new Color (1.0f, 0.85f, 0.1f);
		pink = new Color(1.0f, 0.0f, 0.8f);
		violet = new Color(0.6f, 0.0f, 1.0f);
		lime_green = new Color(0.7f, 1.0f, 0.0f);
		dark_green = new Color(0.1f, 0.8f, 0.4f);
		brown = new Color (0.8f, 0.5f, 0.2f);
		black = new Color (0.3f, 0.3f, 0.3f);
	}

	/// <summary>
	/// Cell (i, j) sits at x = -2.2 + 1.1i, y = 0.9 - 1.1j, z = -1, so columns run left to right
	/// from -2.2 to 2.2 and rows top to bottom from 0.9 to -3.5.
	/// </summary>
	void initVectorGrid () {
		//Init grids
		grid_vectors = new Vector3[5,5];
		grid = new int[5,5];
		new_grid = new int [5,5];

		//For each tile, assign a position
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				grid_vectors[i,j] = new Vector3 (-2.2f + (i*1.1f), 0.9f - (j*1.1f), -1.0f);
				grid [i,j] = -1;
				new_grid [i,j] = -1;
			}
		}
	}

	/// <summary>
	/// The puzzle counts as solved when every occupied cell holds a black tile; an empty board also
	/// counts as solved.
	/// </summary>
	bool checkComplete () {
		for (int i = 0; i < 5; i++) {
			for (int j = 0; j < 5; j++) {
				if ((grid[i,j] != -1) && (tiles[grid[i,j]].getColor() != "black")) { return false; }
			}
		}

		return true;
	}

	/// <summary>
	/// Tries to merge moving tile b into tile a already in new_grid; a tile already mixed this move
	/// cannot match. Equal colours other than grey flag both tiles matched and must_disable and add
	/// points: 100 for primaries, 300 for green, orange and purple, 500 for the six finer mixes, 50
	/// for brown at the cost of five multiplier steps. Colours with no points entry, such as black,
	/// return false.
	/// </summary>
	bool testMatch(int a, int b) {
		//Guaranteed to have 2 tiles with at least one having moved
		string colora = tiles [a].getColor ();
		string colorb = tiles [b].getColor ();

		if ((tiles [a].mixed == true) || (tiles [b].mixed == true)) {
			return false;
		}

		//Check if colour is same - this will not occur if the tile has just been mixed
		if (colora == colorb) {

			if (colora != "grey") {
				//We can proceed with a match - mark these tiles as matched and mark the moved tile (b) as having moved
				tiles [a].matched = true;
				tiles [a].must_disable = true;
				tiles [b].matched = true;
				tiles [b].must_disable = true;
				tiles [b].moving = true;
				Debug.Log ("Matched tile " + a + " (" + tiles [a].getColor () + ")" + " and tile " + b + " (" + tiles [b].getColor () + ")");
			}

			int tempScore = 0;

			switch (colora) {
			case "red":
				tempScore = 100;
				break;
			case "yellow":
				tempScore = 100;
				break;
			case "blue":
				tempScore = 100;
				break;
			case "green":
				tempScore = 300;
				break;
			case "orange":
				tempScore = 300;
				break;
			case "purple":
				tempScore = 300;
				break;
			case "dark_orange":
				tempScore = 500;
				break;
			case "light_orange":
				tempScore = 500;
				break;
			case "pink":
				tempScore = 500;
				break;
			case "violet":
				tempScore = 500;
				break;
			case "lime_green":
				tempScore = 500;
				break;
			case "dark_green":
				tempScore = 500;
				break;
			case "brown":
				tempScore = 50;
				multiplier.decrease();
				multiplier.decrease();
				multiplier.decrease();
				multiplier.decrease();
				multiplier.decrease();
				break;
			default:
				tempScore = 0;
				return false;

			}

			move_score += tempScore;
			return true;
		}

		return false;
	}

	/// <summary>
	/// A tile counts as flipped when its colour is anything other than red, blue or yellow.
	/// </summary>
	bool checkFlipped (int a) {
		string colora = tiles [a].getColor ();

		//If the tile is secondary
		if ((colora != "red") && (colora != "blue") && (colora != "yellow")) {
			return true;
				}

		return false;
	}

	/// <summary>
	/// Tries to mix moving tile b into tile a; neither may already be mixed this move and at least
	/// one must be primary. The table gives e.g. red+yellow orange, yellow+blue green, red+green
	/// brown, blue+purple violet. Any pair it lacks, such as two tiles of the same primary, leaves
	/// the white sentinel and fails.
	/// </summary>
	bool testMix (int a, int b) {
		//Cannot mix if one of the colours is already mixed
		if (tiles [a].mixed == true || tiles [b].mixed == true) {
			return false;
				}

		string colora = tiles [a].getColor ();
		string colorb = tiles [b].getColor ();
		Color temp_color = new Color(1.0f, 1.0f, 1.0f);

		bool flipped = false;

		//Can't mix if neither have a primary colour
		if (colora != "red" && colorb != "red" && colora != "yellow" && colorb != "yellow" && colora != "blue" && colorb != "blue") {
			return false;
				}

		//If the first tile is not primary, it is flipped
		if (checkFlipped (a)) {
			string temp;
			temp = colora;
			colora = colorb;
			colorb = temp;
			flipped = true;
		}

		switch (colora) {
		case "red":
			switch (colorb) {
			case "yellow":
				temp_color = orange;
				break;
			case "blue":
				temp_color = purple;
				break;
			case "green":
				temp_color = brown;
				break;
			case "orange":
				temp_color = dark_orange;
				break;
			case "purple":
				temp_color = pink;
				break;
			}
			break;
		case "yellow":
			switch (colorb) {
			case "red":
				temp_color = orange;
				break;
			case "blue":
				temp_color = green;
				break;
			case "green":
				temp_color = lime_green;
				break;
			case "orange":
				temp_color = light_orange;
				break;
			case "purple":
				temp_color = brown;
				break;
			}
			break;
		case "blue":
			switch (colorb) {
			case "red":
				temp_color = purple;
				break;
			case "yellow":
				temp_color = green;
				break;
			case "green":
				temp_color = dark_green;
				break;
			case "orange":
				temp_color = brown;
				break;
			case "purple":
				temp_color = violet;
				break;
			}
			break;
		default:
			return false;
		}
		
		//Check validity of mix
		if (temp_color == new Color (1.0f, 1.0f, 1.0f)) { return false; }
		Debug.Log ("Mixed tile " + a + " (" + tiles [a].getColor () + ")" + " and tile " + b + " (" + tiles [b].getColor () + ")");
		
		//Make sure we make the haveMixed tile the one which ISN'T flipped
		//Flip round otherwise
		if (!flipped) {
			tiles [b].mixed = true;
			tiles [b].change_color = true;
			tiles [b].target_color = temp_color;
			tiles [a].mixed = true;
			tiles [a].must_disable = true;
			
			//Make sure the other tile shows through
			Vector3 t = tiles [a].transform.position;
			t.z += 0.1f;
			tiles [a].transform.position = t;
		} else {
			//Flip back
			tiles [a].mixed = true;
			tiles [a].change_color = true;
			tiles [a].target_color = temp_color;
			tiles [b].mixed = true;
			tiles [b].must_disable = true;
			
			//Make sure the other tile shows through
			Vector3 t = tiles [b].transform.position;
			t.z += 0.1f;
			tiles [b].transform.position = t;
		}
		
		// A mix counts as progress: it raises the multiplier and stops Update from lowering it for
		// this move.
		clear_multiplier = false;
		multiplier.increase ();
		return true;
	}

	/// <summary>
	/// Sprite by colour tier: primaries and the three two-primary mixes use tile, the six finer
	/// mixes use tile c, and brown, black or anything else use tile b.
	/// </summary>
	void updateTexture(int tile_int) {
		switch (tiles [tile_int].getColor()) {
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
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "light_orange":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "pink":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "violet":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "lime_green":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "dark_green":
			tiles[tile_int].changeTexture(tex_tile_c);
			break;
		case "brown":
			tiles[tile_int].changeTexture(tex_tile_b);
			break;
		case "black":
			tiles[tile_int].changeTexture(tex_tile_b);
			break;
		default:
			tiles[tile_int].changeTexture(tex_tile_b);
			break;
		}
	}

	/// <summary>
	/// Returns the first cell index that a non-black tile at pos may reach sliding along line in
	/// direction, so it never passes a layout X cell. For up and left it finds the nearest X at or
	/// before pos and returns the index after it, else 0. For down and right it finds the nearest X
	/// at or after pos and returns the index before it, else 4. Example, up: a column with X in row
	/// 1 and a tile in row 3 gives 2.
	/// </summary>
	int getK (int line, string direction, int pos) {
		switch (direction) {
		case "up":
			if (tiles_row_4 [line] == 'X' && pos >= 4) { return 5; }
			if (tiles_row_3 [line] == 'X' && pos >= 3) { return 4; }
			if (tiles_row_2 [line] == 'X' && pos >= 2) { return 3; }
			if (tiles_row_1 [line] == 'X' && pos >= 1) { return 2; }
			if (tiles_row_0 [line] == 'X' && pos >= 0) { return 1; }
			return 0;
		case "down":
			// Example: X in row 3 and a tile in row 1 returns 2, so moveDown searches from row 2
			// back toward row 0.
			if (tiles_row_0 [line] == 'X' && pos <= 0) { return -1; }
			if (tiles_row_1 [line] == 'X' && pos <= 1) { return 0; }
			if (tiles_row_2 [line] == 'X' && pos <= 2) { return 1; }
			if (tiles_row_3 [line] == 'X' && pos <= 3) { return 2; }
			if (tiles_row_4 [line] == 'X' && pos <= 4) { return 3; }
			return 4;
		case "left":
			string chosen_tiles = string.Empty;
			switch (line) {
			case 0:
				chosen_tiles = tiles_row_0;
				break;
			case 1:
				chosen_tiles = tiles_row_1;
				break;
			case 2:
				chosen_tiles = tiles_row_2;
				break;
			case 3:
				chosen_tiles = tiles_row_3;
				break;
			case 4:
				chosen_tiles = tiles_row_4;
				break;
			}
			
			for (int i = 4; i >-1; i--) {
				if (chosen_tiles [i] == 'X' && pos >= i) { return i+1; }
			}
			return 0;
		case "right":
			string chosen_tiles2 = string.Empty;
			switch (line) {
			case 0:
				chosen_tiles2 = tiles_row_0;
				break;
			case 1:
				chosen_tiles2 = tiles_row_1;
				break;
			case 2:
				chosen_tiles2 = tiles_row_2;
				break;
			case 3:
				chosen_tiles2 = tiles_row_3;
				break;
			case 4:
				chosen_tiles2 = tiles_row_4;
				break;
			}
			// Example: X in column 3 and a tile in column 1 returns 2.
			for (int i = 1; i < 5; i++) {
				if (chosen_tiles2 [i] == 'X' && pos <= i) { return i-1; }
			}
			return 4;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Builds new_grid for an upward move, scanning each column top row first so that upper tiles
	/// claim cells before lower ones. Black tiles keep their cell. Every other tile searches from
	/// getK's start toward the bottom and takes the first free cell. If the occupied cell it meets
	/// is the last one filled so far, it first tries a match, then a mix. A tile that fails both
	/// lands in the free cell right behind it. Ignored while paused.
	/// </summary>
	void moveUp () {
		if (!pause_handler.paused) {
			swipe = true;

			int local_k;
			
			for (int i = 0; i < 5; i++) {
				for (int j = 0; j < 5; j++) {
					if (grid [i, j] != -1) {
						//Don't move black tiles
						if (tiles[grid [i, j]].getColor () == "black") {
							new_grid[i, j] = grid [i, j];
						} else {
							//Move tile
							tiles [grid [i, j]].moving = true;
							tiles [grid [i, j]].move_direction = "up";
							
							local_k = getK(i, "up", j);
							
							for (int k = local_k; k < 5; k++) {
								if (new_grid[i, k] == -1) {
									tiles[grid [i, j]].move_target = grid_vectors [i, k];
									new_grid [i, k] = grid [i, j];
									grid [i, j] = -1;
									k = 5;
								} else if (new_grid [i, k] == grid [i, j]) {
									tiles [grid [i, j]].moving = false;
									k = 5;
								} else if (k + 1 < 5 && new_grid [i, k + 1] == -1) {
									// A match frees the cell while the moving tile still slides
									// onto it, so a later tile in this column can take that cell.
									if (testMatch (new_grid [i, k], grid [i, j])) {
										tiles [grid [i, j]].move_target = grid_vectors [i, k];
										new_grid [i, k] = -1;
										grid [i, j] = -1;
										k = 5;
									} else if (testMix (new_grid [i, k], grid [i, j])) {
										//If the target tile already has something moving over it, it will have been seen as mixed that frame - preventing us from moving into it
										if (tiles[new_grid [i, k]].must_disable) { new_grid [i, k] = grid [i, j]; }
										// The cell keeps whichever tile testMix left enabled; grid
										// is not cleared here because it is replaced wholesale
										// when the move commits.
										tiles [grid [i, j]].move_target = grid_vectors [i, k];
										k = 5;
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Mirror of moveUp: each column is scanned bottom row first, and tiles search from getK's
	/// start back toward row 0.
	/// </summary>
	void moveDown () {
		if (!pause_handler.paused) {
			swipe = true;

			int local_k;
			
			for (int i = 0; i < 5; i++) {
				for (int j = 4; j > -1; j--) {
					if (grid [i, j] != -1) {
						if (tiles[grid [i, j]].getColor () == "black") {
							new_grid[i, j] = grid [i, j];
						} else {
							tiles [grid [i, j]].moving = true;
							tiles [grid [i, j]].move_direction = "down";
							
							local_k = getK(i, "down", j);
							
							for (int k = local_k; k > -1; k--) {
								if (new_grid[i, k] == -1) {
									tiles[grid [i, j]].move_target = grid_vectors [i, k];
									new_grid [i, k] = grid [i, j];
									grid [i, j] = -1;
									k = -2;
								} else if (new_grid [i, k] == grid [i, j]) {
									//We're already in position, stop and don't update the grid
									tiles [grid [i, j]].moving = false;
									k = -2;
								} else if (k - 1 > -1 && new_grid [i, k - 1] == -1) {
									if (testMatch (new_grid [i, k], grid [i, j])) {
										tiles [grid [i, j]].move_target = grid_vectors [i, k];
										new_grid [i, k] = -1;
										grid [i, j] = -1;
										k = -2;
									} else if (testMix (new_grid [i, k], grid [i, j])) {
										//If the target tile already has something moving over it, it will have been seen as mixed that frame - preventing us from moving into it
										if (tiles[new_grid [i, k]].must_disable) { new_grid [i, k] = grid [i, j]; }
										tiles [grid [i, j]].move_target = grid_vectors [i, k];
										k = -2;
									}
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same scheme along rows: each row is scanned from column 0, and tiles search from getK's
	/// start toward column 4, packing left.
	/// </summary>
	void moveLeft () {
		if (!pause_handler.paused) {
			swipe = true;

			int local_k;
			
			for (int j = 0; j < 5; j++) {
				for (int i = 0; i < 5; i++) {
					if (grid [i, j] != -1) {
						if (tiles[grid [i, j]].getColor () == "black") {
							new_grid[i, j] = grid [i, j];
						} else {
							tiles [grid [i, j]].moving = true;
							tiles [grid [i, j]].move_direction = "left";
							
							local_k = getK(j, "left", i);
							
							for (int k = local_k; k < 5; k++) {
								if (new_grid[k, j] == -1) {
									tiles[grid [i, j]].move_target = grid_vectors [k, j];
									new_grid [k, j] = grid [i, j];
									grid [i, j] = -1;
									k = 5;
								} else if (new_grid [k, j] == grid [i, j]) {
									//We're already in position, stop and don't update the grid
									tiles [grid [i, j]].moving = false;
									k = 5;
								} else if (k + 1 < 5 && new_grid [k + 1, j] == -1) {
									if (testMatch (new_grid [k, j], grid [i, j])) {
										tiles [grid [i, j]].move_target = grid_vectors [k, j];
										new_grid [k, j] = -1;
										grid [i, j] = -1;
										k = 5;
									} else if (testMix (new_grid [k, j], grid [i, j])) {
										//If the target tile already has something moving over it, it will have been seen as mixed that frame - preventing us from moving into it
										if (tiles[new_grid [k, j]].must_disable) { new_grid [k, j] = grid [i, j]; }
										tiles [grid [i, j]].move_target = grid_vectors [k, j];
										k = 5;
									}
								}
							}
						}
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Mirror of moveLeft: columns are scanned from 4 down, and searches run toward column 0.
	/// </summary>
	void moveRight () {
		if (!pause_handler.paused) {
			swipe = true;

			int local_k;
			
			for (int j = 0; j < 5; j++) {
				for (int i = 4; i > -1; i--) {
					if (grid [i, j] != -1) {
						if (tiles[grid [i, j]].getColor () == "black") {
							new_grid[i, j] = grid [i, j];
						} else {
							tiles [grid [i, j]].moving = true;
							tiles [grid [i, j]].move_direction = "right";
							
							local_k = getK(j, "right", i);
							
							for (int k = local_k; k > -1; k--) {
								if (new_grid[k, j] == -1) {
									tiles[grid [i, j]].move_target = grid_vectors [k, j];
									new_grid [k, j] = grid [i, j];
									grid [i, j] = -1;
									k = -2;
								} else if (new_grid [k, j] == grid [i, j]) {
									//We're already in position, stop and don't update the grid
									tiles [grid [i, j]].moving = false;
									k = -2;
								} else if (k - 1 > -1 && new_grid [k - 1, j] == -1) {
									if (testMatch (new_grid [k, j], grid [i, j])) {
										tiles [grid [i, j]].move_target = grid_vectors [k, j];
										new_grid [k, j] = -1;
										grid [i, j] = -1;
										k = -2;
									} else if (testMix (new_grid [k, j], grid [i, j])) {
										//If the target tile already has something moving over it, it will have been seen as mixed that frame - preventing us from moving into it
										if (tiles[new_grid [k, j]].must_disable) { new_grid [k, j] = grid [i, j]; }
										tiles [grid [i, j]].move_target = grid_vectors [k, j];
										k = -2;
									}
								}
							}
						}
					}
				}
			}
		}
	}
}
