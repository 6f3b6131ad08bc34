/*
 * Runs one headless game session on the engine. The constructor resets the engine, gives it the
 * scene names and builder from scenes, loads preferences, sets the platform, creates the objects
 * kept across scenes and loads the menu with one frame. run splits a text command into a verb and
 * the rest and hands it to a handler. The handlers step the engine with engine.frame and write
 * replies to the shared TextWriter. drawn adds a frame before input or printing while any
 * behaviour has not started. show lists the objects near the camera and prints tiles as a
 * five-by-five grid.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for one run of the game: makes the objects that live across scenes, loads the menu,
/// passes on taps, keys and swipes, runs the frames and prints the screen.
/// </summary>
public class host_session
{
    TextWriter output;

    public host_session(string prefs, RuntimePlatform platform, TextWriter output)
    {
        this.output = output;
        engine.reset();
        engine.output = output;
        engine.scenes = scenes.list();
        engine.build_scene = scenes.build;
        // Preferences and platform are set before the menu loads, so the menu's scripts see them
        // on its first frame.
        PlayerPrefs.load(prefs);
        Application.platform = platform;
        ad_banner.hide();
        // Buttons find these two objects by name to play the UI sound and to move them, so both
        // must exist before any scene loads.
        keep("ui_sound").AddComponent<sound_effect>();
        keep("sound_source").AddComponent<sound_source>();
        new GameObject("ad_master").AddComponent<ad_handler>();
        new GameObject("iap_master").AddComponent<iap_handler>();
        Application.LoadLevel("menu");
        engine.frame();
    }

    GameObject keep(string name)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(0f, 0f, -10f);
        go.AddComponent<AudioSource>();
        return go;
    }

    public void run(string line)
    {
        // The line splits into at most two parts, the verb and everything after it with its inner
        // spaces kept, so "set score UILabel text 12" gives "set" and "score UILabel text 12". A
        // blank line gives no parts and is ignored.
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        string rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "click": click(rest); break;
            case "swipe": swipe(rest); break;
            case "key": key(rest); break;
            // Invariant culture parses "0.5" the same on any locale; text that is not a number
            // throws out of run.
            case "wait": wait(float.Parse(rest, CultureInfo.InvariantCulture)); break;
            case "set": set(rest); break;
            case "show": show(); break;
            default: output.WriteLine("commands: click NAME, swipe up|down|left|right, key up|down|left|right|a, wait SECONDS, set OBJECT COMPONENT FIELD VALUE, show"); break;
        }
    }

    // A scene is first drawn, and so can first be tapped, after its first frame
    static void drawn()
    {
        if (engine.behaviours.Exists(b => !b.started)) engine.frame();
    }

    void click(string name)
    {
        drawn();
        GameObject target = GameObject.Find(name);
        if (target == null) output.WriteLine("no " + name + " here");
        else if (!ui_tap.tap(target)) output.WriteLine(name + " can't be tapped");
        // A frame runs even when the tap failed, so every click moves the game on.
        engine.frame();
    }

    void key(string name)
    {
        drawn();
        Input.keys_down.Add(name);
        engine.frame();
    }

    // A touch that begins mid-screen, moves a fifth of the screen height over three frames and ends
    void swipe(string direction)
    {
        float dx = direction == "left" ? -1f : direction == "right" ? 1f : 0f;
        float dy = direction == "down" ? -1f : direction == "up" ? 1f : 0f;
        if (dx == 0f && dy == 0f)
        {
            output.WriteLine("swipe up, down, left or right");
            return;
        }
        drawn();
        float reach = Screen.height / 5f;
        for (int step = 0; step <= 4; step++)
        {
            // With a screen 1280 high, reach is 256 and the touch sits 0, 85.3, 170.7, 256 and 256
            // pixels from the centre. It Begins at step 0, Moves at steps 1 to 3 and Ends at step
            // 4 where step 3 left off, because Min caps the step at 3.
            float along = reach * Math.Min(step, 3) / 3f;
            Input.touches.Clear();
            Input.touches.Add(new Touch
            {
                position = new Vector2(Screen.width / 2f + dx * along, Screen.height / 2f + dy * along),
                phase = step == 0 ? TouchPhase.Began : step == 4 ? TouchPhase.Ended : TouchPhase.Moved
            });
            engine.frame();
        }
        Input.touches.Clear();
        engine.frame();
    }

    public void wait(float seconds)
    {
        // The frame count is seconds / frame_step rounded to even. With a step of 0.5, wait 1.25
        // gives 2.5, which runs 2 frames; zero or less runs none.
        for (int i = (int)Math.Round(seconds / engine.frame_step); i > 0; i--) engine.frame();
    }

    // Sets a public field of a component, as a scene file does
    void set(string args)
    {
        // The args split into at most four parts, so the value keeps its spaces: "score UILabel
        // text 12 points" sets text to "12 points". Fewer than four parts leave the target null
        // and print the message.
        string[] a = args.Split(' ', 4);
        GameObject target = a.Length == 4 ? GameObject.Find(a[0]) : null;
        Component component = null;
        if (target != null)
        {
            foreach (Component c in target.allComponents()) if (c.GetType().Name == a[1]) component = c;
        }
        FieldInfo field = component == null ? null : component.GetType().GetField(a[2]);
        if (field == null)
        {
            output.WriteLine("set OBJECT COMPONENT FIELD VALUE: no such public field here");
            return;
        }
        // The text is converted to the field's type with invariant culture, for example "1.5" to a
        // float; a value that does not convert throws out of run.
        field.SetValue(component, Convert.ChangeType(a[3], field.FieldType, CultureInfo.InvariantCulture));
    }

    static bool inView(Vector3 p, Vector3 eye)
    {
        // This is a box 7.2 wide and 12.8 tall, centred on the camera. Tiles waiting at x = 20 and
        // the options panel at x = 9 to 11 fall outside it while the camera is at the origin.
        return Math.Abs(p.x - eye.x) <= 3.6f && Math.Abs(p.y - eye.y) <= 6.4f;
    }

    public void show()
    {
        drawn();
        output.WriteLine("== " + engine.loaded_scene + " (banner " + (ad_banner.showing ? "shown" : "hidden") + ")");
        string[,] board = null;
        Vector3 eye = GameObject.Find("Main Camera").transform.position;
        foreach (GameObject go in engine.objects.ToArray())
        {
            if (!inView(go.transform.position, eye)) continue;
            if (go.tag == "tile")
            {
                // The grid is made only once a tile is in view, so a scene with no visible tile
                // prints no grid.
                if (board == null) board = new string[5, 5];
                tile(go, board);
                continue;
            }
            List<string> parts = new List<string>();
            UILabel label = go.GetComponent<UILabel>();
            if (label != null) parts.Add("\"" + label.text.Replace("\n", " ") + "\"");
            UISprite ui_sprite = go.GetComponent<UISprite>();
            if (ui_sprite != null) parts.Add("sprite " + ui_sprite.spriteName);
            SpriteRenderer sprite = go.GetComponent<SpriteRenderer>();
            if (sprite != null && sprite.enabled) parts.Add("colour " + sprite.color + (go.transform.eulerAngles.z != 0f ? " turned " + go.transform.eulerAngles.z : ""));
            ParticleSystem particles = go.GetComponent<ParticleSystem>();
            if (particles != null) parts.Add(particles.emitted + " particles");
            if (go.GetComponent<BoxCollider>() != null) parts.Add("[tap]");
            Vector3 at = go.transform.position;
            if (parts.Count > 0) output.WriteLine(go.name + ": " + string.Join(" ", parts) + " at " + at.x.ToString("0.##") + "," + at.y.ToString("0.##"));
        }
        if (board == null) return;
        for (int row = 0; row < 5; row++)
        {
            string line = "|";
            // The board is indexed column first; empty cells show "." and every cell is padded to
            // 20 characters.
            for (int col = 0; col < 5; col++) line += " " + (board[col, row] ?? ".").PadRight(20) + "|";
            output.WriteLine(line);
        }
    }

    // Names a tile's colour through its own getColor(), with its sprite, in the cell it stands on
    static void tile(GameObject go, string[,] board)
    {
        Vector3 p = go.transform.position;
        // Columns step 1.1 from x = -2.2 and rows step 1.1 downward from y = 0.9. A tile at (1.1,
        // -1.3) lands in column 3, row 2, and one at x = 20 gives column 20 and is left out.
        int col = (int)Math.Round((p.x + 2.2f) / 1.1f), row = (int)Math.Round((0.9f - p.y) / 1.1f);
        if (col < 0 || col > 4 || row < 0 || row > 4) return;
        foreach (Component c in go.allComponents())
        {
            MethodInfo get_color = c.GetType().GetMethod("getColor", Type.EmptyTypes);
            if (get_color == null) continue;
            Sprite art = go.GetComponent<SpriteRenderer>().sprite;
            // Every component with a parameterless getColor writes the cell, so the last one wins.
            // A SpriteRenderer must be present, as it is on tiles made by scenes; a missing sprite
            // shows "-".
            board[col, row] = get_color.Invoke(c, null) + "(" + (art == null ? "-" : art.name) + ")";
        }
    }
}
