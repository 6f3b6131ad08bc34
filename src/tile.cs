/*
 * Moves a single board tile and tracks its state flags for the master_puzzle controller on the
 * "background" object. A caller sets move_direction, move_target and moving; updateTile then
 * slides the tile each frame and snaps it to the target. Once the tile has stopped and the board
 * reports still_moving as false, mixed is cleared, and matched or must_disable tiles are parked
 * through disable. getColor turns the sprite colour back into a colour name.
 */
using UnityEngine;

public class tile : MonoBehaviour {

    /// <summary>
    /// Board controller whose still_moving flag gates the clean-up steps in updateTile.
    /// </summary>
    private master_puzzle m;

    /// <summary>
    /// One of "up", "down", "left" or "right"; any other value leaves the tile in place with moving
    /// still true.
    /// </summary>
    public string move_direction;
    public Vector3 move_target;
    public bool moving;
    public bool must_disable;
    public bool in_use;
    public bool mixed;
    public bool matched;

    void Start()
    {
        // Needs an object named "background" with a master_puzzle component in the scene.
        m = GameObject.Find("background").GetComponent<master_puzzle>();
        in_use = false;
        moving = false;
        matched = false;
        mixed = false;
    }
	
	void Update () {
        updateTile();
	}

    public void updateTile()
	{
        if (moving)
        {
            // Update position until done
            Vector3 old_position = this.transform.position;
            // 12 units per second, which at 60 frames per second is 0.2 units a frame.
            float dt = 12f * Time.deltaTime;
            switch (move_direction)
            {
                case "up": old_position.y += dt;
                    // On overshoot the tile snaps exactly to move_target, including its other two
                    // axes, and the move ends.
                    if (old_position.y > move_target.y)
                    {
                        old_position = move_target;
                        moving = false;
                    }
                    break;
                case "down": old_position.y -= dt;
                    if (old_position.y < move_target.y)
                    {
                        old_position = move_target;
                        moving = false;
                    }
                    break;
                case "left": old_position.x -= dt;
                    if (old_position.x < move_target.x)
                    {
                        old_position = move_target;
                        moving = false;
                    }
                    break;
                case "right": old_position.x += dt;
                    if (old_position.x > move_target.x)
                    {
                        old_position = move_target;
                        moving = false;
                    }
                    break;
            }
            this.transform.position = old_position;
        }
        else if(!m.still_moving && mixed)
        {
            mixed = false;
        }
        else if (!m.still_moving && matched)
        {
            disable();
        }
        else if (!m.still_moving && must_disable)
        {
            disable();
        }
	}

    public void disable()
    {
        in_use = false;
        // Parks the tile at x = 20 rather than destroying it, and clears all five state flags.
        this.transform.position = new Vector3(20f, 0f, -1f);
        moving = false;
        mixed = false;
        matched = false;
        must_disable = false;
    }

    public void setColor(Color new_color)
    {
        this.GetComponent<SpriteRenderer>().color = new_color;
    }

    public void setPosition(Vector3 new_position)
    {
        this.transform.position = new_position;
    }

    /// <summary>
    /// Uses Unity's Color equality against the palette set by random_colour and puzzle_picker, plus
    /// brown. Alpha must be 1 to match, and any other colour, such as grey, returns "error".
    /// </summary>
    public string getColor()
    {
        Color x = this.GetComponent<SpriteRenderer>().color;
        if (x == new Color(1f, 0f, 0f))
        {
            return "red";
        }
        if (x == new Color(1f, 1f, 0f))
        {
            return "yellow";
        }
        if (x == new Color(0f, 0f, 1f))
        {
            return "blue";
        }
        if (x == new Color(0.1f, 1f, 0.1f))
        {
            return "green";
        }
        if (x == new Color(1f, 0.7f, 0f))
        {
            return "orange";
        }
        if (x == new Color(0.8f, 0f, 1f))
        {
            return "purple";
        }
        if (x == new Color(1f, 0.45f, 0f))
        {
            return "dark_orange";
        }
        if (x == new Color(1f, 0.85f, 0.1f))
        {
            return "light_orange";
        }
        if (x == new Color(1f, 0f, 0.8f))
        {
            return "pink";
        }
        if (x == new Color(0.6f, 0f, 1f))
        {
            return "violet";
        }
        if (x == new Color(0.7f, 1f, 0f))
        {
            return "lime_green";
        }
        if (x == new Color(0.1f, 0.8f, 0.4f))
        {
            return "dark_green";
        }
        if (x == new Color(0.8f, 0.5f, 0.2f))
        {
            return "brown";
        }
        return "error";
    }

}
