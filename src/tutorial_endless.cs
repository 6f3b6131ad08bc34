/*
 * Runs a scripted, four-step tutorial for endless mode on a 5x5 tile board. Start looks up the
 * sounds, particles, sprites and the 25 tagged tiles, then shows the first message. Each frame,
 * Update turns arrow keys (Windows) or a touch swipe (Android, iOS) into one-frame direction flags
 * and calls the handler for the current phase. A move fills new_grid, and Update copies it into
 * grid once no tile is still moving or flagged. Phases advance on a tap that OnClick records,
 * except phase 2, which waits for a left or right swipe that merges two brown tiles; the last tap
 * saves a PlayerPrefs flag and loads the endless scene.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class tutorial_endless : MonoBehaviour
{
	/// <summary>
	/// Pool of tile components; grid cells store indices into this array, and slots fill in the
	/// order FindGameObjectsWithTag returns, so an index says nothing about a tile's cell.
	/// </summary>
	public tile_te[] tiles;
	/// <summary>
	/// World position of each cell, indexed [column, row]; row 0 is the top of the board.
	/// </summary>
	private Vector3[,] grid_vectors;
	/// <summary>
	/// Committed board: each cell holds a tile index, or -1 when empty.
	/// </summary>
	private int[,] grid;
	/// <summary>
	/// Board being built by a move; its cells start at -1 and it becomes grid when the swipe
	/// settles.
	/// </summary>
	private int[,] new_grid;
	public Sprite tex_tile_a;
	public Sprite tex_tile_b;
	public Sprite tex_tile_c;
	private float tut_timer;
	public sound_effect mix_sound;
	public sound_effect match_sound;
	public sound_effect click;
	private Vector3 start_pos;
	/// <summary>
	/// Gates OnClick, so taps are ignored while the tutorial waits for a swipe.
	/// </summary>
	private bool next_enabled;
	/// <summary>
	/// Set by every move method and cleared by Update only after all tiles stop and no tile has
	/// mixed, matched or must_disable set; while this or wait is true, input is ignored.
	/// </summary>
	public bool swipe;
	public bool wait;
	/// <summary>
	/// Latches after one swipe is recognised, so a finger that keeps moving yields only one move
	/// until all touches lift.
	/// </summary>
	public bool touched;
	public bool still_moving;
	private bool clear_multiplier;
	public particle_handler particles;
	private bool advance;
	private bool tap;
	private bool up;
	private bool down;
	private bool left;
	private bool right;
	public Vector2 touch_down;
	public float move_threshold;
	/// <summary>
	/// Sum of match points in the current move, from testMatch; reset when the swipe settles.
	/// </summary>
	private int move_score;
	private float time_taken;
	/// <summary>
	/// Current tutorial step, 1 to 4, chosen in Update.
	/// </summary>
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

	// Use this for initialization
	void Start()
	{
		initColors();
		initVectorGrid();
		click = GameObject.Find("ui_sound").GetComponent<sound_effect>();
		mix_sound = GameObject.Find("mix_sound").GetComponent<sound_effect>();
		match_sound = GameObject.Find("match_sound").GetComponent<sound_effect>();
		particles = GameObject.Find("particle_system").GetComponent<particle_handler>();
		tex_tile_a = (Sprite)Resources.Load("tile", typeof(Sprite));
		tex_tile_b = (Sprite)Resources.Load("tile b", typeof(Sprite));
		tex_tile_c = (Sprite)Resources.Load("tile c", typeof(Sprite));
		// A swipe must travel a twelfth of the screen height, e.g. 160 px on a 1920 px tall
		// screen.
		move_threshold = Screen.height / 12f;
		clear_multiplier = true;
		tap = false;
		next_enabled = true;
		GameObject[] objects = GameObject.FindGameObjectsWithTag("tile");
		tiles = new tile_te[25];
		for (int i = 0; i < objects.Length; i++)
		{
			tiles[i] = objects[i].GetComponent<tile_te>();
		}
		phase = 1;
		phase1Init();
	}

	// Update is called once per frame
	void Update()
	{
		// Direction flags last one frame only, so a held key or a resting finger never repeats a
		// move.
		up = false;
		down = false;
		left = false;
		right = false;
		RuntimePlatform platform = Application.platform;
		if (platform == RuntimePlatform.WindowsPlayer || platform == RuntimePlatform.WindowsEditor)
		{
			if (!swipe && !wait)
			{
				if (Input.GetKeyDown(KeyCode.UpArrow))
				{
					up = true;
				}
				if (Input.GetKeyDown(KeyCode.DownArrow))
				{
					down = true;
				}
				if (Input.GetKeyDown(KeyCode.LeftArrow))
				{
					left = true;
				}
				if (Input.GetKeyDown(KeyCode.RightArrow))
				{
					right = true;
				}
			}
		}
		RuntimePlatform platform2 = Application.platform;
		if (platform2 == RuntimePlatform.Android || platform2 == RuntimePlatform.IPhonePlayer)
		{
			if (!swipe && !wait)
			{
				// touch_down is recorded on the Began phase; a Moved phase then compares the
				// current position to it.
				if (Input.touchCount > 0 && !touched)
				{
					Vector2 touch_pos = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
					if (Input.GetTouch(0).phase == TouchPhase.Began)
					{
						touch_down = touch_pos;
					}
					else if (Input.GetTouch(0).phase == TouchPhase.Moved)
					{
						// Positive x_diff means the finger went left, positive y_diff means it
						// went down; the larger of the two picks the axis.
						float x_diff = touch_down.x - touch_pos.x;
						float y_diff = touch_down.y - touch_pos.y;
						if (Mathf.Abs(x_diff) > Mathf.Abs(y_diff))
						{
							if (x_diff > 0f)
							{
								// Only a distance beyond move_threshold counts, e.g. down at
								// x=500, now x=300, threshold 160: 300 < 340 so left fires.
								if (touch_pos.x < touch_down.x - move_threshold)
								{
									touched = true;
									left = true;
								}
							}
							else if (touch_pos.x > touch_down.x + move_threshold)
							{
								touched = true;
								right = true;
							}
						}
						else if (y_diff > 0f)
						{
							if (touch_pos.y < touch_down.y - move_threshold)
							{
								touched = true;
								down = true;
							}
						}
						else if (touch_pos.y > touch_down.y + move_threshold)
						{
							touched = true;
							up = true;
						}
					}
				}
				else if (Input.touchCount == 0)
				{
					// With no finger on screen the latch clears and the next swipe can register.
					touched = false;
				}
			}
		}
		// Phase handlers run before the settle check below, so on the frame a move is made swipe
		// is already true.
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
		}
		// Looks for any tile still moving or still flagged; only when none is left is the move
		// committed.
		if (swipe)
		{
			wait = false;
			still_moving = false;
			for (int i = 0; i < 25; i++)
			{
				if (tiles[i].moving)
				{
					still_moving = true;
				}
				if (tiles[i].mixed || tiles[i].matched || tiles[i].must_disable)
				{
					wait = true;
				}
				// Both conditions are already known, so jumping i to 25 ends the scan early.
				if (still_moving && wait)
				{
					i = 25;
				}
			}
			if (!still_moving && !wait)
			{
				swipe = false;
				// grid takes the array the move built, and a fresh all -1 array is made for the
				// next move.
				grid = new_grid;
				new_grid = new int[5, 5];
				for (int j = 0; j < 5; j++)
				{
					for (int i2 = 0; i2 < 5; i2++)
					{
						new_grid[j, i2] = -1;
					}
				}
				for (int k = 0; k < 25; k++)
				{
					tiles[k].updateTile();
				}
				// Resets the match points of the finished move.
				if (move_score > 0)
				{
					move_score = 0;
				}
				clear_multiplier = true;
				// Logs the board one row per line, columns left to right, for debugging.
				for (int l = 0; l < 5; l++)
				{
					string grid_string = string.Concat(new object[]
					{
						"| ",
						grid[0, l],
						" | ",
						grid[1, l],
						" | ",
						grid[2, l],
						" | ",
						grid[3, l],
						" | ",
						grid[4, l],
						" |"
					});
					Debug.Log(grid_string);
				}
			}
		}
	}

	/// <summary>
	/// Dims the Next label to alpha 0.1 and stops OnClick from recording taps; enableNext undoes
	/// both.
	/// </summary>
	private void disableNext()
	{
		Color col = GameObject.Find("next_label").GetComponent<UILabel>().gradientTop;
		next_enabled = false;
		col.a = 0.1f;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientTop = col;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientBottom = col;
	}

	private void enableNext()
	{
		Color col = GameObject.Find("next_label").GetComponent<UILabel>().gradientTop;
		next_enabled = true;
		col.a = 1f;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientTop = col;
		GameObject.Find("next_label").GetComponent<UILabel>().gradientBottom = col;
	}

	private void phase1Init()
	{
		setText("Welcome to Endless Mode!\n \n The aim of endless mode is to reach the highest score possible without filling the grid. You can skip this tutorial at any time using the 'Skip' button below - double tap to use.");
	}

	/// <summary>
	/// On a tap, places two brown tiles at both ends of the middle row and disables taps so only a
	/// swipe can continue.
	/// </summary>
	private void phase1Update()
	{
		if (tap)
		{
			click.Play();
			setText("There is one large difference between endless mode and the others: \n \n Matching two brown tiles will create a stone tile. Try this now.");
			disableNext();
			addTile(4, 2, "brown");
			addTile(0, 2, "brown");
			tap = false;
			phase = 2;
		}
	}

	/// <summary>
	/// First call with a left or right flag starts the move; up and down are ignored because the
	/// tiles share a row.
	/// </summary>
	private void phase2Update()
	{
		if (!advance)
		{
			if (left)
			{
				moveLeft();
				advance = true;
			}
			else if (right)
			{
				moveRight();
				advance = true;
			}
		}
		else if (!swipe && !wait)
		{
			// Runs once swipe and wait have both cleared in Update, i.e. after the brown match has
			// finished animating.
			enableNext();
			setScore("100");
			addTile(2, 2, "grey");
			grid = new_grid;
			setText("This stone tile cannot be mixed or matched. If you create a stone tile, you cannot remove it.\n \n If you make too many stone tiles, it will be difficult to keep mixing and matching!");
			advance = false;
			tap = false;
			phase = 3;
		}
	}

	/// <summary>
	/// On a tap, puts grey tiles in the four corners as an example board.
	/// </summary>
	private void phase3Update()
	{
		if (tap)
		{
			click.Play();
			setText("Avoid making stone tiles, and survive as long as you can to reach the highest score possible.\n \n Good luck! Press 'Next' to start playing!");
			addTile(0, 0, "grey");
			addTile(4, 4, "grey");
			addTile(0, 4, "grey");
			addTile(4, 0, "grey");
			tap = false;
			phase = 4;
		}
	}

	/// <summary>
	/// Records that the tutorial is done and switches to the endless scene.
	/// </summary>
	private void phase4Update()
	{
		if (tap)
		{
			click.Play();
			PlayerPrefs.SetInt("endless_tutorial", 1);
			Application.LoadLevel("endless");
		}
	}

	private void setText(string text)
	{
		GameObject.Find("tutorial_text").GetComponent<UILabel>().text = text;
	}

	private void setScore(string score)
	{
		GameObject.Find("score").GetComponent<UILabel>().text = score;
	}

	private void setMultiplier(string multiplier)
	{
		GameObject.Find("multiplier").GetComponent<UILabel>().text = multiplier;
	}

	/// <summary>
	/// Only sets tap; the phase handler reads and clears it on the next Update, and taps during a
	/// swipe or while Next is disabled are dropped.
	/// </summary>
	private void OnClick()
	{
		if (next_enabled && (!swipe && !wait))
		{
			tap = true;
			Debug.Log("Touch Detected.");
		}
	}

	/// <summary>
	/// Takes the first tile slot whose in_use is false, colours, places and textures it, then
	/// writes its index into grid so the next move sees it.
	/// </summary>
	private void addTile(int x, int y, string colour_string)
	{
		bool free_tile = false;
		int i = 0;
		while (!free_tile)
		{
			if (!tiles[i].in_use)
			{
				free_tile = true;
			}
			else
			{
				i += 1;
			}
		}
		tiles[i].setColor(getColor(colour_string));
		tiles[i].setPosition(grid_vectors[x, y]);
		tiles[i].in_use = true;
		updateTexture(i);
		tiles[i].scaleIn();
		grid[x, y] = i;
	}

	/// <summary>
	/// Collects the empty cells of new_grid in column-major order and picks one at random; with no
	/// empty cell, search_count stays 0 and the unfilled array holds only (0,0).
	/// </summary>
	private Vector2 getRandomPosition()
	{
		int search_count = 0;
		Vector2[] limit_vectors = new Vector2[25];
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (new_grid[i, j] == -1)
				{
					limit_vectors[search_count] = new Vector2(i, j);
					search_count += 1;
				}
			}
		}
		int rand = UnityEngine.Random.Range(0, search_count);
		return limit_vectors[rand];
	}

	/// <summary>
	/// The int overload of Random.Range excludes its maximum, so only 0 to 2 come back and "error"
	/// is not reached.
	/// </summary>
	private string randomColor()
	{
		int rand = UnityEngine.Random.Range(0, 3);
		switch (rand)
		{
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
	/// Maps a colour name to its Color; unknown names give white, which testMix treats as "no mix".
	/// </summary>
	private Color getColor(string color_string)
	{
		switch (color_string)
		{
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
			return new Color(0.45f, 0.45f, 0.45f);
		default:
			return new Color(1f, 1f, 1f);
		}
	}

	private void initColors()
	{
		red = new Color(1f, 0f, 0f);
		yellow = new Color(1f, 1f, 0f);
		blue = new Color(0f, 0f, 1f);
		green = new Color(0.1f, 1f, 0.1f);
		orange = new Color(1f, 0.6f, 0f);
		purple = new Color(0.8f, 0f, 1f);
		dark_orange = new Color(1f, 0.45f, 0f);
		light_orange = new Color(1f, 0.85f, 0.1f);
		pink = new Color(1f, 0f, 0.8f);
		violet = new Color(0.6f, 0f, 1f);
		lime_green = new Color(0.7f, 1f, 0f);
		dark_green = new Color(0.1f, 0.8f, 0.4f);
		brown = new Color(0.8f, 0.5f, 0.2f);
	}

	/// <summary>
	/// Sets up cell positions and marks both boards empty.
	/// </summary>
	private void initVectorGrid()
	{
		grid_vectors = new Vector3[5, 5];
		grid = new int[5, 5];
		new_grid = new int[5, 5];
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				// Cells are 1.1 units apart: x runs -2.2 to 2.2 by column, y runs 0.9 down to -3.5
				// by row.
				grid_vectors[i, j] = new Vector3(-2.2f + 1.1f * i, 0.9f - 1.1f * j, -1.0f);
				grid[i, j] = -1;
				new_grid[i, j] = -1;
			}
		}
	}

	/// <summary>
	/// Here a is the tile already placed in new_grid and b is the tile moving onto it; equal colour
	/// names match and flag both for removal.
	/// </summary>
	private bool testMatch(int a, int b)
	{
		string colour_test = tiles[a].getColor();
		string colour_ref = tiles[b].getColor();
		// A tile that already mixed during this swipe cannot also match.
		if (tiles[a].mixed || tiles[b].mixed)
		{
			return false;
		}
		if (colour_test == colour_ref)
		{
			tiles[a].matched = true;
			tiles[a].must_disable = true;
			tiles[b].matched = true;
			tiles[b].must_disable = true;
			tiles[b].moving = true;
			Debug.Log(string.Concat(new object[]
			{
				"Matched tile ",
				a,
				" (",
				tiles[a].getColor(),
				") and tile ",
				b,
				" (",
				tiles[b].getColor(),
				")"
			}));
			// Points by tier: primaries 100, two-colour mixes 300, three-colour mixes 500, brown
			// 50, anything else 0.
			int score_up = 0;
			switch (colour_test)
			{
			case "red":
				score_up = 100;
				break;
			case "yellow":
				score_up = 100;
				break;
			case "blue":
				score_up = 100;
				break;
			case "green":
				score_up = 300;
				break;
			case "orange":
				score_up = 300;
				break;
			case "purple":
				score_up = 300;
				break;
			case "dark_orange":
				score_up = 500;
				break;
			case "light_orange":
				score_up = 500;
				break;
			case "pink":
				score_up = 500;
				break;
			case "violet":
				score_up = 500;
				break;
			case "lime_green":
				score_up = 500;
				break;
			case "dark_green":
				score_up = 500;
				break;
			case "brown":
				score_up = 50;
				break;
			default:
				score_up = 0;
				break;
			}
			move_score += score_up;
			return true;
		}
		return false;
	}

	/// <summary>
	/// True when the tile is not red, blue or yellow, i.e. not a primary colour.
	/// </summary>
	private bool checkFlipped(int a)
	{
		string test = tiles[a].getColor();
		if (test != "red" && test != "blue" && test != "yellow")
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Mixes only when at least one tile is a primary; the primary is used as colour_a so a single
	/// table covers both orders.
	/// </summary>
	private bool testMix(int a, int b)
	{
		if (tiles[a].mixed || tiles[b].mixed)
		{
			return false;
		}
		string colour_a = tiles[a].getColor();
		string colour_b = tiles[b].getColor();
		bool swapped = false;
		// Two non-primary tiles never mix.
		if (colour_a != "red" && colour_b != "red" && (colour_a != "yellow" && colour_b != "yellow") && (colour_a != "blue" && colour_b != "blue"))
		{
			return false;
		}
		// If a is not primary, b must be, so the names swap, e.g. a green and b yellow become
		// yellow + green, which gives lime_green.
		if (checkFlipped(a))
		{
			string temp = colour_a;
			colour_a = colour_b;
			colour_b = temp;
			swapped = true;
		}
		Color col = new Color(1f, 1f, 1f);
		switch (colour_a)
		{
		case "red":
			switch (colour_b)
			{
			case "yellow":
				col = orange;
				break;
			case "blue":
				col = purple;
				break;
			case "green":
				col = brown;
				break;
			case "orange":
				col = dark_orange;
				break;
			case "purple":
				col = pink;
				break;
			}
			break;
		case "yellow":
			switch (colour_b)
			{
			case "red":
				col = orange;
				break;
			case "blue":
				col = green;
				break;
			case "green":
				col = lime_green;
				break;
			case "orange":
				col = light_orange;
				break;
			case "purple":
				col = brown;
				break;
			}
			break;
		case "blue":
			switch (colour_b)
			{
			case "red":
				col = purple;
				break;
			case "yellow":
				col = green;
				break;
			case "green":
				col = dark_green;
				break;
			case "orange":
				col = brown;
				break;
			case "purple":
				col = violet;
				break;
			default:
				return false;
			}
			break;
		default:
			return false;
		}
		// White means the pair has no entry in the table, such as red + red, so nothing mixes.
		if (col == new Color(1f, 1f, 1f))
		{
			return false;
		}
		Debug.Log(string.Concat(new object[]
		{
			"Mixed tile ",
			a,
			" (",
			tiles[a].getColor(),
			") and tile ",
			b,
			" (",
			tiles[b].getColor(),
			")"
		}));
		// Not swapped: the moving tile b takes the new colour and the placed tile a is removed,
		// e.g. red a and yellow b leave an orange b.
		if (!swapped)
		{
			tiles[b].setColor(col);
			tiles[b].mixed = true;
			updateTexture(b);
			tiles[a].mixed = true;
			tiles[a].must_disable = true;
		}
		else
		{
			// Swapped: the placed tile a keeps its cell with the new colour and the moving tile b
			// is removed.
			tiles[a].setColor(col);
			tiles[a].mixed = true;
			updateTexture(a);
			tiles[b].mixed = true;
			tiles[b].must_disable = true;
		}
		clear_multiplier = false;
		return true;
	}

	/// <summary>
	/// Primaries and two-colour mixes use sprite a, three-colour mixes use sprite c, and brown and
	/// every other name use sprite b.
	/// </summary>
	private void updateTexture(int tile_int)
	{
		switch (tiles[tile_int].getColor())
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
			tiles[tile_int].changeTexture(tex_tile_b);
			break;
		}
	}

	/// <summary>
	/// Slides each column toward row 0; rows are visited top-down so tiles nearer the edge settle
	/// first, and each tile stops at the first empty cell or merges with the last placed tile.
	/// </summary>
	private void moveUp()
	{
		swipe = true;
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (grid[i, j] != -1)
				{
					tiles[grid[i, j]].moving = true;
					tiles[grid[i, j]].move_direction = "up";
					for (int k = 0; k < 5; k++)
					{
						// First empty cell in the column becomes the tile's target.
						if (new_grid[i, k] == -1)
						{
							tiles[grid[i, j]].move_target = grid_vectors[i, k];
							new_grid[i, k] = grid[i, j];
							grid[i, j] = -1;
							k = 5;
						}
						else if (new_grid[i, k] == grid[i, j])
						{
							// The tile is already in this cell of new_grid, so it stays still.
							tiles[grid[i, j]].moving = false;
							k = 5;
						}
						else if (k + 1 < 5 && new_grid[i, k + 1] == -1)
						{
							// A merge is tried only when cell k is the last occupied one, since
							// the next cell is empty.
							if (testMatch(new_grid[i, k], grid[i, j]))
							{
								tiles[grid[i, j]].move_target = grid_vectors[i, k];
								new_grid[i, k] = -1;
								grid[i, j] = -1;
								k = 5;
							}
							else if (testMix(new_grid[i, k], grid[i, j]))
							{
								// If testMix removed the placed tile, the moving tile takes over
								// its cell; otherwise the placed tile keeps it and the moving tile
								// only slides there to vanish.
								if (tiles[new_grid[i, k]].must_disable)
								{
									new_grid[i, k] = grid[i, j];
								}
								tiles[grid[i, j]].move_target = grid_vectors[i, k];
								k = 5;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Mirror of moveUp toward row 4, scanning bottom-up; k is set to -2 to leave the loop.
	/// </summary>
	private void moveDown()
	{
		swipe = true;
		for (int i = 0; i < 5; i++)
		{
			for (int j = 4; j > -1; j--)
			{
				if (grid[i, j] != -1)
				{
					tiles[grid[i, j]].moving = true;
					tiles[grid[i, j]].move_direction = "down";
					for (int k = 4; k > -1; k--)
					{
						if (new_grid[i, k] == -1)
						{
							tiles[grid[i, j]].move_target = grid_vectors[i, k];
							new_grid[i, k] = grid[i, j];
							grid[i, j] = -1;
							k = -2;
						}
						else if (new_grid[i, k] == grid[i, j])
						{
							tiles[grid[i, j]].moving = false;
							k = -2;
						}
						else if (k - 1 > -1 && new_grid[i, k - 1] == -1)
						{
							if (testMatch(new_grid[i, k], grid[i, j]))
							{
								tiles[grid[i, j]].move_target = grid_vectors[i, k];
								new_grid[i, k] = -1;
								grid[i, j] = -1;
								k = -2;
							}
							else if (testMix(new_grid[i, k], grid[i, j]))
							{
								if (tiles[new_grid[i, k]].must_disable)
								{
									new_grid[i, k] = grid[i, j];
								}
								tiles[grid[i, j]].move_target = grid_vectors[i, k];
								k = -2;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Same as moveUp along rows toward column 0. Brown tiles at columns 0 and 4 of row 2: the
	/// first goes to new_grid[0,2]; the second finds cell 0 taken and cell 1 empty, testMatch
	/// succeeds, and cell 0 is cleared again.
	/// </summary>
	private void moveLeft()
	{
		swipe = true;
		for (int i = 0; i < 5; i++)
		{
			for (int j = 0; j < 5; j++)
			{
				if (grid[j, i] != -1)
				{
					tiles[grid[j, i]].moving = true;
					tiles[grid[j, i]].move_direction = "left";
					for (int k = 0; k < 5; k++)
					{
						if (new_grid[k, i] == -1)
						{
							tiles[grid[j, i]].move_target = grid_vectors[k, i];
							new_grid[k, i] = grid[j, i];
							grid[j, i] = -1;
							k = 5;
						}
						else if (new_grid[k, i] == grid[j, i])
						{
							tiles[grid[j, i]].moving = false;
							k = 5;
						}
						else if (k + 1 < 5 && new_grid[k + 1, i] == -1)
						{
							if (testMatch(new_grid[k, i], grid[j, i]))
							{
								tiles[grid[j, i]].move_target = grid_vectors[k, i];
								new_grid[k, i] = -1;
								grid[j, i] = -1;
								k = 5;
							}
							else if (testMix(new_grid[k, i], grid[j, i]))
							{
								if (tiles[new_grid[k, i]].must_disable)
								{
									new_grid[k, i] = grid[j, i];
								}
								tiles[grid[j, i]].move_target = grid_vectors[k, i];
								k = 5;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Mirror of moveLeft toward column 4, scanning right to left.
	/// </summary>
	private void moveRight()
	{
		swipe = true;
		for (int i = 0; i < 5; i++)
		{
			for (int j = 4; j > -1; j--)
			{
				if (grid[j, i] != -1)
				{
					tiles[grid[j, i]].moving = true;
					tiles[grid[j, i]].move_direction = "right";
					for (int k = 4; k > -1; k--)
					{
						if (new_grid[k, i] == -1)
						{
							tiles[grid[j, i]].move_target = grid_vectors[k, i];
							new_grid[k, i] = grid[j, i];
							grid[j, i] = -1;
							k = -2;
						}
						else if (new_grid[k, i] == grid[j, i])
						{
							tiles[grid[j, i]].moving = false;
							k = -2;
						}
						else if (k - 1 > -1 && new_grid[k - 1, i] == -1)
						{
							if (testMatch(new_grid[k, i], grid[j, i]))
							{
								tiles[grid[j, i]].move_target = grid_vectors[k, i];
								new_grid[k, i] = -1;
								grid[j, i] = -1;
								k = -2;
							}
							else if (testMix(new_grid[k, i], grid[j, i]))
							{
								if (tiles[new_grid[k, i]].must_disable)
								{
									new_grid[k, i] = grid[j, i];
								}
								tiles[grid[j, i]].move_target = grid_vectors[k, i];
								k = -2;
							}
						}
					}
				}
			}
		}
	}
}
