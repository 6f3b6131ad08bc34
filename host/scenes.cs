/*
 * Builds each scene's objects on demand: list gives the engine every scene name, and build, which
 * the engine holds as build_scene, makes the objects for one name. build always places a Main
 * Camera at z = -10 first. It sends numbered puzzle and challenge levels to one builder each and
 * all other names through a switch; a name it does not know gets only the camera. Small helpers
 * make a named object at a position, with a BoxCollider that makes it tappable, a SpriteRenderer
 * or a UILabel. The builders combine shared parts and set the public fields of linked components
 * directly.
 */
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// The host's list of scenes and a short builder for each: only the objects, tags, components, positions and
/// links that the scripts look up. Level data that lived in Unity's scene files gets neutral values; `set`
/// gives the rest.
/// </summary>
public static class scenes
{
    public static List<string> list()
    {
        // There are 8 names here, then 25 puzzles, the puzzle rating, the challenge menu, 15
        // challenges and 6 more, making 56 in all. Level numbers are padded to two digits, as in
        // "puzzle_07".
        List<string> names = new List<string> { "menu", "moves", "speed", "endless", "hs-moves", "hs-speed", "hs-endless", "puzzle_menu" };
        for (int i = 1; i <= 25; i++) names.Add("puzzle_" + i.ToString("00"));
        names.Add("puzzle_rating");
        names.Add("challenge_menu");
        for (int i = 1; i <= 15; i++) names.Add("challenge_" + i.ToString("00"));
        names.AddRange(new[] { "rating", "tutorial", "endless_tutorial", "credits", "iap", "iap_purchased" });
        return names;
    }

    public static void build(string name)
    {
        // show centres its view on this camera's position.
        obj("Main Camera", 0f, 0f).transform.position = new Vector3(0f, 0f, -10f);
        // name[7] is the first character after "puzzle_", so "puzzle_07" builds a level while
        // "puzzle_menu" and "puzzle_rating" fall through to the switch; name[10] does the same
        // after "challenge_".
        if (name.StartsWith("puzzle_") && char.IsDigit(name[7])) { puzzle(); return; }
        if (name.StartsWith("challenge_") && char.IsDigit(name[10])) { challenge(); return; }
        switch (name)
        {
            case "menu": menu(); break;
            // These give the counter label's name and starting text: Moves counts from "100",
            // Speed's "time" from "60" and Endless from "0".
            case "moves": board<moves_handler_m, tile_m, master_puzzle>("moves", "100"); break;
            case "speed": board<time_handler, tile_s, master_s>("time", "60"); break;
            case "endless": board<moves_handler, tile_e, master_e>("moves", "0"); break;
            // The letter suffixes the share buttons' names, as in "twitter_button_m"; only Endless
            // gets the extra "tm" label.
            case "hs-moves": results<score_moves, facebook_button_m, twitter_button_m, moves_button>("m", false); break;
            case "hs-speed": results<score_speed, facebook_button_s, twitter_button_s, speed_button>("s", false); break;
            case "hs-endless": results<score_endless, facebook_button_e, twitter_button_e, endless_button>("e", true); break;
            case "puzzle_menu": puzzle_menu(); break;
            case "puzzle_rating": puzzle_rating(); break;
            case "challenge_menu": challenge_menu(); break;
            case "rating": rating(); break;
            case "tutorial": tutorial(); break;
            case "endless_tutorial": endless_tutorial(); break;
            case "credits": credits(); break;
            case "iap": iap(); break;
            case "iap_purchased": iap_purchased(); break;
        }
    }

    /// <summary>
    /// Objects sit at z = 0 unless a caller moves them.
    /// </summary>
    static GameObject obj(string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0f);
        return go;
    }

    /// <summary>
    /// The BoxCollider is what lets a tap reach the object and what show marks as [tap].
    /// </summary>
    static GameObject button(string name, float x, float y)
    {
        GameObject go = obj(name, x, y);
        go.AddComponent<BoxCollider>();
        return go;
    }

    static GameObject sprite(string name, float x, float y)
    {
        GameObject go = obj(name, x, y);
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static GameObject label(string name, float x, float y, string text)
    {
        GameObject go = obj(name, x, y);
        go.AddComponent<UILabel>().text = text;
        return go;
    }

    static GameObject child(GameObject go, GameObject parent)
    {
        go.transform.SetParent(parent.transform);
        return go;
    }

    static void menu()
    {
        // Three title tiles are placed at x = -1.1, 0 and 1.1, named title_tile_1 to title_tile_3.
        for (int i = 0; i < 3; i++) sprite("title_tile_" + (i + 1), -1.1f + 1.1f * i, 5.5f).AddComponent<random_colour>();
        button("moves_button", -1f, 4f).AddComponent<moves_button>();
        label("moves_best", 1.5f, 4f, "").AddComponent<highscoreloader>();
        button("speed_button", -1f, 3f).AddComponent<speed_button>();
        label("speed_best", 1.5f, 3f, "").AddComponent<highscoreloader_s>();
        GameObject endless = button("endless_button", -1f, 2f);
        endless.AddComponent<SpriteRenderer>();
        endless.AddComponent<random_colour_endless>();
        endless.AddComponent<endless_button>();
        label("endless_best", 1.5f, 2f, "").AddComponent<highscoreloader_e>();
        button("puzzle_button", -1f, 1f).AddComponent<puzzle_button>();
        button("challenge_button", -1f, 0f).AddComponent<challenge_button>();
        button("tutorial_button", -1f, -1f).AddComponent<tutorial_button>();
        button("credits_button", -1f, -2f).AddComponent<credits_button>();
        button("options_button", -1f, -3f).AddComponent<options_button>();
        button("noads_button", -1f, -4f).AddComponent<noads_button>();
        // The options panel, one screen to the right
        button("music_toggle", 9f, 1f).AddComponent<music_toggle>();
        // Like the rest of the options panel, this lies beyond show's reach from a camera at x =
        // 0, so it is listed only while the camera is within 3.6 of it.
        sprite("m_tog", 11f, 1f);
        button("sfx_toggle", 9f, 0f).AddComponent<sfx_toggle>();
        sprite("s_tog", 11f, 0f);
        button("tomenu_button", 10f, -3f).AddComponent<tomenu_button>();
    }

    // What every board holds besides its counter, tiles and controller
    static void board_parts()
    {
        // These backgrounds are looked up by name. board, puzzle and challenge parent their
        // counter to moves_background, so board_parts must run before that lookup.
        GameObject panel_1 = obj("score_background", -2f, 3.5f), panel_2 = obj("highscore_background", -2f, 4.5f);
        GameObject panel_3 = obj("multiplier_background", 2f, 3.5f), panel_4 = obj("moves_background", 0f, 3.5f);
        child(label("score", -2f, 3f, "0"), panel_1).AddComponent<score_handler>();
        child(label("multiplier", 2f, 3f, "1"), panel_3).AddComponent<multiplier_handler>();
        GameObject pause = button("m_pause", 2.8f, 5.5f);
        pause.AddComponent<SpriteRenderer>();
        pause.AddComponent<pause_button>();
        button("drop_down", 0f, 5.8f).AddComponent<drop_down_menu>();
        sound("mix_sound");
        sound("match_sound");
        GameObject particles = obj("particle_system", 0f, 0f);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<particle_handler>();
        button("menu_button", -2.5f, -5.5f).AddComponent<menu_button>();
    }

    /// <summary>
    /// Each sound gets its own object, with an AudioSource beside its sound_effect.
    /// </summary>
    static void sound(string name)
    {
        GameObject go = obj(name, 0f, 0f);
        go.AddComponent<AudioSource>();
        go.AddComponent<sound_effect>();
    }

    static void tiles<T>() where T : Component, new()
    {
        for (int i = 0; i < 25; i++)
        {
            // This makes 25 tiles named tile_01 to tile_25, all stacked at x = 20, outside show's
            // view and grid until something moves them. The "tile" tag sends them to show's grid
            // instead of its list.
            GameObject go = sprite("tile_" + (i + 1).ToString("00"), 20f, 0f);
            // This replaces the z = 0 that sprite() set, keeping x and y.
            go.transform.position = new Vector3(20f, 0f, -1f);
            go.tag = "tile";
            go.AddComponent<T>();
        }
    }

    // A main-mode board: its counter, restart button, tiles and controller
    static void board<TCounter, TTile, TMaster>(string counter, string start)
        where TCounter : Component, new() where TTile : Component, new() where TMaster : Component, new()
    {
        board_parts();
        // The Find needs the moves_background that board_parts has just made.
        child(label(counter, 0f, 3f, start), GameObject.Find("moves_background")).AddComponent<TCounter>();
        button("restart_button", 2.5f, -5.5f).AddComponent<restart_button>();
        tiles<TTile>();
        // The mode's controller sits on "background" at the origin.
        obj("background", 0f, 0f).AddComponent<TMaster>();
    }

    static void results<TScore, TFacebook, TTwitter, TAgain>(string mode, bool endless)
        where TScore : Component, new() where TFacebook : Component, new() where TTwitter : Component, new() where TAgain : Component, new()
    {
        label("fs", 0f, 4f, "");
        label("hs", 0f, 3f, "");
        label("tt", 0f, 2f, "");
        label("mm", 0f, 1f, "");
        if (endless) label("tm", 0f, 0f, "");
        obj("results", 0f, 0f).AddComponent<TScore>();
        button("facebook_button_" + mode, -1.5f, -2f).AddComponent<TFacebook>();
        button("twitter_button_" + mode, 1.5f, -2f).AddComponent<TTwitter>();
        obj("screenshot", 0f, 0f).AddComponent<screenshot>();
        button("menu_button", -1.5f, -4f).AddComponent<menu_button>();
        // The play-again button is named after its type, for example "moves_button", so the same
        // click name works here and on the menu.
        button(typeof(TAgain).Name, 1.5f, -4f).AddComponent<TAgain>();
    }

    // The detail panel waits at x = 10 and slides in over the pickers
    static GameObject level_panel()
    {
        // Only the three labels and three stars become children of this panel; the start label,
        // arrows and menu button do not.
        GameObject panel = obj("menu", 10f, 0f);
        child(label("level_label", 10f, 3f, ""), panel);
        child(label("description", 10f, 2f, ""), panel);
        child(label("best_score", 10f, 1f, ""), panel);
        // The stars sit at x = 8.9, 10 and 11.1, each starting with the sprite "star_blank".
        for (int i = 1; i <= 3; i++) child(obj("star_" + i, 8.9f + 1.1f * (i - 1), 0f), panel).AddComponent<UISprite>().spriteName = "star_blank";
        label("start_label", 0f, -4.5f, "Start");
        sprite("arrow_left", -2.5f, -5.5f).AddComponent<arrow>();
        sprite("arrow_right", 2.5f, -5.5f).AddComponent<arrow>();
        sprite("arrow_back", -2.5f, -15.5f).AddComponent<arrow>();
        button("menu_button", 0f, -5.5f).AddComponent<menu_button>();
        return panel;
    }

    // The picker for level i + 1, five to a row
    static GameObject level_picker(int i)
    {
        // Pickers go five to a row from x = -2.2 in steps of 1.1, with rows 1.1 apart downward
        // from y = 4. So i = 0 sits at (-2.2, 4), i = 7 at (0, 2.9) and i = 24 at (2.2, -0.4).
        GameObject go = button("level_" + (i + 1).ToString("00"), -2.2f + 1.1f * (i % 5), 4f - 1.1f * (i / 5));
        go.AddComponent<SpriteRenderer>();
        return go;
    }

    static void puzzle_menu()
    {
        GameObject panel = level_panel();
        panel.AddComponent<puzzle_menu_handler>();
        child(button("back", 8f, -2f), panel).AddComponent<puzzle_back>();
        GameObject start = button("start", 0f, -4f);
        // This is the one puzzle_start, on "start", and every picker is linked to it.
        puzzle_start p = start.AddComponent<puzzle_start>();
        for (int i = 0; i < 25; i++)
        {
            puzzle_picker picker = level_picker(i).AddComponent<puzzle_picker>();
            // The level is written as two digits, from "01" for i = 0 up to "25".
            picker.level_select = (i + 1).ToString("00");
            picker.p = p;
        }
    }

    static void challenge_menu()
    {
        GameObject panel = level_panel();
        panel.AddComponent<challenge_menu_handler>();
        // The challenge panel has one more label than the puzzle panel.
        child(label("type_label", 10f, 2.5f, ""), panel);
        GameObject start = button("start", 0f, -4f);
        challenge_start p = start.AddComponent<challenge_start>();
        for (int i = 0; i < 15; i++)
        {
            // There are 15 pickers here, levels 01 to 15, in the same grid as the puzzle pickers.
            challenge_picker picker = level_picker(i).AddComponent<challenge_picker>();
            picker.level_select = (i + 1).ToString("00");
            picker.p = p;
        }
    }

    static void puzzle()
    {
        board_parts();
        // Levels count with a plain moves_handler starting from "0" instead of a mode's own
        // counter.
        child(label("moves", 0f, 3f, "0"), GameObject.Find("moves_background")).AddComponent<moves_handler>();
        label("objective", 0f, 5f, "").AddComponent<puzzle_objective>();
        label("puzzle_best", 0f, 4.3f, "").AddComponent<puzzle_highscore>();
        button("puzzle_restart", 2.5f, -5.5f).AddComponent<puzzle_restart>();
        tiles<tile_p>();
        puzzle_master master = obj("background", 0f, 0f).AddComponent<puzzle_master>();
        // All five rows get the same five-character value. A level's rows can be given with set,
        // for example "set background puzzle_master tiles_row_2 VALUE".
        master.tiles_row_0 = master.tiles_row_1 = master.tiles_row_2 = master.tiles_row_3 = master.tiles_row_4 = "NNNNN";
    }

    static void challenge()
    {
        board_parts();
        child(label("moves", 0f, 3f, "0"), GameObject.Find("moves_background")).AddComponent<moves_handler>();
        // This same handler is linked into the controller below.
        mixmatch_handler mixmatch = label("mixmatch", 0f, 4.3f, "0").AddComponent<mixmatch_handler>();
        label("objective", 0f, 5f, "").AddComponent<challenge_objective>();
        button("challenge_restart", 2.5f, -5.5f).AddComponent<challenge_restart>();
        tiles<tile_c>();
        challenge_mixmatch master = obj("background", 0f, 0f).AddComponent<challenge_mixmatch>();
        // As in puzzle(), the five rows share one value.
        master.black_tiles_row_0 = master.black_tiles_row_1 = master.black_tiles_row_2 = master.black_tiles_row_3 = master.black_tiles_row_4 = "00000";
        master.mixmatch = mixmatch;
        // An open board: every primary is dealt and every colour may mix and match
        foreach (System.Reflection.FieldInfo field in typeof(challenge_mixmatch).GetFields())
        {
            // GetFields returns public fields only, and public bools with other names keep their
            // default.
            if (field.FieldType == typeof(bool) && (field.Name.StartsWith("add_") || field.Name.StartsWith("can_"))) field.SetValue(master, true);
        }
    }

    static void stars()
    {
        // Unlike level_panel's stars, these get no sprite name.
        for (int i = 1; i <= 3; i++) obj("star_" + i, -1.1f + 1.1f * (i - 1), 2f).AddComponent<UISprite>();
        label("score", 0f, 1f, "");
    }

    static void puzzle_rating()
    {
        stars();
        label("tip", 0f, 4f, "").AddComponent<puzzle_rating_screen>();
        button("puzzle_next", 1.5f, -2f).AddComponent<puzzle_next>();
        button("puzzle_restart", -1.5f, -2f).AddComponent<puzzle_restart>();
        button("puzzle_button", -1.5f, -4f).AddComponent<puzzle_button>();
        button("menu_button", 1.5f, -4f).AddComponent<menu_button>();
    }

    static void rating()
    {
        stars();
        label("tip", 0f, 4f, "").AddComponent<rating_screen>();
        // Only this rating screen adds a challenge_score, on a "result" label.
        label("result", 0f, 0f, "").AddComponent<challenge_score>();
        button("challenge_next", 1.5f, -2f).AddComponent<challenge_next>();
        button("challenge_restart", -1.5f, -2f).AddComponent<challenge_restart>();
        button("menu_button", 0f, -4f).AddComponent<menu_button>();
    }

    // What both tutorials hold besides their tiles and controller
    static void tutorial_parts()
    {
        // Unlike board_parts, this makes no backgrounds, pause, drop-down or menu button, and the
        // labels get no handlers.
        label("tutorial_text", 0f, 4.5f, "");
        label("score", -2f, 3f, "0");
        label("multiplier", 2f, 3f, "1");
        label("next_label", 2f, -5f, "Next");
        sound("mix_sound");
        sound("match_sound");
        GameObject particles = obj("particle_system", 0f, 0f);
        particles.AddComponent<ParticleSystem>();
        particles.AddComponent<particle_handler>();
    }

    static void tutorial()
    {
        tutorial_parts();
        GameObject hint = sprite("hint_arrow", 0f, -4.5f);
        // The hint arrow starts hidden and the highlight starts as fully transparent green.
        hint.GetComponent<SpriteRenderer>().enabled = false;
        GameObject glow = sprite("next_highlight", 2f, -5f);
        glow.GetComponent<SpriteRenderer>().color = new Color(0f, 1f, 0f, 0f);
        sprite("skip", -2f, -5f).AddComponent<BoxCollider>();
        // The object just made is found by name again to add the exit script.
        GameObject.Find("skip").AddComponent<exit_tutorial>();
        tiles<tile_t>();
        // Here "background" is a button, so taps on it reach the tutorial. The arrow and highlight
        // components are added to their objects and linked into the lesson.
        tutorial lesson = button("background", 0f, 0f).AddComponent<tutorial>();
        lesson.hint_arrow = hint.AddComponent<arrow>();
        lesson.next_highlight = glow.AddComponent<highlight>();
    }

    static void endless_tutorial()
    {
        tutorial_parts();
        sprite("skip", -2f, -5f).AddComponent<BoxCollider>();
        GameObject.Find("skip").AddComponent<exit_tutorial_e>();
        tiles<tile_te>();
        // The endless tutorial has no hint arrow or highlight.
        button("background", 0f, 0f).AddComponent<tutorial_endless>();
    }

    static void credits()
    {
        // The credits lived in Unity's scene, which is not here: placeholder text
        label("credits_text", 0f, -6f, "Credits\nThanks for playing!").AddComponent<scroll_menu>();
        // A tappable object at the origin carries menu_listener.
        button("credits_tap", 0f, 0f).AddComponent<menu_listener>();
    }

    static void iap()
    {
        // show prints the newline between name and description as a space.
        label("offer", 0f, 1f, iap_assets.FULL_GAME_UNLOCK.Name + "\n" + iap_assets.FULL_GAME_UNLOCK.Description).AddComponent<get_it_script>();
        button("menu_button", 0f, -4f).AddComponent<menu_button>();
    }

    static void iap_purchased()
    {
        label("purchased", 0f, 1f, "Owned: " + iap_assets.FULL_GAME_UNLOCK.Name);
        button("menu_button", 0f, -4f).AddComponent<menu_button>();
    }
}
