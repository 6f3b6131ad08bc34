/*
 * Runs a 5 by 5 sliding tile game. A swipe or arrow key slides every tile toward one edge, equal
 * colours match and vanish for points, and a primary colour meeting another colour mixes into a
 * new one. A move reads the settled board in grid and clears each cell as its tile is placed. It
 * builds the next board in new_grid, calling testMatch and testMix when a tile slides into the
 * nearest tile already placed in its line. Update blocks input through swipe until no tile reports
 * moving, mixed, matched or must_disable, then adds a random tile, swaps new_grid into grid,
 * scores the move and adjusts the multiplier. The game ends when the timer reaches zero or when
 * addTile finds no free tile, and both paths save the scores to PlayerPrefs and load the results
 * scene.
 */
using UnityEngine;

/*
 * Controls the entire game, updates tile grids and sends information.
 * Must check entire grid after each move, very computationally expensive.
 */
public class master_s : MonoBehaviour
{
    /// <summary>
    /// Pool of 25 tile components, one per board cell; a tile is on the board while its in_use flag
    /// is set, and grid and new_grid store indexes into this array.
    /// </summary>
    public tile_s[] tiles;

    /// <summary>
    /// World position of each cell, indexed [column, row]; column 0 is the left column and row 0 is
    /// the top row.
    /// </summary>
    private Vector3[,] grid_vectors;
    /// <summary>
    /// Settled board from the last finished move: a tile index per [column, row], or -1 for an
    /// empty cell. Move methods clear its cells as they place tiles, so it is only meaningful until
    /// the next swap.
    /// </summary>
    private int[,] grid;
    /// <summary>
    /// Board being built by the current move and by addTile; Update makes it the new grid once all
    /// animations end and replaces it with a fresh array of -1.
    /// </summary>
    private int[,] new_grid;

    /// <summary>
    /// Sprites chosen by colour tier in updateTexture, loaded from Resources in Start.
    /// </summary>
    public Sprite tex_tile_a;
    public Sprite tex_tile_b;
    public Sprite tex_tile_c;

    public sound_effect mix_sound;
    public sound_effect match_sound;

    /// <summary>
    /// Set by every move method, even when no tile changes cell; while set, input is ignored and
    /// Update polls the tiles to finish the turn.
    /// </summary>
    public bool swipe;
    /// <summary>
    /// Set while any tile still has a mixed, matched or must_disable flag; it also blocks input.
    /// </summary>
    public bool wait;
    /// <summary>
    /// Latches after one swipe and is cleared only when touchCount drops to zero.
    /// </summary>
    public bool touched;
    //Checks for tiles that are moving and stops input / adding new tiles until they're all done.
    public bool still_moving;

    //Allows multipler to increase more than once per turn
    private bool clear_multiplier;

    /// <summary>
    /// Screen position in pixels where the current touch began.
    /// </summary>
    public Vector2 touch_down;
    //Threshold where the swipe would be considered long enough
    public float move_threshold;

    /// <summary>
    /// Sum of match points earned during the current move, added to the score and reset to zero
    /// when the move settles.
    /// </summary>
    private int move_score;

    /// <summary>
    /// Count of settled moves and the highest multiplier seen, both saved to PlayerPrefs when the
    /// game ends.
    /// </summary>
    private int total_moves;
    private int max_multiplier;

    /// <summary>
    /// Helpers found by GameObject name in Start; Update, testMatch and testMix read and change
    /// them.
    /// </summary>
    private multiplier_handler multiplier;
    private score_handler score;
    private time_handler time;
    private pause_button pause_handler;

    //particle_handler
    public particle_handler particles;

    //Colors defined here.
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

    void Start()
    {
        // Colours and cell grids must exist before addTile runs below, since it reads
        // grid_vectors, new_grid and the colour fields.
        initColors();
        initVectorGrid();

        multiplier = GameObject.Find("multiplier").GetComponent<multiplier_handler>();
        score = GameObject.Find("score").GetComponent<score_handler>();
        time = GameObject.Find("time").GetComponent<time_handler>();
        pause_handler = GameObject.Find("m_pause").GetComponent<pause_button>();

        particles = GameObject.Find("particle_system").GetComponent<particle_handler>();

        mix_sound = GameObject.Find("mix_sound").GetComponent<sound_effect>();
        match_sound = GameObject.Find("match_sound").GetComponent<sound_effect>();

        tex_tile_a = Resources.Load<Sprite>("tile");
        tex_tile_b = Resources.Load<Sprite>("tile b");
        tex_tile_c = Resources.Load<Sprite>("tile c");

        // A swipe must travel one twelfth of the screen height, e.g. 160 pixels on a screen 1920
        // pixels tall.
        move_threshold = Screen.height / 12f;

        clear_multiplier = true;

        // Fills the pool in the order FindGameObjectsWithTag returns; later loops index all 25
        // slots of tiles.
        GameObject[] tile_objects = GameObject.FindGameObjectsWithTag("tile");
        tiles = new tile_s[25];
        for (int i = 0; i < tile_objects.Length; i++)
        {
            tiles[i] = tile_objects[i].GetComponent<tile_s>();
        }

        // Both starting tiles are written into new_grid, so getRandomPosition sees the first when
        // placing the second and they never share a cell.
        addTile();
        addTile();

        // Same swap as at the end of a move in Update: the starting board becomes grid and
        // new_grid starts empty for the first move.
        grid = new_grid;
        new_grid = new int[5, 5];

        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                new_grid[i, j] = -1;
            }
        }

        // Both game over paths hide this banner again before changing scene.
        GameObject.Find("ad_master").GetComponent<ad_handler>().showBanner();
    }

    void Update()
    {
        //Keyboard input used for testing on PC.
        if (Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor)
        {
            // Input is taken only between turns, when no move is animating and no tile flags are
            // pending.
            if (!swipe && !wait)
            {
                if (Input.GetKeyDown(KeyCode.UpArrow))
                {
                    moveUp();
                }
                if (Input.GetKeyDown(KeyCode.DownArrow))
                {
                    moveDown();
                }
                if (Input.GetKeyDown(KeyCode.LeftArrow))
                {
                    moveLeft();
                }
                if (Input.GetKeyDown(KeyCode.RightArrow))
                {
                    moveRight();
                }
            }
        }

        //Touch input used for mobile
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            if (!swipe && !wait)
            {
                // touched keeps later frames of the same touch from triggering another move.
                if (Input.touchCount > 0 && !touched)
                {
                    Vector2 vec = new Vector2(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y);
                    if (Input.GetTouch(0).phase == TouchPhase.Began)
                    {
                        touch_down = vec;
                    }
                    else if (Input.GetTouch(0).phase == TouchPhase.Moved)
                    {
                        // dx and dy are start minus current, so positive dx means the finger went
                        // left and positive dy means it went down, since touch y grows upward.
                        float dx = touch_down.x - vec.x;
                        float dy = touch_down.y - vec.y;
                        // The larger displacement picks the axis, and the move fires only once
                        // that displacement passes move_threshold. E.g. a touch starting at x 500
                        // with threshold 160 fires moveLeft at x 330, since dx is 170 and 330 is
                        // below 340.
                        if (Mathf.Abs(dx) > Mathf.Abs(dy))
                        {
                            if (dx > 0)
                            {
                                if (vec.x < touch_down.x - move_threshold)
                                {
                                    //Only allows 1 swipe per touch to happen.
                                    touched = true;
                                    moveLeft();
                                }
                            }
                            else
                            {
                                if (vec.x > touch_down.x + move_threshold)
                                {
                                    touched = true;
                                    moveRight();
                                }
                            }
                        }
                        else
                        {
                            if (dy > 0)
                            {
                                if (vec.y < touch_down.y - move_threshold)
                                {
                                    touched = true;
                                    moveDown();
                                }
                            }
                            else
                            {
                                if (vec.y > touch_down.y + move_threshold)
                                {
                                    touched = true;
                                    moveUp();
                                }
                            }
                        }
                    }
                }
                else if (Input.touchCount == 0)
                {
                    // Re-arms swipe detection only after every finger has lifted.
                    touched = false;
                }
            }
        }

        // Checked every frame, even mid-move. It saves the best score, last score and move stats,
        // then loads the results scene, the same steps addTile takes when the pool is full.
        if (time.getTime() <= 0)
        {
            // highscorespeed is replaced only when the key is missing or the new score is higher.
            if (PlayerPrefs.HasKey("highscorespeed"))
            {
                if (PlayerPrefs.GetInt("highscorespeed") < score.getScore())
                {
                    PlayerPrefs.SetInt("highscorespeed", score.getScore());
                }
            }
            else
            {
                PlayerPrefs.SetInt("highscorespeed", score.getScore());
            }
            PlayerPrefs.SetInt("lasthighscorespeed", score.getScore());
            PlayerPrefs.SetInt("maxmultiplier", max_multiplier);
            PlayerPrefs.SetInt("totalmoves", total_moves);
            GameObject.Find("ad_master").GetComponent<ad_handler>().hideBanner();
            Application.LoadLevel("hs-speed");
        }

        //Checks to see if a tile is swiped in a turn.
        //If yes, makes sure no tiles need updating before allowing another turn.
        if (swipe)
        {
            // Both flags are recomputed from the tiles each frame, and the loop stops early once
            // both are known to be true.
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

                if (still_moving && wait)
                    break;
            }

            // The turn closes only when every tile has settled and no match or mix flag remains.
            if (!still_moving && !wait)
            {
                // addTile must run before the swap: it places the new tile in new_grid, which now
                // holds every tile's position after the move and then becomes grid.
                addTile();
                swipe = false;

                //update grid
                grid = new_grid;
                new_grid = new int[5, 5];
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 5; j++)
                    {
                        new_grid[i, j] = -1;
                    }
                }

                // Every pooled tile gets updateTile once per settled move, whether in use or not.
                for (int i = 0; i < 25; i++)
                {
                    tiles[i].updateTile();
                }

                //Update score and multiplier
                if (move_score > 0)
                {
                    // Match points from this move go to the score together with the current
                    // multiplier, and move_score is cleared for the next move.
                    score.increase(move_score, multiplier.getMultiplier());
                    move_score = 0;
                }
                else if (clear_multiplier)
                {
                    // A move with no match points and no mix lowers the multiplier; a mix sets
                    // clear_multiplier to false and so spares it.
                    multiplier.decrease();
                }

                // Re-armed for the next move.
                clear_multiplier = true;

                // Logs the board one row per line, reading columns 0 to 4 of row i.
                for (int i = 0; i < 5; i++)
                {
                    string f = "| " + grid[0, i] + " | " + grid[1, i] + " | " + grid[2, i] + " | " + grid[3, i] + " | " + grid[4, i] + " |";
                    Debug.Log(f);
                }

                // Sets each board tile's sprite from its current colour name, e.g. a tile mixed
                // into brown switches to tex_tile_b.
                for (int i = 0; i < 25; i++)
                {
                    if (tiles[i].in_use)
                    {
                        updateTexture(i);
                    }
                }

                // Counts every settled turn, including one where no tile changed cell; such a turn
                // still adds a tile.
                total_moves += 1;
                if (max_multiplier < multiplier.getMultiplier())
                {
                    max_multiplier = multiplier.getMultiplier();
                }
            }
        }
    }

    //Randomly adds a new tile into an empty space.
    //If the grid is full, the game ends.
    private void addTile()
    {
        // Walks the pool from index 0 to the first tile not in use; reaching 25 means every pooled
        // tile is on the board, and the game ends.
        bool added = false;
        int i = 0;
        while (!added)
        {
            if (i >= 25)
            {
                added = true;
                // Same high score rule and saved values as the timeout path in Update.
                if (PlayerPrefs.HasKey("highscorespeed"))
                {
                    if (PlayerPrefs.GetInt("highscorespeed") < score.getScore())
                    {
                        PlayerPrefs.SetInt("highscorespeed", score.getScore());
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("highscorespeed", score.getScore());
                }
                PlayerPrefs.SetInt("lasthighscorespeed", score.getScore());
                PlayerPrefs.SetInt("maxmultiplier", max_multiplier);
                PlayerPrefs.SetInt("totalmoves", total_moves);
                GameObject.Find("ad_master").GetComponent<ad_handler>().hideBanner();
                Application.LoadLevel("hs-speed");
            }
            else
            {
                //Find an inactive tile
                if (!tiles[i].in_use)
                {
                    //Set it to a random open position, and random color.
                    Vector2 pos = getRandomPosition();
                    // New tiles always get one of the three primary colours.
                    tiles[i].setColor(getColor(randomColor()));
                    tiles[i].setPosition(grid_vectors[(int)pos.x, (int)pos.y]);
                    tiles[i].in_use = true;
                    updateTexture(i);

                    tiles[i].scaleIn();

                    // Recorded in new_grid, not grid, so the cell counts as taken for the next
                    // getRandomPosition call and joins grid at the next swap.
                    new_grid[(int)pos.x, (int)pos.y] = i;
                    added = true;
                }
            }
            // Also runs after a successful add, but added already ends the loop.
            i++;
        }
    }

    //Gets an open position in the grid.
    private Vector2 getRandomPosition()
    {
        // Collects every cell that is -1 in new_grid into the front of open_pos, with j counting
        // them, and picks one uniformly.
        int j = 0;
        Vector2[] open_pos = new Vector2[25];
        for (int i = 0; i < 5; i++)
        {
            for (int k = 0; k < 5; k++)
            {
                if (new_grid[i, k] == -1)
                {
                    open_pos[j] = new Vector2(i, k);
                    j++;
                }
            }
        }

        // Random.Range with int arguments excludes the upper bound, so the index runs from 0 to j
        // minus 1; with no open cell j is 0 and the result is open_pos[0], the default (0, 0).
        return open_pos[Random.Range(0, j)];
    }

    //Returns a string representing a basic color.
    private string randomColor()
    {
        // Int Random.Range excludes 3, so the result is 0, 1 or 2 and each primary is equally
        // likely.
        switch (Random.Range(0, 3))
        {
            case 0: return "red";
            case 1: return "yellow";
            case 2: return "blue";
            default: return "error";
        }
    }

    //Returns a Color object given the string representing it.
    //Also used when testing mixes.
    private Color getColor(string color_string)
    {
        // Maps a colour name to the Color set in initColors; any unknown name gives white.
        switch (color_string)
        {
            case "red": return red;
            case "yellow": return yellow;
            case "blue": return blue;
            case "green": return green;
            case "orange": return orange;
            case "purple": return purple;
            case "dark_orange": return dark_orange;
            case "light_orange": return light_orange;
            case "pink": return pink;
            case "violet": return violet;
            case "lime_green": return lime_green;
            case "dark_green": return dark_green;
            case "brown": return brown;
            default: return new Color(1, 1, 1);
        }
    }

    //Initializes the 13 game colors.
    private void initColors()
    {
        // Three primaries, three secondaries (green, orange, purple), six tertiaries and brown.
        // None is white, which testMix uses as its no-result value.
        red = new Color(1, 0, 0);
        yellow = new Color(1, 1, 0);
        blue = new Color(0, 0, 1);
        green = new Color(.1f, 1, .1f);
        orange = new Color(1, .6f, 0);
        purple = new Color(.8f, 0, 1);
        dark_orange = new Color(1, .45f, 0);
        light_orange = new Color(1, .85f, .1f);
        pink = new Color(1, 0, .8f);
        violet = new Color(.6f, 0, 1);
        lime_green = new Color(.7f, 1, 0);
        dark_green = new Color(.1f, .8f, .4f);
        brown = new Color(.8f, .5f, .2f);
    }

    //Initializes the vector3 grid to place the tiles in, and the int grid that holds the tile indexes.
    private void initVectorGrid()
    {
        grid_vectors = new Vector3[5, 5];
        grid = new int[5, 5];
        new_grid = new int[5, 5];
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                // Cells are 1.1 units apart: column 0 sits at x -2.2 and column 4 at 2.2, row 0 at
                // y 0.9 and row 4 at -3.5, all at z -1.
                grid_vectors[i, j] = new Vector3(-2.2f + 1.1f * i, 0.9f - 1.1f * j, -1);
                grid[i, j] = -1;
                new_grid[i, j] = -1;
            }
        }
    }

    //Tests to see if tile a and tile b match, if so, "matches" them and returns true.
    private bool testMatch(int a, int b)
    {
        // a is the tile already placed in new_grid and b is the tile sliding into it, as the move
        // methods call it. Colours are compared by the names getColor returns.
        string a_string = tiles[a].getColor();
        string b_string = tiles[b].getColor();
        // A tile that mixed this move can't also match.
        if (tiles[a].mixed || tiles[b].mixed)
            return false;

        if (a_string == b_string)
        {
            // Both tiles are flagged to vanish. b keeps moving so it slides into a's cell first,
            // and Update waits on these flags before ending the turn.
            tiles[a].matched = true;
            tiles[a].must_disable = true;

            tiles[b].matched = true;
            tiles[b].must_disable = true;

            tiles[b].moving = true;
            Debug.Log("Matched tile " + a + " (" + tiles[a].getColor() + ") and tile " + b + " (" + tiles[b].getColor() + ")");
            int mat_score = 0;
            // Points by tier: 100 for a primary, 300 for a secondary, 500 plus one second of time
            // for a tertiary. Brown gives only 50, lowers the multiplier five times and takes a
            // second.
            switch (a_string)
            {
                case "red": mat_score = 100; break;
                case "yellow": mat_score = 100; break;
                case "blue": mat_score = 100; break;
                case "green": mat_score = 300; break;
                case "orange": mat_score = 300; break;
                case "purple": mat_score = 300; break;
                case "dark_orange": mat_score = 500; time.addSecond(); break;
                case "light_orange": mat_score = 500; time.addSecond(); break;
                case "pink": mat_score = 500; time.addSecond(); break;
                case "violet": mat_score = 500; time.addSecond(); break;
                case "lime_green": mat_score = 500; time.addSecond(); break;
                case "dark_green": mat_score = 500; time.addSecond(); break;
                case "brown": mat_score = 50; multiplier.decrease(); multiplier.decrease(); multiplier.decrease(); multiplier.decrease(); multiplier.decrease(); time.takeSecond(); break;
                default: mat_score = 0; break;
            }
            // Applied by Update once the move settles, e.g. two red matches and one green match in
            // one swipe give 500.
            move_score += mat_score;
            return true;
        }

        return false;
    }

    //Tests to see if a tile is primary or not: needed for testing mixed colors.
    private bool checkFlipped(int a)
    {
        // True for any name other than red, blue and yellow, so secondaries, tertiaries and brown
        // all count.
        string a_string = tiles[a].getColor();
        if (a_string != "red" && a_string != "blue" && a_string != "yellow")
            return true;

        return false;
    }

    //Tests to see if tile a and b will mix, if so, "mixes" them and returns true;
    private bool testMix(int a, int b)
    {
        // Same argument order as testMatch: a is already placed and b is sliding in. A tile
        // already mixed this move can't mix again.
        if (tiles[a].mixed || tiles[b].mixed)
            return false;
        string a_string = tiles[a].getColor();
        string b_string = tiles[b].getColor();
        bool flipped = false;
        // At least one of the two must be primary; two non-primary colours never mix.
        if (a_string != "red" && b_string != "red" && a_string != "yellow" && b_string != "yellow" && a_string != "blue" && b_string != "blue")
            return false;

        //If a is not primary, b comes first
        if (checkFlipped(a))
        {
            // If a is not primary then b must be, so the names are swapped to put the primary
            // first, and flipped records that the roles of a and b swap when flags are set below.
            string temp;
            temp = a_string;
            a_string = b_string;
            b_string = temp;
            flipped = true;
        }

        // White means no recipe was found; none of the table colours is white.
        Color color = new Color(1, 1, 1);

        // Recipe table keyed by the primary, then its partner: two primaries give a secondary, and
        // a primary with a secondary gives a tertiary or brown. E.g. red and blue give purple,
        // yellow and green give lime_green, blue and orange give brown; any unlisted pair returns
        // false.
        switch (a_string)
        {
            case "red":
                switch (b_string)
                {
                    case "yellow": color = orange; break;
                    case "blue": color = purple; break;
                    case "green": color = brown; break;
                    case "orange": color = dark_orange; break;
                    case "purple": color = pink; break;
                    default: break;
                }
                break;
            case "yellow":
                switch (b_string)
                {
                    case "red": color = orange; break;
                    case "blue": color = green; break;
                    case "green": color = lime_green; break;
                    case "orange": color = light_orange; break;
                    case "purple": color = brown; break;
                    default: break;
                }
                break;
            case "blue":
                switch (b_string)
                {
                    case "red": color = purple; break;
                    case "yellow": color = green; break;
                    case "green": color = dark_green; break;
                    case "orange": color = brown; break;
                    case "purple": color = violet; break;
                    default: return false;
                }
                break;
            default:
                return false;
        }
        if (color == new Color(1, 1, 1))
            return false;

        Debug.Log("Mixed tile " + a + " (" + tiles[a].getColor() + ") and tile " + b + " (" + tiles[b].getColor() + ")");
        //Initiate mix
        if (!flipped)
        {
            // Not flipped: the sliding tile b takes the new colour and a is flagged to vanish,
            // with its z raised by 0.1. The move method then sees a's must_disable and puts b in
            // a's cell.
            tiles[b].mixed = true;
            tiles[b].change_color = true;
            tiles[b].target_color = color;

            tiles[a].mixed = true;
            tiles[a].must_disable = true;
            Vector3 temp2 = tiles[a].transform.position;
            temp2.z += .1f;
            tiles[a].transform.position = temp2;
        }
        else
        {
            // Flipped: the placed tile a takes the new colour and keeps its cell in new_grid,
            // while the sliding tile b is flagged to vanish.
            tiles[a].mixed = true;
            tiles[a].change_color = true;
            tiles[a].target_color = color;

            tiles[b].mixed = true;
            tiles[b].must_disable = true;
            Vector3 temp2 = tiles[b].transform.position;
            temp2.z += .1f;
            tiles[b].transform.position = temp2;
        }
        // A mix stops Update from lowering the multiplier for this move and raises it once per
        // mix.
        clear_multiplier = false;
        multiplier.increase();
        return true;
    }

    //Updates a tile's texture to what it needs to be for its color.
    private void updateTexture(int tile_int)
    {
        // tex_tile_a for primaries, secondaries and unknown names, tex_tile_c for the six
        // tertiaries, tex_tile_b for brown.
        switch (tiles[tile_int].getColor())
        {
            case "red": tiles[tile_int].changeTexture(tex_tile_a);
                break;
            case "yellow": tiles[tile_int].changeTexture(tex_tile_a);
                break;
            case "blue": tiles[tile_int].changeTexture(tex_tile_a);
                break;
            case "green": tiles[tile_int].changeTexture(tex_tile_a);
                break;
            case "orange": tiles[tile_int].changeTexture(tex_tile_a);
                break;
            case "purple": tiles[tile_int].changeTexture(tex_tile_a);
                break;
            case "dark_orange": tiles[tile_int].changeTexture(tex_tile_c);
                break;
            case "light_orange": tiles[tile_int].changeTexture(tex_tile_c);
                break;
            case "pink": tiles[tile_int].changeTexture(tex_tile_c);
                break;
            case "violet": tiles[tile_int].changeTexture(tex_tile_c);
                break;
            case "lime_green": tiles[tile_int].changeTexture(tex_tile_c);
                break;
            case "dark_green": tiles[tile_int].changeTexture(tex_tile_c);
                break;
            case "brown": tiles[tile_int].changeTexture(tex_tile_b);
                break;
            default: tiles[tile_int].changeTexture(tex_tile_a);
                break;
        }
    }

    //Move up.
    private void moveUp()
    {
        // While paused nothing changes. Otherwise swipe is set even if no tile moves, so the turn
        // still closes and adds a tile.
        if (!pause_handler.paused)
        {
            swipe = true;

            // In each column, tiles are taken from the top row down, so each lands against those
            // already placed nearer the top edge. Placed tiles fill new_grid from row 0 without
            // gaps, because a match empties the last placed cell and the next tile lands there.
            for (int x = 0; x < 5; x++)
            {
                for (int y = 0; y < 5; y++)
                {
                    if (grid[x, y] != -1)
                    {
                        tiles[grid[x, y]].moving = true;
                        tiles[grid[x, y]].move_direction = "up";
                        // Scans target rows from the top for the first empty cell; setting j to 5
                        // ends the scan.
                        for (int j = 0; j < 5; j++)
                        {
                            if (new_grid[x, j] == -1)
                            {
                                tiles[grid[x, y]].move_target = grid_vectors[x, j];

                                new_grid[x, j] = grid[x, y];
                                grid[x, y] = -1;
                                j = 5;
                            }
                            else
                            {
                                // The cell already holds this same tile, so it stays put and is
                                // marked as not moving.
                                if (new_grid[x, j] == grid[x, y])
                                {
                                    tiles[grid[x, y]].moving = false;
                                    j = 5;
                                }
                                else if (j + 1 < 5 && new_grid[x, j + 1] == -1)
                                {
                                    // Only the last placed tile in the column, the one with an
                                    // empty cell after it, is tested. A tile that neither matches
                                    // nor mixes with it moves on to that empty cell on the next
                                    // pass of j. E.g. red placed at row 0 and red arriving from
                                    // row 2 match, and both vanish.
                                    if (testMatch(new_grid[x, j], grid[x, y]))
                                    {
                                        tiles[grid[x, y]].move_target = grid_vectors[x, j];
                                        // Emptying the cell lets the next tile in this column take
                                        // it.
                                        new_grid[x, j] = -1;
                                        grid[x, y] = -1;
                                        j = 5;
                                    }
                                    else if (testMix(new_grid[x, j], grid[x, y]))
                                    {
                                        // Whichever tile testMix flagged to vanish gives up the
                                        // cell. E.g. red placed at row 0 and yellow sliding in:
                                        // yellow turns orange and takes row 0, and red vanishes.
                                        if (tiles[new_grid[x, j]].must_disable)
                                        {
                                            new_grid[x, j] = grid[x, y];
                                        }
                                        // In both mix outcomes the sliding tile animates onto the
                                        // shared cell.
                                        tiles[grid[x, y]].move_target = grid_vectors[x, j];
                                        j = 5;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //Move down.
    private void moveDown()
    {
        if (!pause_handler.paused)
        {
            swipe = true;

            for (int x = 0; x < 5; x++)
            {
                // Mirror of moveUp: each column is walked from the bottom row up and filled from
                // row 4, and setting j to -2 ends the scan.
                for (int y = 4; y > -1; y--)
                {
                    if (grid[x, y] != -1)
                    {
                        tiles[grid[x, y]].moving = true;
                        tiles[grid[x, y]].move_direction = "down";
                        for (int j = 4; j > -1; j--)
                        {
                            if (new_grid[x, j] == -1)
                            {
                                tiles[grid[x, y]].move_target = grid_vectors[x, j];

                                new_grid[x, j] = grid[x, y];
                                grid[x, y] = -1;
                                j = -2;
                            }
                            else
                            {
                                if (new_grid[x, j] == grid[x, y])
                                {
                                    tiles[grid[x, y]].moving = false;
                                    j = -2;
                                }
                                else if (j - 1 > -1 && new_grid[x, j - 1] == -1)
                                {
                                    // Tested only when the cell above the last placed tile, j - 1,
                                    // is empty.
                                    if (testMatch(new_grid[x, j], grid[x, y]))
                                    {
                                        tiles[grid[x, y]].move_target = grid_vectors[x, j];
                                        new_grid[x, j] = -1;
                                        grid[x, y] = -1;
                                        j = -2;
                                    }
                                    else if (testMix(new_grid[x, j], grid[x, y]))
                                    {
                                        // As in moveUp, the tile flagged to vanish gives up row j.
                                        if (tiles[new_grid[x, j]].must_disable)
                                        {
                                            new_grid[x, j] = grid[x, y];
                                        }
                                        tiles[grid[x, y]].move_target = grid_vectors[x, j];
                                        j = -2;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //Move left.
    private void moveLeft()
    {
        if (!pause_handler.paused)
        {
            swipe = true;
            // Mirror of moveUp along rows: each row is walked from column 0 rightward and filled
            // from column 0, so new_grid is indexed [j, y].
            for (int y = 0; y < 5; y++)
            {
                for (int x = 0; x < 5; x++)
                {
                    if (grid[x, y] != -1)
                    {
                        tiles[grid[x, y]].moving = true;
                        tiles[grid[x, y]].move_direction = "left";
                        for (int j = 0; j < 5; j++)
                        {
                            if (new_grid[j, y] == -1)
                            {
                                tiles[grid[x, y]].move_target = grid_vectors[j, y];
                                new_grid[j, y] = grid[x, y];
                                grid[x, y] = -1;
                                j = 5;
                            }
                            else
                            {
                                if (new_grid[j, y] == grid[x, y])
                                {
                                    tiles[grid[x, y]].moving = false;
                                    j = 5;
                                }
                                else if (j + 1 < 5 && new_grid[j + 1, y] == -1)
                                {
                                    // Same match and mix rules as moveUp, tested only against the
                                    // last placed tile of the row.
                                    if (testMatch(new_grid[j, y], grid[x, y]))
                                    {
                                        tiles[grid[x, y]].move_target = grid_vectors[j, y];
                                        new_grid[j, y] = -1;
                                        grid[x, y] = -1;
                                        j = 5;
                                    }
                                    else if (testMix(new_grid[j, y], grid[x, y]))
                                    {
                                        if (tiles[new_grid[j, y]].must_disable)
                                        {
                                            new_grid[j, y] = grid[x, y];
                                        }
                                        tiles[grid[x, y]].move_target = grid_vectors[j, y];
                                        j = 5;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    //Move right.
    private void moveRight()
    {
        if (!pause_handler.paused)
        {
            swipe = true;
            // Mirror of moveLeft: each row is walked from column 4 leftward and filled from column
            // 4, and setting j to -2 ends the scan.
            for (int y = 0; y < 5; y++)
            {
                for (int x = 4; x > -1; x--)
                {
                    if (grid[x, y] != -1)
                    {
                        tiles[grid[x, y]].moving = true;
                        tiles[grid[x, y]].move_direction = "right";
                        for (int j = 4; j > -1; j--)
                        {
                            if (new_grid[j, y] == -1)
                            {
                                tiles[grid[x, y]].move_target = grid_vectors[j, y];

                                new_grid[j, y] = grid[x, y];
                                grid[x, y] = -1;
                                j = -2;
                            }
                            else
                            {
                                if (new_grid[j, y] == grid[x, y])
                                {
                                    tiles[grid[x, y]].moving = false;
                                    j = -2;
                                }
                                else if (j - 1 > -1 && new_grid[j - 1, y] == -1)
                                {
                                    if (testMatch(new_grid[j, y], grid[x, y]))
                                    {
                                        tiles[grid[x, y]].move_target = grid_vectors[j, y];
                                        new_grid[j, y] = -1;
                                        grid[x, y] = -1;
                                        j = -2;
                                    }
                                    else if (testMix(new_grid[j, y], grid[x, y]))
                                    {
                                        // As in moveUp, the tile flagged to vanish gives up column
                                        // j.
                                        if (tiles[new_grid[j, y]].must_disable)
                                        {
                                            new_grid[j, y] = grid[x, y];
                                        }
                                        tiles[grid[x, y]].move_target = grid_vectors[j, y];
                                        j = -2;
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
