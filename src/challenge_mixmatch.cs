/*
 * Runs one challenge level of a 5×5 sliding puzzle. A swipe slides every coloured tile toward one
 * edge, and tiles that meet either match or mix. A match needs two tiles of the same colour; it
 * scores points and removes both. A mix joins a primary with another colour, makes a new colour
 * and raises the multiplier. Start builds the board from the inspector settings, placing black
 * blocker tiles and two random primaries, and Update turns arrow keys or a touch drag into one of
 * the four move methods. A move writes each tile's destination into new_grid, calling testMatch
 * and testMix where tiles meet, and once every tile has settled Update spawns a tile, commits
 * new_grid as grid, pays out score, and checks the end condition that endGame records in
 * PlayerPrefs.
 */
using UnityEngine;
using System;

public class challenge_mixmatch : MonoBehaviour
{
		/// <summary>
		/// Pool of the 25 tile components; the index of a tile in this array is what grid and
		/// new_grid store, and in_use marks which entries are on the board.
		/// </summary>
		public tile_c[] tiles;
		/// <summary>
		/// World position of each cell, indexed [column, row]; row 0 is the top row and column 0
		/// the left column.
		/// </summary>
		private Vector3[,] grid_vectors;
		/// <summary>
		/// Committed layout after the last settled move: each cell holds an index into tiles, or -1
		/// for an empty cell.
		/// </summary>
		private int[,] grid;
		/// <summary>
		/// Layout being built by the current move. Cells are filled as tiles get their
		/// destinations, then it replaces grid once the move settles and is recreated with every
		/// cell -1.
		/// </summary>
		private int[,] new_grid;

		public Sprite tex_tile_a;
		public Sprite tex_tile_b;
		public Sprite tex_tile_c;

		public sound_effect mix_sound;
		public sound_effect match_sound;

		/// <summary>
		/// Set by a move method and cleared only when Update finds every tile settled; while it is
		/// set, keyboard and touch input are ignored.
		/// </summary>
		public bool swipe;
		/// <summary>
		/// True while any tile is still mixing, matching or waiting to be disabled; it also blocks
		/// input.
		/// </summary>
		public bool wait;
		/// <summary>
		/// Latched when a touch triggers a move, so one drag gives only one move; cleared once no
		/// finger is down.
		/// </summary>
		public bool touched;
		public bool still_moving;

		/// <summary>
		/// Cleared by testMix when a mix happens during a move; if it is still true at settle time
		/// and no points were earned, the multiplier decays.
		/// </summary>
		private bool clear_multiplier;

		public Vector2 touch_down;
		/// <summary>
		/// Minimum drag in pixels before a touch counts as a swipe; Start sets it to a twelfth of
		/// the screen height.
		/// </summary>
		public float move_threshold;

		/// <summary>
		/// Points from matches earned during the current move, paid out with the multiplier once
		/// the move settles.
		/// </summary>
		private int move_score;
		private float time_taken;

		/// <summary>
		/// Highest multiplier seen after any settled move; endGame saves it as the result when
		/// mixes count upward without multiplier_mode.
		/// </summary>
		private int max_multiplier;

		/// <summary>
		/// Scene components looked up by object name in Start.
		/// </summary>
		private multiplier_handler multiplier;
		private score_handler score;
		private moves_handler moves;
		private pause_button pause_handler;
		public particle_handler particles;

		//Colors
		public Color red, yellow, blue, green, orange, purple, dark_orange, light_orange, pink, violet, lime_green, dark_green, brown, black;

		//configs
		public bool can_mix;
		/// <summary>
		/// Global switches: when can_match or can_mix is false, testMatch or testMix rejects every
		/// pair whatever the per-colour flags say.
		/// </summary>
		public bool can_match;

		/// <summary>
		/// Only one end condition is checked after each move, in the order score_target,
		/// moves_mode, match_mode, then the mixmatch counters, so an earlier flag wins if several
		/// are set.
		/// </summary>
		public bool score_target;
		public int target;
		/// <summary>
		/// When set, a mix is counted with mixmatch.mix only if its result colour has its target_
		/// flag set; otherwise every mix counts, unless match_mode is on.
		/// </summary>
		public bool tile_target_mode;
		public bool moves_mode;
		public bool match_mode;
		public mixmatch_handler mixmatch;

		public int mix_target;
		/// <summary>
		/// Compared with mixmatch.matches when matches count upward in match_mode.
		/// </summary>
		public int match_target;

		/// <summary>
		/// These are checked only when mixmatch.mix_increment is set. With multiplier_decrease the
		/// multiplier starts at multiplier_target and the level ends when it falls to 1 or below.
		/// Without it, the level ends when the multiplier reaches multiplier_target.
		/// </summary>
		public bool multiplier_mode;
		public bool multiplier_decrease;
		public int multiplier_target;

		/// <summary>
		/// Primaries that randomColor may spawn; at least one must be true, or randomColor never
		/// returns.
		/// </summary>
		public bool add_red;
		public bool add_yellow;
		public bool add_blue;

		/// <summary>
		/// Permissions per result colour: a mix whose result flag is false is rejected and the two
		/// tiles stay apart.
		/// </summary>
		public bool can_mix_green;
		public bool can_mix_orange;
		public bool can_mix_purple;
		public bool can_mix_dark_orange;
		public bool can_mix_light_orange;
		public bool can_mix_pink;
		public bool can_mix_violet;
		public bool can_mix_lime_green;
		public bool can_mix_dark_green;
		public bool can_mix_brown;

		/// <summary>
		/// Permissions per colour for same-colour pairs; with a false flag the two tiles just come
		/// to rest side by side.
		/// </summary>
		public bool can_match_red;
		public bool can_match_yellow;
		public bool can_match_blue;
		public bool can_match_green;
		public bool can_match_orange;
		public bool can_match_purple;
		public bool can_match_dark_orange;
		public bool can_match_light_orange;
		public bool can_match_pink;
		public bool can_match_violet;
		public bool can_match_lime_green;
		public bool can_match_dark_green;
		public bool can_match_brown;

		/// <summary>
		/// With selective_matches, a match of a colour whose match_credit_ flag is false still
		/// removes both tiles. It scores 0 points and does not advance the match counter.
		/// </summary>
		public bool selective_matches;
		public bool match_credit_red;
		public bool match_credit_yellow;
		public bool match_credit_blue;
		public bool match_credit_green;
		public bool match_credit_orange;
		public bool match_credit_purple;
		public bool match_credit_dark_orange;
		public bool match_credit_light_orange;
		public bool match_credit_pink;
		public bool match_credit_violet;
		public bool match_credit_lime_green;
		public bool match_credit_dark_green;
		public bool match_credit_brown;

		/// <summary>
		/// Colours whose creation calls mixmatch.mix in tile_target_mode.
		/// </summary>
		public bool target_red;
		public bool target_yellow;
		public bool target_blue;
		public bool target_green;
		public bool target_orange;
		public bool target_purple;
		public bool target_dark_orange;
		public bool target_light_orange;
		public bool target_pink;
		public bool target_violet;
		public bool target_lime_green;
		public bool target_dark_green;
		public bool target_brown;

		/// <summary>
		/// getK reads the row strings only when this is true, but Start places black tiles from
		/// them either way.
		/// </summary>
		public bool black_tiles_enabled;
		/// <summary>
		/// One string per board row, top row first. Character x is '1' where column x holds a black
		/// tile. Each string needs at least five characters, because Start reads indices 0 to 4.
		/// </summary>
		public string black_tiles_row_0;
		public string black_tiles_row_1;
		public string black_tiles_row_2;
		public string black_tiles_row_3;
		public string black_tiles_row_4;

		// Use this for initialization
		void Start ()
		{
				// Colours and the cell grid must exist before any tile is placed, since addTile
				// reads both and writes into new_grid.
				initColors ();
				initVectorGrid ();

				// Each lookup goes by object name, so the scene must contain objects with these
				// names carrying these components.
				multiplier = GameObject.Find ("multiplier").GetComponent<multiplier_handler> ();
				score = GameObject.Find ("score").GetComponent<score_handler> ();
				moves = GameObject.Find ("moves").GetComponent<moves_handler> ();
				pause_handler = GameObject.Find ("m_pause").GetComponent<pause_button> ();
				particles = GameObject.Find ("particle_system").GetComponent<particle_handler> ();

				mix_sound = GameObject.Find ("mix_sound").GetComponent<sound_effect> ();
				match_sound = GameObject.Find ("match_sound").GetComponent<sound_effect> ();

				// Sprites are loaded by name from a Resources folder; updateTexture assigns them
				// by colour.
				tex_tile_a = Resources.Load ("tile", typeof(Sprite)) as Sprite;
				tex_tile_b = Resources.Load ("tile b", typeof(Sprite)) as Sprite;
				tex_tile_c = Resources.Load ("tile c", typeof(Sprite)) as Sprite;

				// Example: on a screen 1920 pixels tall the swipe threshold is 160 pixels.
				move_threshold = Screen.height / 12f;
		
				clear_multiplier = true;

				// Update and the move methods index tiles 0 to 24, so the scene is expected to
				// hold 25 objects tagged tile; more than 25 would not fit this array.
				GameObject[] tiles_game = GameObject.FindGameObjectsWithTag ("tile");

				tiles = new tile_c[25];

				for (int ii=0; ii<tiles_game.Length; ii++) {
						tiles [ii] = tiles_game [ii].GetComponent<tile_c> ();
				}

				// Black tiles go in first so the random tiles that follow cannot take their cells;
				// character ii of each row string becomes column ii of that row.
				for (int ii=0; ii<5; ii++) {
						if (black_tiles_row_0 [ii] == '1') {
								addTile (ii, 0, "black");
						}

						if (black_tiles_row_1 [ii] == '1') {
								addTile (ii, 1, "black");
						}

						if (black_tiles_row_2 [ii] == '1') {
								addTile (ii, 2, "black");
						}

						if (black_tiles_row_3 [ii] == '1') {
								addTile (ii, 3, "black");
						}

						if (black_tiles_row_4 [ii] == '1') {
								addTile (ii, 4, "black");
						}
				}

				// Two random primary tiles start the board, each on an empty cell of new_grid.
				addTile ();
				addTile ();

				// Placement wrote only to new_grid, so it becomes the committed grid and a fresh
				// new_grid with every cell -1 is made for the first move, as Update does after
				// each move.
				grid = new_grid;
				new_grid = new int[5, 5];
				for (int ii=0; ii<5; ii++) {
						for (int jj=0; jj<5; jj++) {
								new_grid [ii, jj] = -1;
						}
				}

				// In the decreasing multiplier mode the countdown starts from the target value.
				if (multiplier_mode && multiplier_decrease) {
						multiplier.set (multiplier_target);
				}

				// The banner is hidden again in endGame.
				GameObject.Find ("ad_master").GetComponent<ad_handler> ().showBanner ();
		}
	
		// Update is called once per frame
		void Update ()
		{
				time_taken += Time.deltaTime;

				// Keyboard input is read only in the Windows player and editor, and only when no
				// move is in progress.
				if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
						if (!swipe && !wait) {
								if (Input.GetKeyDown (KeyCode.UpArrow)) {
										moveUp ();
								}

								if (Input.GetKeyDown (KeyCode.DownArrow)) {
										moveDown ();
								}

								if (Input.GetKeyDown (KeyCode.LeftArrow)) {
										moveLeft ();
								}

								if (Input.GetKeyDown (KeyCode.RightArrow)) {
										moveRight ();
								}
						}
				}
		
				// On iOS and Android only the first touch is tracked: Began stores the start point
				// and Moved compares the drag with it.
				if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android) {
						if (!swipe && !wait) {
								if (Input.touchCount > 0 && !touched) {
										Vector2 touch_position = new Vector2 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y);
				
										if (Input.GetTouch (0).phase == TouchPhase.Began) {
												touch_down = touch_position;
										} else if (Input.GetTouch (0).phase == TouchPhase.Moved) {
												// Both deltas are start minus current, so a positive
												// dx means the finger moved left and a positive dy
												// means it moved down, screen y growing upward.
												float dx = (touch_down.x - touch_position.x);
												float dy = (touch_down.y - touch_position.y);
					
												// The larger axis picks the direction, and the move
												// fires only once the drag along it passes
												// move_threshold. Example: with a threshold of 160,
												// a drag from x 500 to x 320 gives dx 180. Since 320
												// < 340, moveLeft is called.
												if (Mathf.Abs (dx) > Mathf.Abs (dy)) {
														if (dx > 0) {
																if (touch_position.x < touch_down.x - move_threshold) {
																		touched = true;
																		moveLeft ();
																}						
														} else {
																if (touch_position.x > touch_down.x + move_threshold) {
																		touched = true;
																		moveRight ();
																}
														}
												} else {
														if (dy > 0) {
																if (touch_position.y < touch_down.y - move_threshold) {
																		touched = true;
																		moveDown ();
																}						
														} else {
																if (touch_position.y > touch_down.y + move_threshold) {
																		touched = true;
																		moveUp ();
																}
														}
												}
										} else if (Input.GetTouch (0).phase == TouchPhase.Ended) {
						
										}
								} else if (Input.touchCount == 0) {
										// Lifting every finger re-arms touch input for the next
										// swipe.
										touched = false;
								}
						}
				}	
		
				// Settle phase: a move is complete only when no tile is moving and none is still
				// mixing, matching or waiting to be disabled. Both flags are recomputed every
				// frame.
				if (swipe) {
						wait = false;
						still_moving = false;
						for (int ii=0; ii<25; ++ii) {
								if (tiles [ii].moving) {
										still_moving = true;
								}

								if (tiles [ii].mixed || tiles [ii].matched || tiles [ii].must_disable) {
										wait = true;
								}

								// Once both conditions are known the scan stops early by pushing
								// ii to the loop bound.
								if (still_moving && wait) {
										ii = 25;
								}
						}

						// The new tile is placed before the swap, so getRandomPosition sees the
						// post-move layout in new_grid and the new tile lands in the committed
						// grid.
						if (!still_moving && !wait) {
								addTile ();
				
								swipe = false;
				
								grid = new_grid;
								new_grid = new int[5, 5];
								for (int ii=0; ii<5; ii++) {
										for (int jj=0; jj<5; jj++) {
												new_grid [ii, jj] = -1;
										}
								}
				
								// updateTile is called on every pooled tile, in use or not, after
								// the commit.
								for (int ii=0; ii<25; ii++) {
										tiles [ii].updateTile ();
								}

								// Every settled swipe counts as a move, even one in which no tile
								// changed cell, because the move methods set swipe whenever the
								// game is not paused.
								moves.increase ();

								// Match points are paid out with the current multiplier. A move
								// that scored nothing and had no mix lowers the multiplier
								// instead. A move with a mix keeps the step testMix added.
								if (move_score > 0) {
										score.increase (move_score, multiplier.getMultiplier ());
										move_score = 0;
								} else if (clear_multiplier) {
										multiplier.decrease ();
								}
				
								clear_multiplier = true;

								// Logs the committed board one row per line, top row first, as
								// tile indices with -1 for empty cells.
								for (int ii = 0; ii < 5; ii++) {
										string str = "| " + grid [0, ii] + " | " + grid [1, ii] + " | " + grid [2, ii] + " | " + grid [3, ii] + " | " + grid [4, ii] + " |";
										Debug.Log (str);
								}

								// Sprites follow colour, so tiles recoloured by a mix get their
								// sprite refreshed here.
								for (int ii=0; ii<25; ii++) {
										if (tiles [ii].in_use) {
												updateTexture (ii);
										}
								}

								// The maximum is sampled only here, after all of a move's
								// increases and decreases.
								if (max_multiplier < multiplier.getMultiplier ()) {
										max_multiplier = multiplier.getMultiplier ();
								}

								if (score_target) {
										if (score.getScore () >= target) {
												endGame ();
										}
								} else if (moves_mode) {
										if (moves.getMoves () == 0) {
												endGame ();
										}
								} else if (match_mode) {
										// Matches either count up to match_target or, when
										// match_increment is false, down to zero.
										if (mixmatch.match_increment && mixmatch.matches >= match_target) {
												endGame ();
										} else if (!mixmatch.match_increment && mixmatch.matches <= 0) {
												endGame ();
										}
								} else if (mixmatch.mix_increment) {
										if (multiplier_mode && multiplier.getMultiplier () >= multiplier_target && !multiplier_decrease) {
												endGame ();
										} else if (multiplier_mode && multiplier.getMultiplier () <= 1 && multiplier_decrease) {
												endGame ();
										}
								} else if (mixmatch.mixes <= 0 && !multiplier_mode) {
										endGame ();
								}
						}
				}
		}

		/// <summary>
		/// Saves the level result and leaves the scene; the figure saved follows the same mode
		/// order as the end checks in Update. The key for each challenge holds a letter prefix (m
		/// for moves, s for score, x for multiplier) plus the number. It is written only if no
		/// value exists yet or the new figure beats the value getScoreInt returns. Fewer moves beat
		/// more; a higher score or multiplier beats a lower one.
		/// </summary>
		void endGame ()
		{
				if (score_target) {
						//ends when score met - moves matter
						challenge_details details = new challenge_details ();
						// Example: with active_challenge "3" the result key is challenge_3_score,
						// while getScoreInt receives challenge_3.
						string prefs_string = "challenge_" + PlayerPrefs.GetString ("active_challenge") + "_score";
						if (PlayerPrefs.HasKey (prefs_string)) {
								if (details.getScoreInt ("challenge_" + PlayerPrefs.GetString ("active_challenge")) > moves.getMoves ()) {
										PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
								}
						} else {
								PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
						}
						// challenge_score always receives this run's figure, whether or not it
						// beat the stored result.
						PlayerPrefs.SetString ("challenge_score", "Moves: " + moves.getMoves ().ToString ());
				} else if (moves_mode) {
						//ends when moves are 0 - score matters
						challenge_details details = new challenge_details ();
						string prefs_string = "challenge_" + PlayerPrefs.GetString ("active_challenge") + "_score";
						if (PlayerPrefs.HasKey (prefs_string)) {
								if (details.getScoreInt ("challenge_" + PlayerPrefs.GetString ("active_challenge")) < score.getScore ()) {
										PlayerPrefs.SetString (prefs_string, "s" + score.getScore ().ToString ());
								}
						} else {
								PlayerPrefs.SetString (prefs_string, "s" + score.getScore ().ToString ());
						}
						PlayerPrefs.SetString ("challenge_score", "Score: " + score.getScore ().ToString ());
				} else if (match_mode) {
						//ends when matches are met - moves matter
						challenge_details details = new challenge_details ();
						string prefs_string = "challenge_" + PlayerPrefs.GetString ("active_challenge") + "_score";
						if (PlayerPrefs.HasKey (prefs_string)) {
								if (details.getScoreInt ("challenge_" + PlayerPrefs.GetString ("active_challenge")) > moves.getMoves ()) {
										PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
								}
						} else {
								PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
						}
						PlayerPrefs.SetString ("challenge_score", "Moves: " + moves.getMoves ().ToString ());		
				} else if (mixmatch.mix_increment) {
						//ends when mixes are met 
						if (multiplier_mode) {
								//if mode is multiplier mode - moves matter
								challenge_details details = new challenge_details ();
								string prefs_string = "challenge_" + PlayerPrefs.GetString ("active_challenge") + "_score";
								if (PlayerPrefs.HasKey (prefs_string)) {
										if (details.getScoreInt ("challenge_" + PlayerPrefs.GetString ("active_challenge")) > moves.getMoves ()) {
												PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
										}
								} else {
										PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
								}
								PlayerPrefs.SetString ("challenge_score", "Moves: " + moves.getMoves ().ToString ());		
						} else {
								//if mode is not multiplier mode - multiplier matters
								challenge_details details = new challenge_details ();
								string prefs_string = "challenge_" + PlayerPrefs.GetString ("active_challenge") + "_score";
								if (PlayerPrefs.HasKey (prefs_string)) {
										if (details.getScoreInt ("challenge_" + PlayerPrefs.GetString ("active_challenge")) < max_multiplier) {
												PlayerPrefs.SetString (prefs_string, "x" + max_multiplier.ToString ());
										}
								} else {
										PlayerPrefs.SetString (prefs_string, "x" + max_multiplier.ToString ());
								}
								PlayerPrefs.SetString ("challenge_score", "Max Multiplier: " + max_multiplier.ToString ());	
						}
				} else {
						//ends when mixes are 0 - moves matter (and also multiplier)
						challenge_details details = new challenge_details ();
						string prefs_string = "challenge_" + PlayerPrefs.GetString ("active_challenge") + "_score";
						if (PlayerPrefs.HasKey (prefs_string)) {
								if (details.getScoreInt ("challenge_" + PlayerPrefs.GetString ("active_challenge")) > moves.getMoves ()) {
										PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
								}
						} else {
								PlayerPrefs.SetString (prefs_string, "m" + moves.getMoves ().ToString ());
						}
						PlayerPrefs.SetString ("challenge_score", "Moves: " + moves.getMoves ().ToString ());		
				}

				//end game stuff
				GameObject.Find ("ad_master").GetComponent<ad_handler> ().hideBanner ();
				// The banner shown in Start has just been hidden; loading the rating scene ends
				// this level.
				Application.LoadLevel ("rating");
		}

		/// <summary>
		/// Spawns one random primary tile: it takes the lowest-index tile not in use, puts it on a
		/// random empty cell of new_grid and records it there. If all 25 tiles are in use the board
		/// is full and the level ends through endGame.
		/// </summary>
		void addTile ()
		{	
				bool succeeded = false;
				int ii = 0;

				while (!succeeded) {
						if (ii >= 25) {
								succeeded = true;
								endGame ();
						} else if (!tiles [ii].in_use) {
								Vector2 temp = getRandomPosition ();
								tiles [ii].setColor (getColor (randomColor ()));
								tiles [ii].setPosition (grid_vectors [(int)temp.x, (int)temp.y]);
								tiles [ii].in_use = true;
								updateTexture (ii);
								tiles [ii].scaleIn ();
								// new_grid is written rather than grid, so the tile becomes part
								// of the board when new_grid is committed.
								new_grid [(int)temp.x, (int)temp.y] = ii;
								succeeded = true;
						} else {
								ii++;
						}
				}
		}

		//overload of the add method for black tiles
		void addTile (int x, int y, string colour_string)
		{
				// Takes the lowest-index free tile and places it, with the given colour name, at
				// column x, row y. The search has no upper bound, so a free tile must exist; Start
				// calls this before any random tile is placed.
				bool succeeded = false;
				int ii = 0;

				while (!succeeded) {
						if (!tiles [ii].in_use) {
								succeeded = true;
						} else {
								ii++;
						}
				}
					
				tiles [ii].setColor (getColor (colour_string));
				tiles [ii].setPosition (grid_vectors [x, y]);
				tiles [ii].in_use = true;
				updateTexture (ii);
				tiles [ii].scaleIn ();
				new_grid [x, y] = ii;
				succeeded = true;

		}

		/// <summary>
		/// Collects every empty cell of new_grid in column order and returns one at random.
		/// Example: with only (0,0) and (3,2) empty, ii ends at 2 and Range(0, 2) yields 0 or 1.
		/// With no empty cell, ii stays 0, Range(0, 0) yields 0 and the default (0,0) entry is
		/// returned.
		/// </summary>
		Vector2 getRandomPosition ()
		{
				int ii = 0;
				Vector2[] available = new Vector2[25];

				for (int jj=0; jj<5; jj++) {
						for (int kk=0; kk<5; kk++) {	
								if (new_grid [jj, kk] == -1) {
										available [ii] = new Vector2 (jj, kk);
										ii++;
								}
						}
				}

				int temp = UnityEngine.Random.Range (0, ii);

				return available [temp];
		}

		/// <summary>
		/// Draws 0, 1 or 2, since the integer Range excludes its upper bound, and repeats until the
		/// drawn primary is enabled. With only add_blue set, for example, every draw of 0 or 1 is
		/// thrown away.
		/// </summary>
		string randomColor ()
		{
				bool complete = false;
		
				while (!complete) {
						int temp = UnityEngine.Random.Range (0, 3);
			
						if (temp == 0 && add_red) {
								complete = true;
								return "red";
						}

						if (temp == 1 && add_yellow) {
								complete = true;
								return "yellow";
						}

						if (temp == 2 && add_blue) {
								complete = true;
								return "blue";
						}
				}

				return "error";
		}

		/// <summary>
		/// Maps a colour name to the Color set in initColors. Unknown names give white, which
		/// testMix uses as its marker for "no result"; initColors gives no named colour pure white.
		/// </summary>
		Color getColor (string color_string)
		{
				switch (color_string) {
				case "red":
						return red;
						break;
				case "yellow":
						return yellow;
						break;
				case "blue":
						return blue;
						break;
				case "green":
						return green;
						break;
				case "orange":
						return orange;
						break;
				case "purple":
						return purple;
						break;
				case "dark_orange":
						return dark_orange;
						break;
				case "light_orange":
						return light_orange;
						break;
				case "pink":
						return pink;
						break;
				case "violet":
						return violet;
						break;
				case "lime_green":
						return lime_green;
						break;
				case "dark_green":
						return dark_green;
						break;
				case "brown":
						return brown;
						break;
				case "black":
						return black;
						break;
				default:
						return new Color (1f, 1f, 1f);
						break;
				}
		}

		/// <summary>
		/// Fixed RGB values for every tile colour; since Start calls this first, any values set for
		/// these public fields in the inspector are replaced. Black tiles are drawn dark grey at
		/// 0.3.
		/// </summary>
		void initColors ()
		{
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

				black = new Color (0.3f, 0.3f, 0.3f);
		}
	
		/// <summary>
		/// Cells are 1.1 units apart: column ii sits at x = -2.2 + 1.1·ii and row jj at y = 0.9 -
		/// 1.1·jj, so [0,0] is (-2.2, 0.9) at the top left and [4,4] is (2.2, -3.5) at the bottom
		/// right, all at z -1. Both layouts start with every cell empty.
		/// </summary>
		void initVectorGrid ()
		{
				grid_vectors = new Vector3[5, 5];
				grid = new int[5, 5];
				new_grid = new int[5, 5];
				for (int ii=0; ii<5; ii++) {
						for (int jj=0; jj<5; jj++) {
								grid_vectors [ii, jj] = new Vector3 (-2.2f + 1.1f * ii, 0.9f - 1.1f * jj, -1f);
								grid [ii, jj] = -1;
								new_grid [ii, jj] = -1;
						}
				}
		}

		/// <summary>
		/// Checks whether mover b, arriving at occupant a, matches it. Tiles of one colour match
		/// when neither is already mixed, matching is on and that colour's can_match_ flag is set;
		/// black never matches. Points are 100 for primaries, 300 for green, orange and purple, 500
		/// for the six two-step colours and 50 for brown.
		/// </summary>
		bool testMatch (int a, int b)
		{
				string color_a = tiles [a].getColor ();
				string color_b = tiles [b].getColor ();

				if (tiles [a].mixed || tiles [b].mixed || !can_match || color_a == "black" || color_b == "black") {
						return false;
				}

				if (color_a == color_b) {
						int new_score = 0;
						switch (color_a) {
						case "red":
								if (!can_match_red) {
										return false;
								}
				
								new_score = 100;
				
								if (selective_matches && !match_credit_red) {
										new_score = 0;
								}
				
								break;
						case "yellow":
								if (!can_match_yellow) {
										return false;
								}
				
								new_score = 100;
				
								if (selective_matches && !match_credit_yellow) {
										new_score = 0;
								}
				
								break;
						case "blue":
								if (!can_match_blue) {
										return false;
								}
				
								new_score = 100;
				
								if (selective_matches && !match_credit_blue) {
										new_score = 0;
								}
				
								break;
						case "green":
								if (!can_match_green) {
										return false;
								}
				
								new_score = 300;
				
								if (selective_matches && !match_credit_green) {
										new_score = 0;
								}
				
								break;			
						case "orange":
								if (!can_match_orange) {
										return false;
								}
				
								new_score = 300;
				
								if (selective_matches && !match_credit_orange) {
										new_score = 0;
								}
				
								break;
						case "purple":
								if (!can_match_purple) {
										return false;
								}
				
								new_score = 300;
				
								if (selective_matches && !match_credit_purple) {
										new_score = 0;
								}
				
								break;
						case "dark_orange":
								if (!can_match_dark_orange) {
										return false;
								}
				
								new_score = 500;
				
								if (selective_matches && !match_credit_dark_orange) {
										new_score = 0;
								}
				
								break;
						case "light_orange":
								if (!can_match_light_orange) {
										return false;
								}
				
								new_score = 500;
				
								if (selective_matches && !match_credit_light_orange) {
										new_score = 0;
								}
				
								break;
						case "pink":
								if (!can_match_pink) {
										return false;
								}
				
								new_score = 500;
				
								if (selective_matches && !match_credit_pink) {
										new_score = 0;
								}
				
								break;
						case "violet":
								if (!can_match_violet) {
										return false;
								}
				
								new_score = 500;
				
								if (selective_matches && !match_credit_violet) {
										new_score = 0;
								}
				
								break;
						case "lime_green":
								if (!can_match_lime_green) {
										return false;
								}
				
								new_score = 500;
				
								if (selective_matches && !match_credit_lime_green) {
										new_score = 0;
								}
				
								break;
						case "dark_green":
								if (!can_match_dark_green) {
										return false;
								}
				
								new_score = 500;
				
								if (selective_matches && !match_credit_dark_green) {
										new_score = 0;
								}
				
								break;
						case "brown":
								if (!can_match_brown) {
										return false;
								}
				
								new_score = 50;
				
								// Brown also costs five multiplier steps, taken even when
								// selective_matches removes its points.
								multiplier.decrease ();
								multiplier.decrease ();
								multiplier.decrease ();
								multiplier.decrease ();
								multiplier.decrease ();
				
								if (selective_matches && !match_credit_brown) {
										new_score = 0;
								}
							
								break;
						default:
								return false;
						}
		
						// With matched and must_disable set on both tiles, Update cannot settle
						// the move; b is also marked moving so it slides onto a.
						tiles [a].matched = true;
						tiles [a].must_disable = true;
						tiles [b].matched = true;
						tiles [b].must_disable = true;
						tiles [b].moving = true;
		
						Debug.Log ("Matched tile " + a + " (" + tiles [a].getColor () + ") and tile " + b + " (" + tiles [b].getColor () + ")");

						// Points only accumulate here; Update pays them out with the multiplier
						// once the move settles.
						move_score += new_score;
		
						// A match worth zero points, which happens under selective_matches, does
						// not advance the match counter.
						if (match_mode && new_score != 0) {
								mixmatch.match ();
						}
		
						return true;
				} else {
						return false;
				}
		}
		
		/// <summary>
		/// True for any colour other than the three primaries; testMix uses it to put the primary
		/// first.
		/// </summary>
		bool checkFlipped (int a)
		{
				string name = tiles [a].getColor ();
				if (name == "red" || name == "blue" || name == "yellow") {
						return false;
				} else {
						return true;
				}
		}

		/// <summary>
		/// Checks whether occupant a and mover b combine; at least one must be a primary. The
		/// primary, put first, selects a row of the table below, and the other colour selects the
		/// result. Two equal primaries, or a primary with a two-step colour or brown, reach a
		/// default case that leaves white, so the pair is rejected. On success the non-primary tile
		/// takes the new colour; when both are primary, mover b takes it. The other tile is flagged
		/// to disappear.
		/// </summary>
		bool testMix (int a, int b)
		{ 
				if (tiles [a].mixed || tiles [b].mixed || !can_mix || tiles [a].getColor() == "black" || tiles [b].getColor() == "black") {
						return false;
				}
	
				string color_a = tiles [a].getColor ();
				string color_b = tiles [b].getColor ();
		
				bool flipped = false;
				// Rejects pairs with no primary at all, for example green with orange.
				if (color_a != "red" && color_b != "red" && color_a != "yellow" && color_b != "yellow" && color_a != "blue" && color_b != "blue") {
						return false;
				}
				// Example: occupant a is green and mover b is yellow; after the swap color_a is
				// yellow and color_b green, giving lime_green, and flipped records that a is the
				// tile to recolour.
				if (checkFlipped (a)) {
						string temp = color_a;
						color_a = color_b;
						color_b = temp;
						flipped = true;
				}
		
				Color new_color = new Color (1f, 1f, 1f);
		
				switch (color_a) {
				case "red":

						switch (color_b) {
						case "yellow":
								if (!can_mix_orange) {
										return false;
								}
								// In tile_target_mode the counter advances only for target
								// colours; each of these cases sets a result, so the white check
								// below never cancels a counted mix.
								if (tile_target_mode && target_orange) {
										mixmatch.mix ();
								}
								new_color = orange;
								break;
						case "blue":
								if (!can_mix_purple) {
										return false;
								}
								if (tile_target_mode && target_purple) {
										mixmatch.mix ();
								}
								new_color = purple;
								break;
						case "green":
								if (!can_mix_brown) {
										return false;
								}
								if (tile_target_mode && target_brown) {
										mixmatch.mix ();
								}
								new_color = brown;
								break;
						case "orange":
								if (!can_mix_dark_orange) {
										return false;
								}
								if (tile_target_mode && target_dark_orange) {
										mixmatch.mix ();
								}
								new_color = dark_orange;
								break;
						case "purple":
								if (!can_mix_pink) {
										return false;
								}
								if (tile_target_mode && target_pink) {
										mixmatch.mix ();
								}
								new_color = pink;
								break;
						default:
								break;
						}
			
						break;
				case "yellow":
						switch (color_b) {
						case "red":
								if (!can_mix_orange) {
										return false;
								}
								if (tile_target_mode && target_orange) {
										mixmatch.mix ();
								}
								new_color = orange;
								break;
						case "blue":
								if (!can_mix_green) {
										return false;
								}
								if (tile_target_mode && target_green) {
										mixmatch.mix ();
								}
								new_color = green;
								break;
						case "green":
								if (!can_mix_lime_green) {
										return false;
								}
								if (tile_target_mode && target_lime_green) {
										mixmatch.mix ();
								}
								new_color = lime_green;
								break;
						case "orange":
								if (!can_mix_light_orange) {
										return false;
								}
								if (tile_target_mode && target_light_orange) {
										mixmatch.mix ();
								}
								new_color = light_orange;
								break;
						case "purple":
								if (!can_mix_brown) {
										return false;
								}
								if (tile_target_mode && target_brown) {
										mixmatch.mix ();
								}
								new_color = brown;
								break;
						default:
								break;
						}
			
						break;
				case "blue":
						switch (color_b) {
						case "red":
								if (!can_mix_purple) {
										return false;
								}
								if (tile_target_mode && target_purple) {
										mixmatch.mix ();
								}
								new_color = purple;
								break;
						case "yellow":
								if (!can_mix_green) {
										return false;
								}
								if (tile_target_mode && target_green) {
										mixmatch.mix ();
								}
								new_color = green;
								break;
						case "green":
								if (!can_mix_dark_green) {
										return false;
								}
								if (tile_target_mode && target_dark_green) {
										mixmatch.mix ();
								}
								new_color = dark_green;
								break;
						case "orange":
								if (!can_mix_brown) {
										return false;
								}
								if (tile_target_mode && target_brown) {
										mixmatch.mix ();
								}
								new_color = brown;
								break;
						case "purple":
								if (!can_mix_violet) {
										return false;
								}
								if (tile_target_mode && target_violet) {
										mixmatch.mix ();
								}
								new_color = violet;
								break;
						default:
								break;
						}
			
						break;
				default:
						return false;
				}
		
				// White remains only when the inner switch reached its default, so no mix exists
				// for this pair.
				if (new_color == new Color (1f, 1f, 1f)) {
						return false;
				}

				Debug.Log ("Mixed tile " + a + " (" + tiles [a].getColor () + ") and tile " + b + " (" + tiles [b].getColor () + ")");

				// The tile that keeps its place takes the new colour through change_color and
				// target_color. The other tile is flagged must_disable and moved 0.1 along z so
				// the two overlapping sprites sit at different depths.
				if (!flipped) {
						tiles [b].mixed = true;
						tiles [b].change_color = true;
						tiles [b].target_color = new_color;
			
						tiles [a].mixed = true;
						tiles [a].must_disable = true;
			
						Vector3 temp = tiles [a].transform.position;
						temp.z = temp.z + 0.1f;
						tiles [a].transform.position = temp;
				} else {
						tiles [a].mixed = true;
						tiles [a].change_color = true;
						tiles [a].target_color = new_color;
			
						tiles [b].mixed = true;
						tiles [b].must_disable = true;
			
						Vector3 temp = tiles [b].transform.position;
						temp.z = temp.z + 0.1f;
						tiles [b].transform.position = temp;
				}
		
				// Any mix stops the multiplier from decaying this move and raises it one step.
				clear_multiplier = false;
				multiplier.increase ();

				// Outside tile_target_mode and match_mode every successful mix is counted.
				if (!tile_target_mode && !match_mode) {
						mixmatch.mix ();
				}
		
				return true;
		}

		/// <summary>
		/// Chooses the sprite by colour name. Primaries and green, orange and purple use
		/// tex_tile_a, and the six two-step colours use tex_tile_c. Brown, black and any other name
		/// use tex_tile_b.
		/// </summary>
		void updateTexture (int tile_int)
		{
				switch (tiles [tile_int].getColor ()) {
				case "red":
						tiles [tile_int].changeTexture (tex_tile_a);
						break;
				case "yellow":
						tiles [tile_int].changeTexture (tex_tile_a);
						break;
				case "blue":
						tiles [tile_int].changeTexture (tex_tile_a);
						break;
				case "green":
						tiles [tile_int].changeTexture (tex_tile_a);
						break;			
				case "orange":
						tiles [tile_int].changeTexture (tex_tile_a);
						break;
				case "purple":
						tiles [tile_int].changeTexture (tex_tile_a);
						break;
				case "dark_orange":
						tiles [tile_int].changeTexture (tex_tile_c);
						break;
				case "light_orange":
						tiles [tile_int].changeTexture (tex_tile_c);
						break;
				case "pink":
						tiles [tile_int].changeTexture (tex_tile_c);
						break;
				case "violet":
						tiles [tile_int].changeTexture (tex_tile_c);
						break;
				case "lime_green":
						tiles [tile_int].changeTexture (tex_tile_c);
						break;
				case "dark_green":
						tiles [tile_int].changeTexture (tex_tile_c);
						break;
				case "brown":
						tiles [tile_int].changeTexture (tex_tile_b);
						break;
				case "black":
						tiles [tile_int].changeTexture (tex_tile_b);
						break;
				default:
						tiles [tile_int].changeTexture (tex_tile_b);
						break;
				}
		}

		/// <summary>
		/// Returns the cell where a tile's search for a destination starts. That is the cell just
		/// past the nearest black tile between pos and the edge the tile slides toward, or the edge
		/// itself. line is the column for up and down and the row for left and right, and pos is
		/// the tile's current index along it. With black_tiles_enabled false the edge is returned:
		/// 0 for up and left, 4 for down and right.
		/// </summary>
		int getK (int line, string direction, int pos)
		{
				switch (direction) {
				// Rows are checked from the bottom up, so the first hit is the nearest black at or
				// above pos. Example: black only in row 2 of this column and pos 4 gives 3, so the
				// tile can reach only rows 3 and 4. A result of 5 leaves the move loop empty.
				case "up":
						if (black_tiles_enabled) {
								if (black_tiles_row_4 [line] == '1' && pos >= 4) {
										return 5;
								} else if (black_tiles_row_3 [line] == '1' && pos >= 3) {
										return 4;
								} else if (black_tiles_row_2 [line] == '1' && pos >= 2) {
										return 3;
								} else if (black_tiles_row_1 [line] == '1' && pos >= 1) {
										return 2;
								} else if (black_tiles_row_0 [line] == '1' && pos >= 0) {
										return 1;
								} else {
										return 0;
								}
						} else {
								return 0;
						}
						break;
				// Mirror of up, searching downward: black only in row 3 and pos 0 gives 2. A
				// result of -1 leaves the move loop empty.
				case "down":
						if (black_tiles_enabled) {
								if (black_tiles_row_0 [line] == '1' && pos <= 0) {
										return -1;
								} else if (black_tiles_row_1 [line] == '1' && pos <= 1) {
										return 0;
								} else if (black_tiles_row_2 [line] == '1' && pos <= 2) {
										return 1;
								} else if (black_tiles_row_3 [line] == '1' && pos <= 3) {
										return 2;
								} else if (black_tiles_row_4 [line] == '1' && pos <= 4) {
										return 3;
								} else {
										return 4;
								}
						} else {
								return 4;
						}
						break;
				// line selects the row string, and columns are scanned from the right, so the
				// nearest black at or left of pos wins. Example: row "01000" with pos 3 returns 2.
				case "left":
						if (black_tiles_enabled) {

								string row = string.Empty;

								switch (line) {
								case 0:
										row = black_tiles_row_0;
										break;
								case 1:
										row = black_tiles_row_1;
										break;
								case 2:
										row = black_tiles_row_2;
										break;
								case 3:
										row = black_tiles_row_3;
										break;
								case 4:
										row = black_tiles_row_4;
										break;

								}

								for (int ii=4; ii>-1; ii--) {
										if (row [ii] == '1' && pos >= ii) {
												return ii + 1;
										}
								}

								return 0;

						} else {
								return 0;
						}
						break;
				// Columns are scanned from 1 rightward for the nearest black at or right of pos.
				// Example: row "00010" with pos 1 returns 2. A black tile in column 0 could stop
				// only a tile in column 0, which would be that black tile itself.
				case "right":
						if (black_tiles_enabled) {

								string row = string.Empty;

								switch (line) {
								case 0:
										row = black_tiles_row_0;
										break;
								case 1:
										row = black_tiles_row_1;
										break;
								case 2:
										row = black_tiles_row_2;
										break;
								case 3:
										row = black_tiles_row_3;
										break;
								case 4:
										row = black_tiles_row_4;
										break;

								}

								for (int ii=1; ii<5; ii++) {
										if (row [ii] == '1' && pos <= ii) {
												return ii - 1;
										}
								}

								return 4;

						} else {
								return 4;
						}
						break;
				default:
						return 0;
						break;

				}
		}

		/// <summary>
		/// Slides tiles toward row 0, column by column, visiting tiles from the top so cells
		/// nearest the edge fill first. Each tile walks from its getK start toward its own row and
		/// takes the first empty cell in new_grid. When it meets the last filled cell, the one
		/// whose next cell is still empty, it tries testMatch and then testMix with that occupant.
		/// While paused nothing happens; otherwise swipe is always set, so Update settles and
		/// counts the move.
		/// </summary>
		void moveUp ()
		{		
				if (!pause_handler.paused) {
						swipe = true;
						for (int a=0; a<5; a++) {
								for (int b=0; b<5; b++) {
										if (grid [a, b] != -1) {
												// Black tiles keep their cell; copying them into
												// new_grid makes later tiles in this sweep, and the
												// tile spawned in Update, see the cell as taken.
												if (tiles [grid [a, b]].getColor () == "black") {
														new_grid [a, b] = grid [a, b];
												} else {
														tiles [grid [a, b]].moving = true;
														tiles [grid [a, b]].move_direction = "up";
							
														// Example: a column with tiles in rows 0 and 3. The
														// first takes cell 0. The second starts at c 0,
														// finds cell 0 filled and cell 1 empty, and tries
														// match and then mix. If neither succeeds, it goes
														// on and takes cell 1.
														for (int c=getK(a, "up", b); c<5; c++) {
																if (new_grid [a, c] == -1) {
																		tiles [grid [a, b]].move_target = grid_vectors [a, c];
																		new_grid [a, c] = grid [a, b];
																		grid [a, b] = -1;
																		c = 5;
																} else if (new_grid [a, c] == grid [a, b]) {
																		tiles [grid [a, b]].moving = false;
																		c = 5;
																} else if (c + 1 < 5 && new_grid [a, c + 1] == -1) {
																		// On a match the occupant's cell is emptied, so a
																		// later tile in this column can take it, while the
																		// mover slides onto it and both disappear.
																		if (testMatch (new_grid [a, c], grid [a, b])) {
																				tiles [grid [a, b]].move_target = grid_vectors [a, c];
																				new_grid [a, c] = -1;
																				grid [a, b] = -1;
																				c = 5;
																		} else if (testMix (new_grid [a, c], grid [a, b])) {
																				if (tiles [new_grid [a, c]].must_disable) {
																						new_grid [a, c] = grid [a, b];
																				}
																				tiles [grid [a, b]].move_target = grid_vectors [a, c];
																				c = 5;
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
		/// Same as moveUp but toward row 4: tiles are visited from the bottom, and the search walks
		/// c downward from getK's start, checking cell c - 1 as the next cell back toward the tile.
		/// </summary>
		void moveDown ()
		{
				if (!pause_handler.paused) {
						swipe = true;
						for (int a=0; a<5; a++) {
								for (int b=4; b>-1; b--) {
										if (grid [a, b] != -1) {

												if (tiles [grid [a, b]].getColor () == "black") {
														new_grid [a, b] = grid [a, b];
												} else {
							
														tiles [grid [a, b]].moving = true;
														tiles [grid [a, b]].move_direction = "down";
							
														for (int c=getK(a, "down", b); c>-1; c--) {
																if (new_grid [a, c] == -1) {
																		tiles [grid [a, b]].move_target = grid_vectors [a, c];
																		new_grid [a, c] = grid [a, b];
																		grid [a, b] = -1;
																		c = -2;
																} else if (new_grid [a, c] == grid [a, b]) {
																		tiles [grid [a, b]].moving = false;
																		c = -2;
																} else if (c - 1 > -1 && new_grid [a, c - 1] == -1) {
																		if (testMatch (new_grid [a, c], grid [a, b])) {
																				tiles [grid [a, b]].move_target = grid_vectors [a, c];
																				new_grid [a, c] = -1;
																				grid [a, b] = -1;
																				c = -2;
																		} else if (testMix (new_grid [a, c], grid [a, b])) {
																				if (tiles [new_grid [a, c]].must_disable) {
																						new_grid [a, c] = grid [a, b];
																				}
																				tiles [grid [a, b]].move_target = grid_vectors [a, c];
																				c = -2;
																		}
																}
														}
												}
										}
								}
						}
				}
		}
	
		//ITERATE ROW
		void moveLeft ()
		{
				// Same as moveUp along rows toward column 0: a is the row and b the column, so
				// cells are read as grid[b, a] and new_grid[c, a].
				if (!pause_handler.paused) {
						swipe = true;
						for (int a=0; a<5; a++) {
								for (int b=0; b<5; b++) {
										if (grid [b, a] != -1) {
							
												if (tiles [grid [b, a]].getColor () == "black") {
														new_grid [b, a] = grid [b, a];
												} else {
							
														tiles [grid [b, a]].moving = true;
														tiles [grid [b, a]].move_direction = "left";
							
														for (int c=getK(a, "left", b); c<5; c++) {
																if (new_grid [c, a] == -1) {
																		tiles [grid [b, a]].move_target = grid_vectors [c, a];
																		new_grid [c, a] = grid [b, a];
																		grid [b, a] = -1;
																		c = 5;
																} else if (new_grid [c, a] == grid [b, a]) {
																		tiles [grid [b, a]].moving = false;
																		c = 5;
																} else if (c + 1 < 5 && new_grid [c + 1, a] == -1) {
																		if (testMatch (new_grid [c, a], grid [b, a])) {
																				tiles [grid [b, a]].move_target = grid_vectors [c, a];
																				new_grid [c, a] = -1;
																				grid [b, a] = -1;
																				c = 5;
																		} else if (testMix (new_grid [c, a], grid [b, a])) {
																				if (tiles [new_grid [c, a]].must_disable) {
																						new_grid [c, a] = grid [b, a];
																				}
																				tiles [grid [b, a]].move_target = grid_vectors [c, a];
																				c = 5;
																		}
																}
														}
												}
										}
								}
						}
				}
		}
	
		//ITERATE ROW
		void moveRight ()
		{
				// Mirror of moveLeft toward column 4: columns are visited from the right, and c
				// walks downward from getK's start.
				if (!pause_handler.paused) {
						swipe = true;
						for (int a=0; a<5; a++) {
								for (int b=4; b>-1; b--) {
										if (grid [b, a] != -1) {
							
												if (tiles [grid [b, a]].getColor () == "black") {
														new_grid [b, a] = grid [b, a];
												} else {
							
														tiles [grid [b, a]].moving = true;
														tiles [grid [b, a]].move_direction = "right";
							
														for (int c=getK(a, "right", b); c>-1; c--) {
																if (new_grid [c, a] == -1) {
																		tiles [grid [b, a]].move_target = grid_vectors [c, a];
																		new_grid [c, a] = grid [b, a];
																		grid [b, a] = -1;
																		c = -2;
																} else if (new_grid [c, a] == grid [b, a]) {
																		tiles [grid [b, a]].moving = false;
																		c = -2;
																} else if (c - 1 > -1 && new_grid [c - 1, a] == -1) {
																		if (testMatch (new_grid [c, a], grid [b, a])) {
																				tiles [grid [b, a]].move_target = grid_vectors [c, a];
																				new_grid [c, a] = -1;
																				grid [b, a] = -1;
																				c = -2;
																		} else if (testMix (new_grid [c, a], grid [b, a])) {
																				if (tiles [new_grid [c, a]].must_disable) {
																						new_grid [c, a] = grid [b, a];
																				}
																				tiles [grid [b, a]].move_target = grid_vectors [c, a];
																				c = -2;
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
