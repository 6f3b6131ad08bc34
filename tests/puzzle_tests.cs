/*
 * Plays puzzle levels by opening puzzle 01 from the menu and overwriting its five background rows
 * with test layouts, then swiping and reading the board from the last five lines of `show`. The
 * tests cover the level menu's locking, the rating scene and its saved scores, star edges,
 * sliding, colour mixing and the multiplier. Going by the first layout test, "r" lays a red tile
 * and "N" an empty cell.
 */
using UnityEngine;
using Xunit;
using System.IO;

public class puzzle_tests
{
    static game level(params string[] rows) { return lay(new game(), rows); }

    // Opens puzzle 01 from the menu and lays out its rows, as the level's scene would
    static game lay(game g, params string[] rows)
    {
        g.run("click puzzle_button", "click level_01", "click start");
        // Rows not given are filled with NNNNN, so a layout of one row still clears the other
        // four.
        for (int i = 0; i < 5; i++) g.run("set background puzzle_master tiles_row_" + i + " " + (i < rows.Length ? rows[i] : "NNNNN"));
        return g;
    }

    static string row(game g, int index)
    {
        string[] lines = g.show().TrimEnd().Split('\n');
        // The board is printed last, so its five rows are the last five lines, counted from the
        // top.
        return lines[lines.Length - 5 + index];
    }

    static void solve(game g)
    {
        // Lays the one-swipe layout that a_level_solved_goes_to_its_rating shows reaching the
        // rating with one move.
        for (int i = 0; i < 5; i++) g.run("set background puzzle_master tiles_row_" + i + " " + (i == 0 ? "rrNNN" : "NNNNN"));
        g.run("swipe left", "wait 1");
    }

    [Fact]
    public void the_menu_opens_levels_in_order_and_fills_the_panel()
    {
        game g = new game();
        // Start does nothing before a level is picked, and level_02 is grey and refuses taps while
        // puzzle 01 has no score.
        g.run("click puzzle_button", "click start");
        Assert.Equal("puzzle_menu", g.scene);
        Assert.Equal("level_02: colour 0.5,0.5,0.5,1 at -1.1,4", g.line("level_02"));
        Assert.Contains("level_02 can't be tapped", g.run("click level_02"));
        g.run("click level_01", "wait 1");
        Assert.Equal("level_label: \"Puzzle 01\" at 0,3", g.line("level_label"));
        Assert.Equal("best_score: \"Not Completed\" at 0,1", g.line("best_score"));
        Assert.NotNull(g.line("arrow_back"));
        Assert.Null(g.line("arrow_left"));
        g.run("click back", "wait 1");
        Assert.Null(g.line("level_label"));
        Assert.NotNull(g.line("arrow_left"));
        Assert.Null(g.line("arrow_back"));

        // A saved score of m2 for puzzle 01 unlocks level_02 but not level_03, and turns the
        // panel's text into "Least Moves: 2".
        File.WriteAllText(g.prefs, "puzzle_01_score\ts\tm2\n");
        g = new game(g.prefs);
        g.run("click puzzle_button", "click level_02", "wait 1");
        Assert.Equal("level_label: \"Puzzle 02\" at 0,3", g.line("level_label"));
        Assert.DoesNotContain("[tap]", g.line("level_03"));
        g.run("click level_01");
        Assert.Equal("best_score: \"Least Moves: 2\" at 0,1", g.line("best_score"));
        Assert.Equal("star_3: sprite star at 1.1,0", g.line("star_3"));
        g.run("click start");
        Assert.Equal("puzzle_01", g.scene);
        Assert.Equal("01", PlayerPrefs.GetString("active_puzzle"));
        Assert.StartsWith("== puzzle_01 (banner shown)", g.show());
    }

    [Fact]
    public void a_level_solved_goes_to_its_rating()
    {
        game g = level("rrNNN", "NNNNN", "NNXNN");
        // The row prints a fixed-width cell per column, with a dot for an empty cell.
        Assert.Equal("| red(tile)           | red(tile)           | .                   | .                   | .                   |", row(g, 0));
        g.run("swipe left", "wait 1");
        Assert.Equal("puzzle_rating", g.scene);
        Assert.Equal("score: \"Moves: 1\" at 0,1", g.line("score"));
        Assert.Equal("star_3: sprite star at 1.1,2", g.line("star_3"));
        Assert.StartsWith("tip: \"", g.line("tip"));
        Assert.Equal("m1", PlayerPrefs.GetString("puzzle_01_score"));
    }

    [Fact]
    public void next_waits_a_second_and_restart_reloads_the_level()
    {
        game g = level("rrNNN");
        // Next pressed at once stays on the rating, and restart after one second reloads the
        // level.
        g.run("swipe left", "wait 1", "click puzzle_next");
        Assert.Equal("puzzle_rating", g.scene);
        g.run("wait 1", "click puzzle_restart");
        Assert.Equal("puzzle_01", g.scene);
        // Restarting from the pause menu must put the time scale back to 1.
        g.run("wait 1.1", "click m_pause", "click puzzle_restart");
        Assert.Equal(1f, Time.timeScale);
        solve(g);
        g.run("wait 1.1", "click puzzle_next");
        Assert.Equal("puzzle_02", g.scene);
        Assert.Equal("02", PlayerPrefs.GetString("active_puzzle"));
        solve(g);
        Assert.Equal("m1", PlayerPrefs.GetString("puzzle_02_score"));
        g.run("click puzzle_button");
        Assert.Equal("puzzle_menu", g.scene);
    }

    [Fact]
    public void the_fewest_moves_are_kept()
    {
        string prefs = null;
        // The three runs take three, one and two swipes on one shared prefs file; the best stays
        // m1 while puzzle_score holds the last run's "Moves: 2".
        foreach (string[] run in new[] { new[] { "swipe up", "swipe up", "swipe left" }, new[] { "swipe left" }, new[] { "swipe up", "swipe left" } })
        {
            game g = lay(new game(prefs), "rrNNN");
            prefs = g.prefs;
            foreach (string swipe in run) g.run(swipe, "wait 0.5");
            Assert.Equal("puzzle_rating", g.scene);
        }
        Assert.Equal("m1", PlayerPrefs.GetString("puzzle_01_score"));
        Assert.Equal("Moves: 2", PlayerPrefs.GetString("puzzle_score"));
    }

    [Fact]
    public void star_limits_hold_at_their_edges()
    {
        game g = new game();
        puzzle_details details = new puzzle_details();
        // Each move count and its expected stars sit at the same index: 4 gives 3 stars, 5 and 6
        // give 2, 7 gives 1 and 0 gives 0, checked through both the saved score and the current
        // score.
        int[] moves = { 0, 4, 5, 6, 7 };
        int[] stars = { 0, 3, 2, 2, 1 };
        for (int i = 0; i < moves.Length; i++)
        {
            PlayerPrefs.SetString("puzzle_06_score", "m" + moves[i]);
            Assert.Equal(stars[i], details.getRating("puzzle_06", false));
            PlayerPrefs.SetString("puzzle_score", "Moves: " + moves[i]);
            Assert.Equal(stars[i], details.getRating("puzzle_06", true));
        }
    }

    [Fact]
    public void a_black_tile_holds_still_and_stops_the_slide()
    {
        // Row 0's X prints as a black tile at column 1; the blue tile stops beside it on the left
        // swipe and reaches the far edge on the right.
        game g = level("NXNNb", "rNNNN");
        g.run("swipe left", "wait 0.5");
        Assert.Equal("| .                   | black(tile b)       | blue(tile)          | .                   | .                   |", row(g, 0));
        g.run("swipe right", "wait 0.5");
        Assert.Equal("| .                   | black(tile b)       | .                   | .                   | blue(tile)          |", row(g, 0));
    }

    [Fact]
    public void primaries_mix_by_the_table_and_matches_score_by_colour()
    {
        // Each layout pairs two tiles with the tile the left swipe must leave in the first column.
        string[,] mixes = { { "ryNNN", "orange(tile)" }, { "byNNN", "green(tile)" }, { "rbNNN", "purple(tile)" }, { "rgNNN", "brown(tile b)" },
            { "yoNNN", "light_orange(tile c)" }, { "goNNN", "green(tile)" } };
        for (int i = 0; i < mixes.GetLength(0); i++)
        {
            game g = level(mixes[i, 0], "XNNNN");
            g.run("swipe left", "wait 0.5");
            Assert.StartsWith("| " + mixes[i, 1], row(g, 0));
        }
        game match = level("ggNNN", "bNNNN");
        match.run("swipe left", "wait 0.5");
        // Two matching greens scored 300 with a blue tile elsewhere on the board.
        Assert.Equal("score: \"300\" at -2,3", match.line("score"));
    }

    [Fact]
    public void the_multiplier_rises_on_a_mix_then_falls_to_its_floor()
    {
        game g = level("ryNNN", "XNNNN");
        string[] seen = new string[4];
        for (int i = 0; i < 4; i++)
        {
            g.run("swipe left", "wait 0.5");
            seen[i] = g.line("multiplier");
        }
        // The first mix lifts the multiplier to 2, which holds for one more swipe and then drops
        // to 1 and stays there.
        Assert.Equal(new[] { "multiplier: \"2\" at 2,3", "multiplier: \"2\" at 2,3", "multiplier: \"1\" at 2,3", "multiplier: \"1\" at 2,3" }, seen);
    }
}
