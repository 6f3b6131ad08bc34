/*
 * Runs a scripted tutorial on a 5x5 tile board, stepping through eighteen numbered phases. Start
 * builds the colour set, cell positions, sound and particle references and the pool of tile
 * components, then shows the first text. Each frame, Update turns arrow keys or a one-finger swipe
 * into one-frame direction flags and runs the handler for the current phase. A phase moves on
 * after a tap (set by OnClick), after a swipe has settled, or after a short timer, and it writes
 * fixed score and multiplier text. The move methods slide tiles into new_grid and call testMatch
 * or testMix when a tile meets the last tile placed in its lane; Update copies new_grid into grid
 * once every tile has stopped.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;

public class tutorial : MonoBehaviour {

	/// <summary>
	/// Pool of tile components. Board cells hold indices into this array, and in_use marks a slot
	/// that is already on the board.
	/// </summary>
	public tile_t[] tiles;

	/// <summary>
	/// World position of each cell [x,y]. x runs left to right and y runs top to bottom, because
	/// the height falls by 1.1 for each row.
	/// </summary>
	private Vector3[,] grid_vectors;

	/// <summary>
	/// Tile index held by each cell, with -1 for an empty cell. The move methods read this as the
	/// board before a swipe.
	/// </summary>
	private int[,] grid;
	/// <summary>
	/// Board being built during a swipe. It is all -1 between swipes and becomes grid once the
	/// swipe settles.
	/// </summary>
	private int[,] new_grid;
	
	public Sprite tex_tile_a; //default
	public Sprite tex_tile_b; //brown
	public Sprite tex_tile_c; //primary
	
	/// <summary>
	/// Seconds of unscaled time counted by the delayed phases 12, 14 and 15. It is reset to zero
	/// whenever one of them advances.
	/// </summary>
	private float tut_timer;
	
	public particle_handler particles;
	
	/// <summary>
	/// Gates OnClick. disableNext and enableNext set it together with the label's alpha.
	/// </summary>
	private bool next_enabled;
	
	public sound_effect mix_sound;
	public sound_effect match_sound;
	public sound_effect click;
	
	public arrow hint_arrow;
	public highlight next_highlight;

	/// <summary>
	/// True from a move call until every tile has settled. While it is set, keyboard, touch and tap
	/// input are all ignored.
	/// </summary>
	public bool swipe = false;
	/// <summary>
	/// Set in Update while any tile is still flagged mixed, matched or must_disable.
	/// </summary>
	public bool wait = false;
	/// <summary>
	/// Latch so that one touch gives at most one direction. It is cleared only once every finger
	/// has lifted.
	/// </summary>
	public bool touched = false;
	public bool still_moving = false;
	/// <summary>
	/// Set true after each settled swipe and false by a successful testMix.
	/// </summary>
	private bool clear_multiplier;
	/// <summary>
	/// In the swipe phases, records that the move has been issued, so the phase now waits for the
	/// board to settle instead of reading input again.
	/// </summary>
	private bool advance = false;
	/// <summary>
	/// Set by OnClick and cleared by whichever phase uses it.
	/// </summary>
	private bool tap = false;
	
	/// <summary>
	/// Direction flags. They are cleared at the top of every Update, so each one lasts a single
	/// frame.
	/// </summary>
	private bool up = false;
	private bool down = false;
	private bool left = false;
	private bool right = false;
	
	public Vector2 touch_down;
	public float move_threshold;
	
	/// <summary>
	/// Running total of match values added by testMatch. It is set back to 0 when a swipe settles.
	/// </summary>
	private int move_score;
	
	private float time_taken;
	
	private Vector3 start_pos;
	
	private int phase;
	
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

	/// <summary>
	/// Called once before the first Update. Everything else depends on the colours, grid arrays and
	/// tile pool set up here.
	/// </summary>
	void Start () {
	
		initColors();
		initVectorGrid();
		
		mix_sound = GameObject.Find("mix_sound").GetComponent<sound_effect>();
		match_sound = GameObject.Find("match_sound").GetComponent<sound_effect>();
		click = GameObject.Find("ui_sound").GetComponent<sound_effect>();
		particles = GameObject.Find("particle_system").GetComponent<particle_handler>();
		
		start_pos = transform.position;
		
		tex_tile_a = Resources.Load<Sprite>("tile");
		tex_tile_b = Resources.Load<Sprite>("tile b");
		tex_tile_c = Resources.Load<Sprite>("tile c");
		
		// A swipe must travel a twelfth of the screen height: on a 1920-pixel-high screen that is
		// 160 pixels.
		move_threshold = Screen.height/12f;
		
		clear_multiplier = true;
		
		tap = false;
		
		next_enabled = true;
		
		GameObject[] children = GameObject.FindGameObjectsWithTag("tile");
		
		// The pool is fixed at 25 slots, one per cell, and other loops walk all 25, so the scene
		// is expected to hold exactly 25 objects tagged tile.
		tiles = new tile_t[25];
		
	    for (int i = 0; i < children.Length; i ++)
		{
			tiles[i] = children[i].GetComponent<tile_t>();
		}

		phase = 1;
		phase1Init();
	}
	
	// Update is called once per frame
	void Update () {	
		
		up = false;
		down = false;
		left = false;
		right = false;
		
		// Keyboard input is read only in the Windows player and editor. GetKeyDown fires once per
		// press, so holding a key does not repeat the move.
		if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			if (!swipe && !wait) {
				/* Check Keyboard Controls */
				if (Input.GetKeyDown(KeyCode.UpArrow)) {
					up = true;
				}
				if (Input.GetKeyDown(KeyCode.DownArrow)) {
					down = true;
				}
				if (Input.GetKeyDown(KeyCode.LeftArrow)) {
					left = true;
				}
				if (Input.GetKeyDown(KeyCode.RightArrow)) {
					right = true;
				}
			}
		}
		
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.Android) {
			
			if (!swipe && !wait) {
				// Only the first touch is read. Once a direction fires, touched blocks further
				// moves until every finger lifts.
				if (Input.touchCount > 0 && touched == false) {
					Vector2 touch_pos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
					if (Input.GetTouch(0).phase == TouchPhase.Began) {
						touch_down = touch_pos;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Moved) {
						// Delta is start minus current, so a positive delta_x means the finger
						// moved left. Example: down at (500,800), now at (300,820), threshold 160:
						// delta_x is 200 and delta_y is -20, so the move is horizontal, and 300 <
						// 340 sets left.
						float delta_x = touch_down.x - touch_pos.x;
						float delta_y = touch_down.y - touch_pos.y;
						
						if (Mathf.Abs(delta_x) > Mathf.Abs(delta_y)) {
							/* Move Left / Right */
							if (delta_x > 0) {
								/* Move Left */
								if (touch_pos.x < touch_down.x - move_threshold) {
									touched = true;
									left = true;
								}
							}
							else {
								/* Move Right */
								if (touch_pos.x > touch_down.x + move_threshold) {
									touched = true;
									right = true;
								}
							}
						}
						else {
							/* Move Up / Down */
							if (delta_y > 0) {
								/* Move Down */
								if (touch_pos.y < touch_down.y - move_threshold) {
									touched = true;
									down = true;
								}
							}
							else {
								/* Move Up */
								if (touch_pos.y > touch_down.y + move_threshold) {
									touched = true;
									up = true;
								}
							}
						}
						
					}
				} else if (Input.touchCount == 0) {
					touched = false;
				}
			}
		}
		
		// Phase values outside 1 to 18 fall through, and no handler runs.
		switch (phase)
		{
		case 1:
			phase1Update();
			break;
		case 2:
			phase2Update();
			break;
		case 3:
			phase3Update();
			break;
		case 4:
			phase4Update();
			break;
		case 5:
			phase5Update();
			break;
		case 6:
			phase6Update();
			break;
		case 7:
			phase7Update();
			break;
		case 8:
			phase8Update();
			break;
		case 9:
			phase9Update();
			break;
		case 10:
			phase10Update();
			break;
		case 11:
			phase11Update();
			break;
		case 12:
			phase12Update();
			break;
		case 13:
			phase13Update();
			break;
		case 14:
			phase14Update();
			break;
		case 15:
			phase15Update();
			break;
		case 16:
			phase16Update();
			break;
		case 17:
			phase17Update();
			break;
		case 18:
			phase18Update();
			break;
		}
		
		if (swipe) {
			wait = false;
			
			still_moving = false;
			
			// Stops the scan early by setting i to 25 once both flags are known to be true.
			for (int i=0;i<25;i++) {
				if (tiles[i].moving == true) {
					still_moving = true;
				}
				if (tiles[i].mixed == true || tiles[i].matched == true || tiles[i].must_disable == true) {
					wait = true;
				}
				if (still_moving == true && wait == true) {
					i = 25;
				}
			}
			
			// Commits the move only when nothing is moving and nothing is still waiting on a match
			// or mix. A fresh all -1 new_grid is needed, because the move methods treat -1 as a
			// free cell.
			if (still_moving == false && wait == false) {
				swipe = false;
				
				grid = new_grid;
				new_grid = new int[5,5];
				
				for(int x=0;x<5;x++) {
					for(int y=0; y<5;y++){
						new_grid[x,y] = -1;
					}
				}
				
				for(int i=0; i<25; i++) {
					tiles[i].updateTile();
				}
				
				if (move_score > 0) {
					move_score = 0;
				}
				
				clear_multiplier = true;
				
				// Logs the committed board one row at a time, columns left to right.
				for(int i=0; i<5;i++) {
					string row = "| " + grid[0,i] + " | " + grid[1,i] + " | " + grid[2,i] + " | " + grid[3,i] + " | " + grid[4,i] + " |";
					Debug.Log(row);
				}
				
				// Textures are refreshed after commit because a mix may have changed a tile's
				// colour tier during the swipe.
				for (int i=0; i<25; i++){
					if (tiles[i].in_use == true) {
						updateTexture(i);
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Dims the Next label to 10% alpha and stops OnClick from setting tap. The label is looked up
	/// by name on every call.
	/// </summary>
	void disableNext() {
		Color col_temp = GameObject.Find("next_label").GetComponent<UILabel>().gradientTop;
		next_enabled = false; col_temp.a = 0.1f;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientTop = col_temp;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientBottom = col_temp;
	}
	
	void enableNext() {
		Color col_temp = GameObject.Find("next_label").GetComponent<UILabel>().gradientTop;
		next_enabled = true; col_temp.a = 1.0f;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientTop = col_temp;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientBottom = col_temp;
	}
	
	void phase1Init() {
		setText("Welcome to Mix & Match!\n \n The aim of the game is to achieve the highest score possible by mixing and matching coloured tiles. You can skip this tutorial using the 'Skip' button below at any time - double tap to use.");
		next_highlight.enablePulse();
	}
	
	/// <summary>
	/// Tap phases share one pattern: on tap, play the click, change the text and tiles, clear tap
	/// and set the next phase.
	/// </summary>
	void phase1Update(){
		if (tap)
		{
			click.Play();
			setText("Swipe left or right to bring both red tiles together. \n \nAs they are the same colour, they will be matched and increase your score.");
			hint_arrow.show();
			disableNext();
			next_highlight.disablePulse();
			// Places two red tiles at the two ends of the middle row, so either a left or a right
			// swipe brings them together.
			addTile(4,2,"red");
			addTile(0,2,"red");
			tap = false;
			phase = 2;
		}
	}
	
	/// <summary>
	/// Swipe phases share one pattern. The first frame with a direction issues the move and sets
	/// advance; later frames wait until Update has committed the board (swipe and wait both false)
	/// before moving on.
	/// </summary>
	void phase2Update(){
		if (!advance)
		{
			if (left){
				hint_arrow.hide();
				moveLeft();
				advance = true;
			}
			else if (right){
				hint_arrow.hide();
				moveRight();
				advance = true;
			}
		}
		else if (!swipe && !wait)
		{
			enableNext();
			setScore("100");
			setText("Matching two tiles causes them to disappear from the board, earning you some points!\n \n You can earn more points per match by increasing your multiplier.");
			next_highlight.enablePulse();
			advance = false;
			tap = false;
			phase = 3;
		}
	}
	
	void phase3Update(){
		if (tap)
		{			
			click.Play();
			setText("You can increase your multiplier by mixing two tiles of different colours with each other.\n \n Swipe left or right to mix the yellow and blue tiles.");
			disableNext();
			hint_arrow.show();
			next_highlight.disablePulse();
			addTile(4,2,"blue");
			// With a left swipe, yellow is placed at x=0 first. Blue then meets it, and testMix
			// turns blue green while yellow is removed, so green ends at (0,2); a right swipe
			// leaves it at (4,2).
			addTile(0,2,"yellow");
			advance = false;
			tap = false;
			phase = 4;
		}
	}
	
	void phase4Update() {
		if (!advance)
		{
			if (left){
				moveLeft();
				advance = true;
				hint_arrow.hide();
			}
			else if (right)
			{
				moveRight();
				advance = true;
				hint_arrow.hide();
			}
		}
		else if (!swipe && !wait)
		{
			setMultiplier("2");
			setText("You just mixed the yellow and the blue tiles to make green!\n \n This has increased your multiplier by one, so matching more tiles is worth more points!");
			enableNext();
			next_highlight.enablePulse();
			advance = false;
			tap = false;
			phase = 5;
		}
	}
	
	void phase5Update() {
		if (tap)
		{			
			click.Play();
			setMultiplier("1");
			setText("If you do not mix tiles at least every other move, your multiplier will start to fall.\n \n Mix as much as you can to reach a high multiplier!");
			advance = false;
			tap = false;
			phase = 6;
		}
	}
	
	void phase6Update() {
		if (tap)
		{			
			click.Play();
			setText("Matching two mixed tiles is worth even more points!\n \n Try it now with the two green tiles below.");
			disableNext();
			hint_arrow.show();
			next_highlight.disablePulse();
			// A second green goes in the centre, so any horizontal swipe brings it against the
			// green left by phase 4.
			addTile(2,2,"green");
			advance = false;
			tap = false;
			phase = 7;
		}
	}
	
	void phase7Update() {
		if (!advance)
		{
			if (left){
				moveLeft();
				advance = true;
				hint_arrow.hide();
			}
			else if (right)
			{
				moveRight();
				advance = true;
				hint_arrow.hide();
			}
		}
		else if (!swipe && !wait)
		{
			setScore("400");
			setText("Well done! You can mix the red, yellow and blue tiles to make three different colours.\n \n Why not try it out by swiping up or down?");
			// Each column gets two different primaries, so one vertical swipe mixes column 0 to
			// green, column 2 to purple and column 4 to orange.
			addTile(0,0,"yellow");
			addTile(0,2,"blue");
			addTile(2,2,"red");
			addTile(2,4,"blue");
			addTile(4,0,"red");
			addTile(4,2,"yellow");
			hint_arrow.change_direction();
			hint_arrow.show();
			advance = false;
			tap = false;
			phase = 8;
		}
	}
	
	void phase8Update() {
		if (!advance)
		{
			if (up) {
				moveUp();
				advance = true;
				hint_arrow.hide();
			}
			else if (down)
			{
				moveDown();
				advance = true;
				hint_arrow.hide();
			}
		}
		else if (!swipe && !wait)
		{
			setMultiplier("4");
			setText("Mixing all those tiles has increased your multiplier!\n \n We can match these now to increase your score.");
			enableNext();
			next_highlight.enablePulse();
			addTile(0,2,"green");
			addTile(4,2,"orange");
			advance = false;
			tap = false;
			phase = 9;
		}
	}
	
	void phase9Update() {	
		if (tap)
		{			
			click.Play();
			// The new green and orange share columns with the mixed ones from phase 8, so this
			// downward move matches those pairs whichever way the player swiped. The purple in
			// column 2 is left alone.
			moveDown();
			setMultiplier("4");
			setScore("2800");
			setText("You can mix the orange, green and purple tiles one more time - but only with the three original colours!");
			advance = false;
			tap = false;
			phase = 10;
		}
	}
	
	void phase10Update() {
		if (tap)
		{			
			click.Play();
			setText("Mixing again will make a gem tile. \n \n Gem tiles cannot be mixed further, but are worth the most points when matched. Swipe to make one now.");
			// The red added to column 2 meets the leftover purple, which testMix turns into pink.
			addTile(2,2,"red");
			next_highlight.disablePulse();
			hint_arrow.show();
			disableNext();
			advance = false;
			tap = false;
			phase = 11;
		}
	}
	
	void phase11Update() {
		if (!advance)
		{
			if (up) {
				moveUp();
				advance = true;
				hint_arrow.hide();
				next_highlight.enablePulse();
			}
			else if (down)
			{
				moveDown();
				advance = true;
				hint_arrow.hide();
				next_highlight.enablePulse();
			}
		}
		else if (!swipe && !wait)
		{
			// While it waits for the tap, this branch sets the same text and re-enables Next on
			// every frame.
			setMultiplier("5");
			setText("Gem tiles cannot be mixed further, but will earn you lots of points when matched!");
			enableNext();
			if (tap) {
				click.Play();
				// The second pink goes at (2,2). Phase 12 then moves up and matches it with the
				// first, whichever end of the column that one settled at.
				addTile(2,2,"pink");
				disableNext();
				next_highlight.disablePulse();
				advance = false;
				tap = false;
				phase = 12;
			}
		}
	}
	
	void phase12Update(){
		// Advances on its own after half a second of unscaled time, so a change to Time.timeScale
		// does not stretch the wait.
		if (tut_timer > 0.5f)
		{
			moveUp();
			setScore("5300");
			enableNext();
			next_highlight.enablePulse();
			advance = false;
			tap = false;
			phase = 13;
			tut_timer = 0.0f;
		}
		else
		{
			tut_timer += Time.unscaledDeltaTime;
		}
	}
	
	void phase13Update()
	{
		if (tap)
		{			
			click.Play();
			setText("Mixing all three colours in any order will make a brown gem tile.\n \n Try to avoid making brown tiles, as matching them will reduce your multiplier!");
			// Each column gets all three primaries in a different order. Example for column 0
			// moving down: red lands at row 4, and yellow mixes into it as orange. Blue is then
			// refused because the orange is already flagged mixed, so blue stops at row 3.
			addTile(0,4,"red");
			addTile(0,3,"yellow");
			addTile(0,2,"blue");
			
			addTile(2,4,"blue");
			addTile(2,3,"red");
			addTile(2,2,"yellow");
			
			addTile(4,4,"yellow");
			addTile(4,3,"blue");
			addTile(4,2,"red");
			tut_timer = 0.0f;
			advance = false;
			tap = false;
			phase = 14;
		}
	}
	
	void phase14Update() {
		// The else branch also runs when the timer has passed but no tap has come, so the timer
		// keeps growing until the tap.
		if (tut_timer > 0.5f && tap)
		{			
			click.Play();
			disableNext();
			next_highlight.disablePulse();
			setMultiplier("8");
			moveDown();
			advance = false;
			tap = false;
			tut_timer = 0.0f;
			phase = 15;
		}
		else {
			tut_timer += Time.unscaledDeltaTime;
		}
	}
	
	void phase15Update() {
		if (tut_timer > 0.5f)
		{
			enableNext();
			setMultiplier("11");
			// A second downward move finishes each column. In column 0, blue now mixes with the
			// orange, giving brown, which matches what the text says.
			moveDown();
			advance = false;
			tap = false;
			enableNext();
			next_highlight.enablePulse();
			tut_timer = 0.0f;
			phase = 16;
		}
		else {
			tut_timer += Time.unscaledDeltaTime;
		}
	}
	
	void phase16Update() {
		if (tap) {
			click.Play();
			advance = true;
			tap = false;
		}
		if (advance) {
			setText("Discover all the colour combinations you can.\n \n Mix and Match tiles to reach the highest score possible!");
			// After phase 15, row 4 of grid holds the three brown tiles. They are disabled before
			// addTile writes new indices into those cells.
			tiles[grid[0,4]].disable();
			tiles[grid[2,4]].disable();
			tiles[grid[4,4]].disable();
			
			// Lays out three mixing chains: yellow to red through the oranges, red to blue through
			// pink and violet, and blue to yellow through the greens.
			addTile(0,0,"yellow");
			addTile(1,0,"light_orange");
			addTile(2,0,"orange");
			addTile(3,0,"dark_orange");
			addTile(4,0,"red");
			
			addTile(0,2,"red");
			addTile(1,2,"pink");
			addTile(2,2,"purple");
			addTile(3,2,"violet");
			addTile(4,2,"blue");
			
			addTile(0,4,"blue");
			addTile(1,4,"dark_green");
			addTile(2,4,"green");
			addTile(3,4,"lime_green");
			addTile(4,4,"yellow");
			
			phase = 17;
			advance = false;
		}
	}
	
	void phase17Update(){
		if (tap){
			click.Play();
			setText("This concludes the tutorial. Press 'Next' to proceed to the main menu.\n \n You can replay this tutorial at any time through the options menu!");
			advance = false;
			tap = false;
			phase = 18;
		}
	}
	
	void phase18Update(){
		if (tap)
		{
			click.Play();
			// Stores the tutorial_complete flag in PlayerPrefs before loading the menu scene.
			PlayerPrefs.SetInt("tutorial_complete",1);
			Application.LoadLevel ("menu");
		}
	}
	
	void setText(String text) {
		GameObject.Find("tutorial_text").GetComponent<UILabel>().text = text;
	}
	
	void setScore(String score) {
		GameObject.Find("score").GetComponent<UILabel>().text = score;
	}
	
	void setMultiplier(String multiplier) {
		GameObject.Find("multiplier").GetComponent<UILabel>().text = multiplier;
	}
	
	/// <summary>
	/// Sets tap only while Next is enabled and no swipe is resolving. Clicks at other times are
	/// dropped, not queued.
	/// </summary>
	void OnClick() {
		if (next_enabled && !swipe && !wait)
		{
			tap = true;
			Debug.Log("Touch Detected.");
		}
	}

	/// <summary>
	/// Takes the lowest-numbered pool slot that is not in use, so at least one free slot must
	/// exist. Whatever index grid[x,y] held before is overwritten.
	/// </summary>
	void addTile(int x, int y, string colour_string) {
		bool done = false;
		int counter = 0;
		
		while(done == false){
			if (tiles[counter].in_use == false)
			{
				done = true;
			}
			else
			{
				counter++;
			}
		}
		
		tiles[counter].setColor(getColor(colour_string));
		tiles[counter].setPosition(grid_vectors[x,y]);
		tiles[counter].in_use = true;
		updateTexture(counter);
		tiles[counter].scaleIn();
		
		grid[x,y] = counter;
		done = true;
	}
	
	/// <summary>
	/// Collects the empty cells of new_grid in column order and picks one uniformly. With no empty
	/// cell, counter stays 0 and the result is the zero vector.
	/// </summary>
	Vector2 getRandomPosition() {
		bool valid = false;
		int counter = 0;
		Vector2[] empty_grid = new Vector2[25];
		
		for(int i=0; i<5; i++) {
			for (int j=0; j<5; j++) {
				if (new_grid[i, j] == -1) {
					empty_grid[counter] = new Vector2(i,j);
					counter++;
				}
			}
		}
		
		return empty_grid[UnityEngine.Random.Range(0, counter)];

	
	}
	
	string randomColor() {
		// The int overload of Range excludes its upper bound, so only 0, 1 and 2 are drawn.
		int random_rgb = UnityEngine.Random.Range(0,3);
		
		switch(random_rgb){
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
	
	/// <summary>
	/// Maps a colour name to the fields set in initColors. Any name not listed returns white.
	/// </summary>
	Color getColor(string color_string) {
		switch(color_string){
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
			return new Color(1.0f,1.0f,1.0f);
		}
		
	}
	
	/// <summary>
	/// These values replace anything assigned in the Inspector, because Start calls this method
	/// first.
	/// </summary>
	void initColors() {
		red = new Color(1.0f, 0.0f, 0.0f);
		yellow = new Color(1.0f, 1.0f, 0.0f);
		blue = new Color(0.0f, 0.0f, 1.0f);
		
		green = new Color(0.1f, 1.0f, 0.1f);
		orange = new Color(1.0f, 0.6f, 0.0f);
		purple = new Color(0.8f, 0.0f, 1.0f);
		
		dark_orange = new Color(1.00f, 0.45f, 0.00f);
		light_orange = new Color(1.00f, 0.85f, 0.10f);
		pink = new Color(1.00f, 0.00f, 0.80f);
		violet = new Color(0.6f, 0.00f, 1.00f);
		
		lime_green = new Color(0.70f, 1.00f, 0.00f);
		dark_green = new Color(0.10f, 0.80f, 0.40f);
		
		brown = new Color(0.8f, 0.5f, 0.2f);
	}
	
	/// <summary>
	/// Example: cell [0,0] sits at (-2.2, 0.9, -1) and [4,4] at (2.2, -3.5, -1), 1.1 apart on each
	/// axis. Both grids start with every cell at -1.
	/// </summary>
	void initVectorGrid() {
		grid_vectors = new Vector3[5, 5];
		grid = new int[5,5];
		new_grid = new int[5,5];
		
		for (int i=0; i<5; i++) {
			for (int j=0; j<5; j++) {
				grid_vectors[i, j] = new Vector3(-2.2f + 1.1f * i, 0.9f - 1.1f * j, -1f);
				grid[i,j] = -1;
				new_grid[i,j] = -1;
			}
		}
	}
	
	/// <summary>
	/// Returns false if either tile was already mixed during this swipe. For equal colours, it
	/// flags both tiles for removal and adds their tier value: 100 for primaries, 300 for
	/// secondaries, 500 for the third tier, 50 for brown and 0 for anything else.
	/// </summary>
	bool testMatch(int a, int b) {
		string col_a = tiles[a].getColor();
		string col_b = tiles[b].getColor();
		
		if (tiles[a].mixed == true || tiles[b].mixed == true) {
			return false;
		}
		else {
			if (col_a == col_b) {
				tiles[a].matched = true;
				tiles[a].must_disable = true;
				tiles[b].matched = true;
				tiles[b].must_disable = true;
				tiles[b].moving = true;
				Debug.Log("Matched tile " + a + " (" + tiles[a].getColor() + ") and tile " + b + " (" + tiles[b].getColor() + ")");
				
				int y_score = 0;
				
				switch(col_a)
				{
				case "red":
			 		y_score = 100;
				 break;
				case "yellow":
					y_score = 100;
				 break;
				case "blue":
					y_score = 100;
				 break;
				case "green":
					y_score = 300;
				 break;
				case "orange":
					y_score = 300;
				 break;
				case "purple":
					y_score = 300;
				 break;
				case "dark_orange":
			 		y_score = 500;
			 	 break;
				case "light_orange":
			 		y_score = 500;
			 	 break;
				case "pink":
			 		y_score = 500;
			 	 break;
				case "violet":
			 		y_score = 500;
			 	 break;
				case "lime_green":
			 		y_score = 500;
			 	 break;
				case "dark_green":
			 		y_score = 500;
			 	 break;
				case "brown":
					y_score = 50;
				 break;
				default: y_score = 0;
				 break;
				}
				
				move_score += y_score;
				return true;
			}
			else{
				return false;
			}
		}		
	}
	
	/// <summary>
	/// True for any colour other than the three primaries.
	/// </summary>
	bool checkFlipped(int a) {
		string col = tiles[a].getColor();
		
		if (col != "red" && col != "blue" && col != "yellow") {
			return true;
		}
		else {
			return false;
		}
	}
	
	/// <summary>
	/// At least one of the two tiles must be a primary. If a is not one, the names are swapped so
	/// col_a is the primary. A pair with no entry below leaves new_color white, which is read as no
	/// mix; red with red is an example.
	/// </summary>
	bool testMix(int a, int b) {		
		if (tiles[a].mixed == true || tiles[b].mixed == true) {
			return false;
		}
		else {
			string col_a = tiles[a].getColor();
			string col_b = tiles[b].getColor();
			
			bool flipped = false;
			
			if (col_a != "red" && col_b != "red" &&
				col_a != "yellow" && col_b != "yellow" &&
				col_a != "blue" && col_b != "blue") {
				
				return false;
				}
			
			if (checkFlipped(a) == true) {
				string temp = col_a;
				col_a = col_b;
				col_b = temp;
				flipped = true;
			}
			
			Color new_color = new Color(1.0f, 1.0f, 1.0f);
			
		switch(col_a)
		{
		case "red":
			switch(col_b)
			{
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
			switch(col_b)
			{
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
			switch(col_b)
			{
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
		
		if (new_color == new Color(1.0f, 1.0f, 1.0f)) {
			return false;
		}
		
		Debug.Log("Mixed tile " + a + " (" + tiles[a].getColor() + ") and tile " + b + " (" + tiles[b].getColor() + ")");
		
		// Without a swap, the moving tile b takes the new colour and a is removed. With a swap,
		// the stationary a, the non-primary one, takes the colour and b is removed. The removed
		// tile's z is offset by 0.1, so the two tiles in one cell sit at different depths.
		if (flipped == false) {
			tiles[b].mixed = true;
			tiles[b].change_color = true;
			tiles[b].target_color = new_color;
			tiles[a].mixed = true;
			tiles[a].must_disable = true;
			Vector3 pos = tiles[a].transform.position; pos.z += 0.1f;
			tiles[a].transform.position = pos;
			
		}
		else {
			tiles[a].mixed = true;
			tiles[a].change_color = true;
			tiles[a].target_color = new_color;
			tiles[b].mixed = true;
			tiles[b].must_disable = true;
			Vector3 pos = tiles[b].transform.position; pos.z += 0.1f;
			tiles[b].transform.position = pos;
		}
		
		clear_multiplier = false;
		return true;
		}
	}
	
	/// <summary>
	/// Primaries, secondaries and unknown colours use the base sprite; third-tier colours use
	/// tex_tile_c and brown uses tex_tile_b.
	/// </summary>
	void updateTexture(int tile_int) {
		switch(tiles[tile_int].getColor())
		{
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
		default:
			tiles[tile_int].changeTexture(tex_tile_a);
			break;
		}
	}
	
	/// <summary>
	/// Walks each column from the top row down, so tiles nearest the destination edge are placed
	/// first. For each tile, cells are scanned from the edge inward, and setting i to 5 ends the
	/// scan.
	/// </summary>
	void moveUp() {
		swipe = true;
		for (int x=0; x<5; x++) {
		 	for (int y=0; y<5; y++) {
				if (grid[x,y] != -1) {
					tiles[grid[x,y]].moving = true;
		     		tiles[grid[x,y]].move_direction = "up";
		  
					for (int i=0; i<5; i++) {
						if (new_grid[x,i] == -1) {
							tiles[grid[x,y]].move_target = grid_vectors[x,i];
							new_grid[x,i] = grid[x,y];
							grid[x,y] = -1;
							i = 5;
						}
						else if (new_grid[x,i] == grid[x,y]) {
							tiles[grid[x,y]].moving = false;
						 	i = 5;
						}
						else if (i+1 < 5 && new_grid[x,i+1] == -1){
							if (testMatch(new_grid[x,i], grid[x,y])) {
								tiles[grid[x,y]].move_target = grid_vectors[x,i];
								new_grid[x,i] = -1; //Set to -1 as tiles are removed on match
								grid[x,y] = -1;
								i = 5;
							}
							else if (testMix(new_grid[x,i],grid[x,y])) {
								// Whichever of the two tiles survives the mix takes cell i, and
								// the moving tile slides there either way.
								if (tiles[new_grid[x,i]].must_disable == true) {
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
	
	/// <summary>
	/// Mirror of moveUp toward the bottom edge. Rows and target cells run from 4 down, and i = -2
	/// ends the scan.
	/// </summary>
	void moveDown() {
		swipe = true;
		for (int x=0; x<5; x++) {
			for (int y=4; y>-1; y--) {
				if (grid[x,y] != -1) {
					tiles[grid[x,y]].moving = true;
		     		tiles[grid[x,y]].move_direction = "down";
		  
					for (int i=4; i>-1; i--) {
						if (new_grid[x,i] == -1) {
							tiles[grid[x,y]].move_target = grid_vectors[x,i];
							new_grid[x,i] = grid[x,y];
							grid[x,y] = -1;
							i = -2;
						}
						else if (new_grid[x,i] == grid[x,y]) {
							tiles[grid[x,y]].moving = false;
						 	i = -2;
						}
						else if (i-1 > -1 && new_grid[x,i-1] == -1) {
							if (testMatch(new_grid[x,i], grid[x,y])) {
								tiles[grid[x,y]].move_target = grid_vectors[x,i];
								new_grid[x,i] = -1; //Set to -1 as tiles are removed on match
								grid[x,y] = -1;
								i = -2;
							}
							else if (testMix(new_grid[x,i],grid[x,y])) {
								if (tiles[new_grid[x,i]].must_disable == true) {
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
	
	/// <summary>
	/// Mirror of moveUp along rows toward x=0. Each row is walked from the left column.
	/// </summary>
	void moveLeft() {
		swipe = true;
		for (int y=0; y<5; y++) {
			for (int x=0; x<5; x++) {
				if (grid[x,y] != -1) {
					tiles[grid[x,y]].moving = true;
		     		tiles[grid[x,y]].move_direction = "left";
					for(int i=0; i<5; i++) {
						if (new_grid[i,y] == -1) {
							tiles[grid[x,y]].move_target = grid_vectors[i,y];
							new_grid[i,y] = grid[x,y];
							grid[x,y] = -1;
							i = 5;
						}
						else if (new_grid[i,y] == grid[x,y]) {
							tiles[grid[x,y]].moving = false;
							i = 5;
						}
						else if (i+1 < 5 && new_grid[i+1,y] == -1) {
							if (testMatch(new_grid[i,y], grid[x,y])) {
								tiles[grid[x,y]].move_target = grid_vectors[i,y];
								new_grid[i,y] = -1; //Set to -1 as tiles are removed on match
								grid[x,y] = -1;
								i = 5;
							}
							else if (testMix(new_grid[i,y],grid[x,y])) {
								if (tiles[new_grid[i,y]].must_disable == true) {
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
	
	/// <summary>
	/// Mirror of moveLeft toward x=4. Columns and target cells run from 4 down, and i = -2 ends the
	/// scan.
	/// </summary>
	void moveRight() {
		swipe = true;
		for (int y=0; y<5; y++) {
			for(int x=4; x>-1; x--) {
				if (grid[x,y] != -1) {
					tiles[grid[x,y]].moving = true;
		     		tiles[grid[x,y]].move_direction = "right";
					for(int i=4; i>-1; i--) {
						if (new_grid[i,y] == -1) {
							tiles[grid[x,y]].move_target = grid_vectors[i,y];
							new_grid[i,y] = grid[x,y];
							grid[x,y] = -1;
							i = -2;
						}
						else if (new_grid[i,y] == grid[x,y]) {
							tiles[grid[x,y]].moving = false;
							i = -2;
						}
						else if (i-1 > -1 && new_grid[i-1,y] == -1) {
							if (testMatch(new_grid[i,y], grid[x,y])) {
								tiles[grid[x,y]].move_target = grid_vectors[i,y];
								new_grid[i,y] = -1; //Set to -1 as tiles are removed on match									
								grid[x,y] = -1;
								i = -2;
							}
							else if (testMix(new_grid[i,y],grid[x,y])) {
								if (tiles[new_grid[i,y]].must_disable == true) {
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
