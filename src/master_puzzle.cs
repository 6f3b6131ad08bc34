using UnityEngine;

/// <summary>
/// Drives one 5x5 board: reads input, plans each swipe on the two index grids, then after
/// animations settle spawns a tile, scores the move, updates the multiplier and ends the run when
/// moves reach zero or no free tile object remains.
/// </summary>
public class master_puzzle : MonoBehaviour {

//  Tile holder
	public tile_m[] tiles;

//  Main game objects
//  grid object
	private Vector3[,] grid_vectors;				//Vectors for real position

	/// <summary>
	/// Cells hold an index into tiles, or -1 when empty.
	/// </summary>
	private int[,] grid;    						//Grid to store previous grid	
    /// <summary>
    /// Filled during a swipe; after animations finish it becomes grid and a fresh all -1 array
    /// replaces it.
    /// </summary>
    private int[,] new_grid;						//Grid to store new grid
	public Sprite tex_tile_a;						//Sprite for tile type a
	public Sprite tex_tile_b;						//Sprite for tile type b
	public Sprite tex_tile_c;						//Sprite for tile type c

	public sound_effect mix_sound;					//Sound effect for mixing
	public sound_effect match_sound;				//Sound effect for matching

//  Animator objects
	public bool swipe;     							//Flag for an action
	public bool wait;								//Flag to wait for an animation
	public bool touched;							//Flag for screens
	public bool still_moving;						//Flag for continued animation
	/// <summary>
	/// Cleared by any mix during a swipe so that the end-of-move step skips the multiplier
	/// decrease; reset to true after every settled move.
	/// </summary>
	private bool clear_multiplier;					//Flag to clear multiplier when needed

	public int puzzle_stage;						//Puzzle structure for level purposes

//  Touches or Sweeps on the screen
	public Vector2 touch_down;
	/// <summary>
	/// One twelfth of the screen height, so on a 1920-pixel-tall screen a swipe must travel more
	/// than 160 pixels.
	/// </summary>
	public float move_threshold;

	/// <summary>
	/// Points from all matches in the current swipe, applied once with the multiplier when the move
	/// settles.
	/// </summary>
	private int move_score;

//  For highscore purposes
	private float time_taken;
	private int max_multiplier;

//  Multiplier
	private multiplier_handler multiplier;

//  Score keeper
	private score_handler score;

//  Moves left
	private moves_handler_m moves;

//  Pause button for functionality
	private pause_button pause_handler;

//  Particles for matches
	public particle_handler particles;

//  Colors 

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


/*************************************
 * The initial grid has 2 random
 * squares: red, yellow and/or blue
 *************************************/

	// Use this for initialization
	void Start () {

		initColors();

		initVectorGrid ();
		
		multiplier = GameObject.Find ("multiplier").GetComponent <multiplier_handler> ();
		score = GameObject.Find ("score").GetComponent <score_handler> ();
		moves = GameObject.Find ("moves").GetComponent <moves_handler_m> ();

		pause_handler = GameObject.Find ("m_pause").GetComponent <pause_button> ();
		particles = GameObject.Find ("particle_system").GetComponent <particle_handler> ();

		mix_sound = GameObject.Find ("mix_sound").GetComponent <sound_effect>();
		match_sound = GameObject.Find ("match_sound").GetComponent <sound_effect>();

		//Import textures and store them for use later
		tex_tile_a = Resources.Load <Sprite> ("tile");
		tex_tile_b = Resources.Load <Sprite> ("tile b");
		tex_tile_c = Resources.Load <Sprite> ("tile c");

		//Determine a move threshold based on screen size
		move_threshold = Screen.height / 12f;

		clear_multiplier = true;

//      Find all game objects of type 'tile' and add them to the tiles array, then call the script on each
		GameObject[] temp = GameObject.FindGameObjectsWithTag ("tile");
		// Fixed at 25 objects, one per board cell; if fewer than 25 tagged objects exist, the
		// remaining slots stay null and the per-tile loops over 25 would fail on them.
		tiles = new tile_m[25];

		for(int i = 0; i < temp.Length; i++) {
			tiles[i] = temp[i].GetComponent <tile_m>();
		}

		
		//Create two random tiles
		addTile ();
		addTile ();
		
		//Store current grid and create a new grid for tracking position changes
		grid = new_grid;
		new_grid = new int[5,5];
		
		for(int i = 0; i < 5; i++) {
			for(int j = 0; j < 5; j++) {
				new_grid[i,j] = -1;
			}
		}

		GameObject.Find ("ad_master").GetComponent <ad_handler>().showBanner();
	}
	
	// Update is called once per frame
	void Update () {

		time_taken += Time.deltaTime;

//      Keyboard input
		if(Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {       //Keyboard for Windows
			// Input is ignored while a swipe is resolving or a mix or match is still animating.
			if(!swipe && !wait)                                                                           //Don't allow input while animations are playing
            {
				if(Input.GetKeyDown (KeyCode.UpArrow))
                {
					moveUp();
				}
				
				if(Input.GetKeyDown (KeyCode.DownArrow))
                {
					moveDown();
				}
				
				if(Input.GetKeyDown (KeyCode.LeftArrow))
                {
					moveLeft();
				}
				
				if(Input.GetKeyDown (KeyCode.RightArrow))
                {
					moveRight();
				}
			}
		}

//      Touch screen input
        if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)  //Touch for mobile devices
        {
			if(!swipe && !wait) { // They can't wait to touch me!
    			// touched stays true after a swipe fires until all fingers lift, so one drag gives
    			// only one move.
    			if(Input.touchCount > 0 && !touched) {

    				Vector2 touch_now = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);

//                  Track when the touch begins
    				if(Input.GetTouch(0).phase == TouchPhase.Began) {
    					touch_down = touch_now;
    				}
//                  If it's still touching the screen
    				if(Input.GetTouch(0).phase == TouchPhase.Moved) {
    					float diffx = touch_down.x - touch_now.x;
    					float diffy = touch_down.y - touch_now.y;
    					
    					// The larger axis of the drag decides the direction; a tie counts as
    					// vertical.
    					if(Mathf.Abs(diffx) > Mathf.Abs(diffy)) {
                            //Horizontal movement
    						if(diffx > 0) {
                                //Left
   								if(touch_now.x < touch_down.x - move_threshold) {
    								touched = true;
    								moveLeft();
    							}
    						}
    						else {
                                //Right
    							if(touch_now.x > touch_down.x + move_threshold) {
    								touched = true;
    								moveRight();
    							}
    						}
    					}
    					else {
                            //Vertical movement
    						if(diffy > 0) {
                                //Down
    							if(touch_now.y < touch_down.y - move_threshold) {
    								touched = true;
    								moveDown();
    							}
    						}
    						else {
                                //Up
    							if(touch_now.y > touch_down.y + move_threshold) {
    								touched = true;
    								moveUp();
    							}
    						}
    					}
    				} // End moved touch
    			} // End touch

                else if(Input.touchCount == 0) {
                    touched = false;
                }
            } // End all stop
        }

//      Once they've made an action
//      Wait for remaining tiles to finish moving
		if(swipe) {

			// Both flags are recomputed from the tiles each frame while a swipe is active.
			wait = false;

            still_moving = false; 

            for(int i = 0; i < 25; i++) {           //For each tile

				if(tiles[i].moving) {               //If it's moving
					still_moving = true;            //Set the flag to prevent new tiles spawning
				}
//              If it's either mixed, matched or marked to be disabled
//              The wait flag is set to prevent animation conflicts with updateTile method
				if(tiles[i].mixed || tiles[i].matched || tiles[i].must_disable) {
					// A mixed, matched or pending-disable tile holds off the next spawn until its
					// own updateTile clears it.
					wait = true;
				}
//              If any stop flags are set, no tiles can mix and no new tile is added until conditions are met
				if(still_moving && wait) {
					// Once both flags are known to be set, scanning further tiles cannot change
					// the outcome, so the loop stops early.
					i = 25;
				}

			}

//          When still moving and waiting flags are clear, adjust for new changes
			if(!still_moving && !wait) {

				// The new tile is placed into new_grid before the swap below, so it becomes part
				// of grid for the next swipe.
				addTile ();
				swipe = false;

//              Store and clear new position grid
				grid = new_grid; 
				new_grid = new int[5,5];
				
				for(int i = 0; i < 5; i++) {
					for(int j = 0; j < 5; j++) {
						new_grid[i,j] = -1;
					}
				}

//              Clear any flags and set new positions for tiles
				for(int i = 0; i < 25; i++) {
					// Called only after the grids are swapped, so each tile resets its flags
					// against the settled layout.
					tiles[i].updateTile();
				}

//              Decrease moves left on the timer object
				moves.deacrease();

//              Update score based on any matches
				if(move_score > 0) {
					score.increase(move_score, multiplier.getMultiplier());
					move_score = 0;
				}
//              Decrease the multiplier when necessary
				else if(clear_multiplier){
					multiplier.decrease();
				}
				clear_multiplier = true;
				
//              Debug statements
				for(int h = 0; h < 5; h++) {
					string line = "| " + grid[0, h] + " | " + grid[1, h] + " | " + grid[2, h] + " | " + grid[3, h] + " | " + grid[4, h] + " |";
					
					Debug.Log(line);
				}


//              Check if tiles need a new color
				for(int i = 0; i < 25; i++) {
					if(tiles[i].in_use) {
						updateTexture(i);
					}
				}

//              Set the new maximum recorded multiplier
				if(max_multiplier < multiplier.getMultiplier()) {
					max_multiplier = multiplier.getMultiplier();
				}

//              End of the trial
				if(moves.getMoves() == 0) {

                    //Store the score
                    if(PlayerPrefs.HasKey ("highscore")) {
                        if(PlayerPrefs.GetInt ("highscore") < score.getScore()) {
                            PlayerPrefs.SetInt ("highscore", score.getScore());
                        }
                    }
                    else {
                        PlayerPrefs.SetInt ("highscore", score.getScore());
                    }

                    //Store multiplier, time and last score
					PlayerPrefs.SetInt("maxmultiplier", max_multiplier);
					PlayerPrefs.SetFloat ("totaltime", time_taken);
					PlayerPrefs.SetInt ("lasthighscore", score.getScore());
				
					GameObject.Find ("ad_master").GetComponent <ad_handler>().hideBanner();

					Application.LoadLevel ("hs-moves");
				}
			}
		}
	}

/*************************************
 * Method used to add new tile with
 * a random position and random
 * color.  And then apply game
 * object tracking.
 *************************************/
	
	//Add a new tile
	private void addTile() {
		// Walks the 25 tile objects in order and uses the first one not in use.
		bool added = false;														//Was the tile added?
		int inc = -1;															//Count variable for game objects
		
		while(!added) {
//          If there are no squares that don't have tiles in them yet
			if (inc >= 24) {													//All tiles used
				added = true;

                //Store the score and other information
                if(PlayerPrefs.HasKey ("highscore")) {
					if(PlayerPrefs.GetInt ("highscore") < score.getScore()) {
						PlayerPrefs.SetInt ("highscore", score.getScore());
					}
				}
				else {
					PlayerPrefs.SetInt ("highscore", score.getScore());
				}
				
				PlayerPrefs.SetInt("maxmultiplier", max_multiplier);
				PlayerPrefs.SetFloat ("totaltime", time_taken);
				PlayerPrefs.SetInt ("lasthighscore", score.getScore());
				
				GameObject.Find ("ad_master").GetComponent <ad_handler>().hideBanner();

				Application.LoadLevel ("hs-moves");
			}
			else if(!tiles[++inc].in_use) {										//Empty game object found
				// Needs at least one -1 cell in new_grid; with none, count is 0 and
				// Random.Range(0,0) returns 0, giving the default (0,0).
				Vector2 pos = getRandomPosition();								//Find an open position
				
				tiles[inc].setColor (getColor(randomColor()));					//Apply a random color
				tiles[inc].setPosition (grid_vectors [(int)pos.x, (int)pos.y]);	//For the position, set in-game
				
				tiles[inc].in_use = true;										//Flag it as in use
				
				updateTexture(inc);												//Apply the texture for that color
				
				tiles[inc].scaleIn();											//Scale up to show a new tile
				
				new_grid[(int)pos.x, (int)pos.y] = inc;  						//Store new tile position
				added = true;													//The tile was added
			} // End appending tile

		} //End while(!added)

	} //End addTile

/*************************************
 * Method for finding a new, open grid
 * location.  Collects every open
 * location, then picks one at random.
 *************************************/

	//Get a new tile starting position
	private Vector2 getRandomPosition() { 										//Gets a new random position
		int count = 0;															//Count variable

		Vector2[] open = new Vector2[25];										//Store open locations
		
		for(int i = 0; i < 5; i++) {
			for(int j = 0; j < 5; j++) {
				// Reads new_grid because this is called while the post-swipe layout is being
				// built.
				if(new_grid[i,j] == -1) {
					open[count] = new Vector2 (i, j);
					count++;
				}
			}
		}

		return open[Random.Range (0,count)];									//Select open position at random

	} // End getRandomPosition

/*************************************
 * Simple method to get a random color
 * from a list specified below.
 *************************************/

	//Get a new tile's random color
    private string randomColor () {
		// The integer overload excludes the upper bound, so only 0, 1 or 2 occur and the default
		// case is never reached.
		int rand = Random.Range (0,3);											//Random number generator

//      Three in-game colors: red, yellow, blue
		switch(rand) {
			case 0:
				return "red";
			case 1:
				return "yellow";
			case 2:
				return "blue";
			default:
				return "error";
		}

	} // End randomColor

/*************************************
 * Method to take a string and return
 * a color state when needed.
 *************************************/

	private Color getColor (string color_string) {							//Gets new color based on color_string

		switch(color_string) {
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
			default:
				// White doubles as the no-mix marker in testMix, so an unknown name yields a
				// colour that mixes with nothing.
				return Color.white;

		} // End switch(color_string)

	} // End getColor -> Color

/*************************************
 * Method used to declare the colors
 * once they've been initialized.
 *************************************/

	// Color initialization
	private void initColors () {
		//Begin setting colors
		red = new Color (1,0,0);
		yellow = new Color (1,1,0);
		blue = new Color (0,0,1);
		green = new Color (0.1f, 1f, 0.1f);
		orange = new Color (1.0f, 0.6f, 0f);
		purple = new Color (0.8f, 0f, 1f);
		dark_orange = new Color (1f, 0.45f, 0f);
		light_orange = new Color (1f, 0.85f, 0.1f);
		pink = new Color (1f, 0, 0.8f);
		violet = new Color (0.6f, 0, 1f);
		lime_green = new Color (0.7f, 1, 0);
		dark_green = new Color (0.1f, 0.8f, 0.4f);
		brown = new Color (0.8f, 0.5f, 0.2f);
	}

/*************************************
 * Method for initializing the graphic
 * grid used to identify actual tile
 * locations, as well as the grid used
 * for tracking changes in position.
 *************************************/

	// Initialize a 3D vector grid to remember final position of any tile
	private void initVectorGrid() {

//      Tile position stores
		grid_vectors = new Vector3[5,5];									//Vector for actual tile position
		grid = new int[5,5];												//Grid to store current positions
		new_grid = new int[5,5];											//Grid to store new positions
		
		for(int i = 0; i < 5; i++) {
			for(int j = 0; j < 5; j++) {
				//Add an empty spot to all internal grids, and a vector position to the actual position grid
				//Begins in the upper left, increasing vectors by 1 until the bottom right.
				grid_vectors[i,j] = new Vector3(-2 + 1*i, 0.5f - 1*j, -1);
				grid[i,j] = -1;
				new_grid[i,j] = -1;
			}
		}

	} // End grid initialization

/*************************************
 * Match stipulations:
 *
 * Any two tiles of the same color
 * match, unless either one has mixed
 * this round.
 *
 * Match Points: 100 (primary),
 * 300 (secondary), 500 (tertiary),
 * 50 for brown (lowers multiplier)
 *************************************/

	//Match two tiles
	private bool testMatch (int moving, int target) {						//Return true/false for matching
		string moving_color = tiles[moving].getColor();
		string target_color = tiles[target].getColor();

		//Neither tile can be mixed and match in the same round
		if(tiles[moving].mixed || tiles[target].mixed)
			return false;

		if(moving_color == target_color) {
			tiles[moving].matched = true;
			tiles[moving].must_disable = true;
			tiles[target].matched = true;
			tiles[target].must_disable = true;

			// The stationary tile is flagged as moving too, so the settle loop in Update waits for
			// its animation.
			tiles[target].moving = true;

			Debug.Log ("Matched tile " + moving + " (" + tiles[moving].getColor() + ") and tile " + target + " (" + tiles[target].getColor() + ")");
			
			int score = 0;
//          Different tile types have different scores.  They can also decrease the multiplier.
			switch(moving_color) {
				case "red":
					score = 100;
					break;
				case "yellow":
					score = 100;
					break;
				case "blue":
					score = 100;
					break;
				case "green":
					score = 300;
					break;
				case "orange":
					score = 300;
					break;
				case "purple":
					score = 300;
					break;
				case "dark_orange":
					score = 500;
					break;
				case "light_orange":
					score = 500;
					break;
				case "pink":
					score = 500;
					break;
				case "violet":
					score = 500;
					break;
				case "lime_green":
					score = 500;
					break;
				case "dark_green":
					score = 500;
					break;
				// A brown match scores 50 and lowers the multiplier by five steps at once.
				case "brown":
					score = 50;
					multiplier.decrease ();
					multiplier.decrease ();
					multiplier.decrease ();
					multiplier.decrease ();
					multiplier.decrease ();
					break;
				default:
					score = 0;
					break;
			}

			move_score += score;											//Store matching points
			return true;
		} //End match==target

		return false;

	} // End testMatch -> Bool

/*************************************
 * Method to check if a tile's color
 * needs to be displayed in reverse
 *************************************/

	//Returns if a tile needs to be flipped for mixing (i.e. Orange + Red = Red - Orange)
	private bool checkFlipped (int tile) {
		// Any non-primary colour reports true, so a mix pair is reordered to put the primary
		// colour first.
		string color = tiles[tile].getColor();

//      Only tiles that aren't primary will need to be flipped
		if(color != "red" && color != "blue" && color != "yellow")
			return true;

		return false;

	} // End checkFlipped -> Bool

/*************************************
 * Mix Stipulations:
 *
 * Red + Yellow = Orange  (flip = X)
 * Red + Blue = Purple    (flip = X)
 * Red + Green = Brown    (flip = X)
 * Red + Orange* = Dark Orange (flip = X)
 * Red + Purple* = Pink   (flip = X)
 *
 * Yellow + Red        (flip)
 * Yellow + Blue = Green (flip = X)
 * Yellow + Green = Lime Green (flip = X)
 * Yellow + Orange = Light Orange (flip = X)
 * Yellow + Purple = Brown (flip)
 *
 * Blue + Red        (flip)
 * Blue + Yellow        (flip)
 * Blue + Green = Dark Green (flip = X)
 * Blue + Orange = Brown  (flip = X)
 * Blue + Purple = Violet (flip = X)
 *
 * All else, no mixing (nothing)
 *************************************/

	//Check if two tiles will mix
	private bool testMix (int moving, int target) { 							//Return true/false for mixing

//      Can't mix anything that already mixed
		if(tiles[moving].mixed || tiles[target].mixed)
			return false;

		string moving_color = tiles[moving].getColor();
		string target_color = tiles[target].getColor();
		bool flipped = false;													//Flag for when colors have been flipped for mixing

		//Begin mixing guidelines

		if(moving_color != "red" && target_color != "red" &&					//If red is not involved
		   moving_color != "yellow" && target_color != "yellow" && 				//If yellow is not involved
		   moving_color != "blue" && target_color != "blue")					//If blue is not involved
				return false;

		// Only the moving tile is checked: when it is not primary the names are swapped so the
		// primary one drives the lookup and the non-primary tile becomes the one recoloured.
		if(checkFlipped (moving)) {												//Provided that the color needs to be reversed
			string temp = moving_color;											//Reverse colors
			moving_color = target_color;												
			target_color = temp;
			flipped = true;														//And flag it, for later
		}

		// Stays white when the inner switch has no entry for the pair, which the check below turns
		// into no mix.
		Color new_color = new Color (1, 1, 1);									//Declare a new color for placeholding

//      Possible mixes, paired with color assignment
		switch(moving_color) {
			case "red":
				switch(target_color) {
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
				switch(target_color) {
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
				switch(target_color) {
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

		} //End assigment switch

		// Pairs with no entry, such as red with red or red with pink, end here with no flags
		// changed.
		if(new_color == Color.white)
			return false;

		Debug.Log ("Mixed tile " + moving + " (" + tiles[moving].getColor() + ") and tile " + target + " (" + tiles[target].getColor() + ")");

//      There are two possible cases for which tile will change its color:
//      1) Typical mixing
		if(!flipped) {															//If there is no flip in colors the moving tile will be changed and targeted for mixing
			tiles[target].mixed = true;											//Set flags
			tiles[target].change_color = true;  								//Update Color
			tiles[target].target_color = new_color;							//Apply Color
		
			tiles[moving].mixed = true;											//Set flags
			tiles[moving].must_disable = true;  								//Disable collider
			
			Vector3 temp = tiles[moving].transform.position;					//Push down so that it's behind overlapping tile going through a temporary Vector3
			// Moving the disabled tile 0.1 back on z draws it behind the recoloured tile while the
			// two overlap.
			temp.z += 0.1f;														//Mixed tiles should only be one z-column from the matched or merged tile

			tiles[moving].transform.position = temp;							//Assign temporary variable to transform

		} //End flipped->FALSE
//      2) Reverse mixing
		else {																	//If there is a flip in colors, target tile will be changed and moving tile targeted for mixing
			tiles[moving].mixed = true;											//Set flags
			tiles[moving].change_color = true;  								//Update Color
			tiles[moving].target_color = new_color;							//Apply Color
			
			tiles[target].mixed = true;											//Set flags
			tiles[target].must_disable = true;  								//Disable collider
			
			Vector3 temp = tiles[target].transform.position;					//Push down so that it's behind overlapping tile going through a temporary Vector3
			temp.z += 0.1f;														//Mixed tiles should only be one z-column from the matched or merged tile
			
			tiles[target].transform.position = temp;							//Assign temporary variable to transform

		} //End flipped->TRUE

		// A successful mix raises the multiplier once and also protects it from the end-of-move
		// decrease.
		clear_multiplier = false;
		multiplier.increase();
		return true;

	} //End mixing


/*************************************
 * Method to determine if tile
 * texture needs to be updated
 *************************************/

	//Update texture for a tile
	private void updateTexture(int tile_int) {								//Update texture based on current tile color

		// Sprite tiers follow the colour tier: primaries use a, secondaries b, all others c.
		switch(tiles[tile_int].getColor()) {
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
				tiles[tile_int].changeTexture(tex_tile_b);
				break;
			case "orange":
				tiles[tile_int].changeTexture(tex_tile_b);
				break;
			case "purple":
				tiles[tile_int].changeTexture(tex_tile_b);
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
				tiles[tile_int].changeTexture(tex_tile_c);
				break;
			default:
				tiles[tile_int].changeTexture(tex_tile_a);
				break;
		}

	} //End updateTexture()

/*************************************
 * Movement methods for tile matching
 *
 * Tiles must be tested in order to
 * mix or merge properly
 *************************************/

	//Moving the grid upwards
	private void moveUp() {													//Move tiles up
//      First make sure the game isn't paused
		if(!pause_handler.paused) {

			// Set before scanning so Update starts waiting on animations even when no tile can
			// move.
			swipe = true;
		
			//ith column
			for(int i = 0; i < 5; i++) {
				//jth index + 1
				for(int k = 0; k < 5; k++) {
					
					//Column is not empty
					if(grid[i,k] != -1) {
						// In this pass grid holds the pre-swipe layout and new_grid the post-swipe
						// layout; a tile index lands in new_grid only when it slides, and
						// grid[i,k] is cleared once the tile is placed or consumed.
						tiles[grid[i,k]].moving = true;
						tiles[grid[i,k]].move_direction = "up";
					
						//Find first open new grid location
						for(int l = 0; l < 5; l++) {
						
							//Typical movement
							if(new_grid[i,l] == -1) {
								tiles[grid[i,k]].move_target = grid_vectors[i, l];
								new_grid[i, l] = grid[i,k];
								grid[i,k] = -1;
							
								// Setting l past the bound ends the search; the down and right
								// variants use -2 for the same purpose.
								l = 5;
							} //End typical movement																
							//Check for overlap
							else if(new_grid[i,l] == grid[i,k]) {
								tiles[grid[i,k]].moving = false;
							
								l = 5;
							}
							//Send to match tester
							else if((l + 1 < 5) && (new_grid[i,l+1] == -1)) {
								// On a match both tiles are marked for disabling, so the cell is
								// cleared in new_grid and becomes free for a later tile in the
								// same pass.
								if(testMatch (new_grid[i,l], grid[i,k])) {
									tiles[grid[i,k]].move_target = grid_vectors[i, l];
									new_grid[i,l] = -1;
									grid[i,k] = -1;
									l = 5;
								}
								else if(testMix (new_grid[i,l], grid[i,k])) {
									//If this tile has already mixed, overwrite it's position
									if(tiles[new_grid[i,l]].must_disable)
										new_grid[i,l] = grid[i,k];

									tiles[grid[i,k]].move_target = grid_vectors[i, l];
									l = 5;
								}
							} //End test match
						} //End l
					} //End typical matching
				} //End k
			}//End i

		} //End pause
	} //End moveUp

/************************************/

	//Moving the grid downwards
	private void moveDown() {												//Move tiles down
		//First make sure the game isn't paused
		if(!pause_handler.paused) {
			swipe = true;
			
			//ith column
			for(int i = 0; i < 5; i++) {
				//jth index - 1
				for(int k = 4; k > -1; k--) {
					
					//Column is not empty
					if(grid[i,k] != -1) {
						tiles[grid[i,k]].moving = true;
						tiles[grid[i,k]].move_direction = "down";
						
						//Find first open new grid location
						for(int l = 4; l > -1; l--) {
							
							//Typical movement
							if(new_grid[i,l] == -1) {
								tiles[grid[i,k]].move_target = grid_vectors[i, l];
								new_grid[i, l] = grid[i,k];
								grid[i,k] = -1;
								
								l = -2;
							} //End typical movement																
							//Check for overlap
							else if(new_grid[i,l] == grid[i,k]) {
								tiles[grid[i,k]].moving = false;
								
								l = -2;
							}
							//Send to match tester
							else if((l - 1 > -1) && (new_grid[i,l-1] == -1)) {
								if(testMatch (new_grid[i,l], grid[i,k])) {
									tiles[grid[i,k]].move_target = grid_vectors[i, l];
									new_grid[i,l] = -1;
									grid[i,k] = -1;
									l = -2;
								}
								else if(testMix (new_grid[i,l], grid[i,k])) {
									//If this tile has already mixed, overwrite it's position
									if(tiles[new_grid[i,l]].must_disable)
										new_grid[i,l] = grid[i,k];
									
									tiles[grid[i,k]].move_target = grid_vectors[i, l];
									l = -2;
								}
							} //End test match
						} //End l
					} //End typical matching
				} //End k
			}//End i
		}
	} //End moveDown

/************************************/

	//Moving the grid left
	private void moveLeft() {												//Move tiles left
		//First make sure the game isn't paused
		if(!pause_handler.paused) {
			swipe = true;
			
			//ith row
			for(int i = 0; i < 5; i++) {
				//ith index + 1
				for(int k = 0; k < 5; k++) {
					
					//Column is not empty
					if(grid[k,i] != -1) {
						tiles[grid[k,i]].moving = true;
						tiles[grid[k,i]].move_direction = "left";
						
						//Find first open new grid location
						for(int l = 0; l < 5; l++) {
							
							//Typical movement
							if(new_grid[l,i] == -1) {
								tiles[grid[k,i]].move_target = grid_vectors[l, i];
								new_grid[l, i] = grid[k,i];
								grid[k,i] = -1;
								
								l = 5;
							} //End typical movement																
							//Check for overlap
							else if(new_grid[l,i] == grid[k,i]) {
								tiles[grid[k,i]].moving = false;
								
								l = 5;
							}
							//Send to match tester
							else if((l + 1 < 5) && (new_grid[l+1,i] == -1)) {
								if(testMatch (new_grid[l, i], grid[k,i])) {
									tiles[grid[k,i]].move_target = grid_vectors[l, i];
									new_grid[l, i] = -1;
									grid[k,i] = -1;
									l = 5;
								}
								else if(testMix (new_grid[l, i], grid[k,i])) {
									//If this tile has already mixed, overwrite it's position
									if(tiles[new_grid[l,i]].must_disable)
										new_grid[l,i] = grid[k,i];
									
									tiles[grid[k,i]].move_target = grid_vectors[l, i];
									l = 5;
								}
							} //End test match
						} //End l
					} //End typical matching
				} //End k
			}//End i
		}
	} //End moveLeft

/************************************/

	//Moving the grid right
	private void moveRight() {												//Move tiles right
		//First make sure the game isn't paused
		if(!pause_handler.paused) {
			swipe = true;
			
			//ith row
			for(int i = 0; i < 5; i++) {
				//ith index - 1
				for(int k = 4; k > -1; k--) {
					
					//Column is not empty
					if(grid[k,i] != -1) {
						tiles[grid[k,i]].moving = true;
						tiles[grid[k,i]].move_direction = "right";
						
						//Find first open new grid location
						for(int l = 4; l > -1; l--) {
							
							//Typical movement
							if(new_grid[l,i] == -1) {
								tiles[grid[k,i]].move_target = grid_vectors[l, i];
								new_grid[l, i] = grid[k,i];
								grid[k,i] = -1;
								
								l = -2;
							} //End typical movement																
							//Check for overlap
							else if(new_grid[l,i] == grid[k,i]) {
								tiles[grid[k,i]].moving = false;
								
								l = -2;
							}
							//Send to match tester
							else if((l - 1 > -1) && (new_grid[l-1,i] == -1)) {
								if(testMatch (new_grid[l, i], grid[k,i])) {
									tiles[grid[k,i]].move_target = grid_vectors[l, i];
									new_grid[l, i] = -1;
									grid[k,i] = -1;
									l = -2;
								}
								else if(testMix (new_grid[l, i], grid[k,i])) {
									//If this tile has already mixed, overwrite it's position
									if(tiles[new_grid[l,i]].must_disable)
										new_grid[l,i] = grid[k,i];
									
									tiles[grid[k,i]].move_target = grid_vectors[l, i];
									l = -2;
								}
							} //End test match
						} //End l
					} //End typical matching
				} //End k
			}//End i
		}
	} //End moveRight

/*************************************
 * End movement methods
 *************************************/

}// End main class
