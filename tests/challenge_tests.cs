/*
 * Runs challenge mode end to end: the stage menu and its locks, stage rules set at run time, the
 * way each rule ends a stage, the rating screen, the best kept per stage, and challenge_details
 * star limits. stage opens stage 01 from the menu and then sends each rule to run as a "set"
 * command. In the strings below a rule names an object, a component, a field and a value. Stage
 * results are kept in prefs as strings: a best starting with "m" for moves and "s" for score, and
 * a challenge_score such as "Moves: 7" or "Score: 120".
 */
using System.IO;
using UnityEngine;
using Xunit;

public class challenge_tests
{
    static readonly string[] turns = { "swipe left", "swipe down", "swipe right", "swipe up" };

    // Opens stage 01 from the menu with the rules a stage's scene would hold
    static game stage(game g, params string[] rules)
    {
        // start must be clicked after level_01 is picked. Without a pick, start leaves the menu
        // open, as the first test shows.
        g.run("click challenge_button", "click level_01", "click start");
        foreach (string rule in rules) g.run("set " + rule);
        return g;
    }

    static void playOut(game g, int most)
    {
        // The swipe cap keeps a stage that never ends from looping. The loop stops as soon as the
        // scene is no longer challenge_01.
        for (int swipes = 0; g.scene == "challenge_01" && swipes < most; swipes++) g.run(turns[swipes % 4], "wait 0.4");
    }

    [Fact]
    public void the_menu_opens_stages_in_order_and_start_loads_the_picked_one()
    {
        game g = new game();
        // Clicking start with no stage picked keeps the menu open.
        g.run("click challenge_button", "click start");
        Assert.Equal("challenge_menu", g.scene);
        Assert.Contains("level_02 can't be tapped", g.run("click level_02"));
        // The stage labels are checked 1 s after level_01 is picked. With no stored best, the
        // third star shows the blank sprite.
        g.run("click level_01", "wait 1");
        Assert.Equal("level_label: \"Stage 1: Seeing Red\" at 0,3", g.line("level_label"));
        Assert.Equal("type_label: \"Moves\" at 0,2.5", g.line("type_label"));
        Assert.Equal("description: \"Match 10 sets of red tiles in the fewest moves possible.\" at 0,2", g.line("description"));
        Assert.Equal("star_1: sprite star_blank at -1.1,0", g.line("star_1"));

        // A stored best of 40 moves for stage 01 lights the third star, and it also opens
        // level_02, which then loads challenge_02 and records "02" as the active stage.
        File.WriteAllText(g.prefs, "challenge_01_score\ts\tm40\n");
        g = new game(g.prefs);
        g.run("click challenge_button", "click level_01", "wait 1");
        Assert.Equal("star_3: sprite star at 1.1,0", g.line("star_3"));
        g.run("click level_02", "click start");
        Assert.Equal("challenge_02", g.scene);
        Assert.Equal("02", PlayerPrefs.GetString("active_challenge"));
    }

    [Fact]
    public void a_match_count_stage_runs_to_its_rating()
    {
        // In match mode with a target of 2, only red tiles added, and each match counted, the
        // stage ends on the rating screen.
        game g = stage(new game(), "background challenge_mixmatch match_mode true", "background challenge_mixmatch match_target 2",
            "mixmatch mixmatch_handler match_increment true", "mixmatch mixmatch_handler match_mode true",
            "background challenge_mixmatch add_yellow false", "background challenge_mixmatch add_blue false");
        playOut(g, 100);
        Assert.Equal("rating", g.scene);
        string moves = PlayerPrefs.GetString("challenge_score");
        Assert.StartsWith("Moves: ", moves);
        // Substring(7) drops the seven characters of "Moves: ", so "Moves: 12" must be stored as
        // the best "m12".
        Assert.Equal("m" + moves.Substring(7), PlayerPrefs.GetString("challenge_01_score"));
        Assert.Equal("result: \"" + moves + "\" at 0,0", g.line("result"));
        Assert.Equal("star_3: sprite star at 1.1,2", g.line("star_3"));
        Assert.StartsWith("tip: \"", g.line("tip"));
    }

    [Fact]
    public void a_moves_stage_ends_when_its_moves_run_out()
    {
        // With 3 starting moves that count down, two swipes leave the stage running and the third
        // ends it. A moves stage records a score ("Score: " and an "s" best).
        game g = stage(new game(), "background challenge_mixmatch moves_mode true", "moves moves_handler starting_moves 3",
            "moves moves_handler decrease_mode true");
        Assert.Equal("moves: \"3\" at 0,3", g.line("moves"));
        g.run("swipe left", "wait 0.4", "swipe right", "wait 0.4");
        Assert.Equal("challenge_01", g.scene);
        g.run("swipe left", "wait 0.4");
        Assert.Equal("rating", g.scene);
        Assert.StartsWith("Score: ", PlayerPrefs.GetString("challenge_score"));
        Assert.StartsWith("s", PlayerPrefs.GetString("challenge_01_score"));
    }

    [Fact]
    public void next_waits_a_second_and_restart_two()
    {
        game g = stage(new game());
        // With no rules set, a single swipe ends the stage.
        g.run("swipe left", "wait 0.4");
        Assert.Equal("rating", g.scene);
        // At 0.5 s on the rating screen, both next and restart are ignored. At 1.5 s restart is
        // still ignored, and at 2.5 s it reloads the stage.
        g.run("wait 0.5", "click challenge_next", "click challenge_restart");
        Assert.Equal("rating", g.scene);
        g.run("wait 1", "click challenge_restart");
        Assert.Equal("rating", g.scene);
        g.run("wait 1", "click challenge_restart");
        Assert.Equal("challenge_01", g.scene);
        // Restarting from the pause menu must put timeScale back to 1.
        g.run("wait 2.1", "click m_pause", "click challenge_restart");
        Assert.Equal(1f, Time.timeScale);
        // 0.4 s plus 1.1 s is past the one-second wait, so next opens stage 02 and records it as
        // active.
        g.run("swipe left", "wait 0.4", "wait 1.1", "click challenge_next");
        Assert.Equal("challenge_02", g.scene);
        Assert.Equal("02", PlayerPrefs.GetString("active_challenge"));
    }

    [Fact]
    public void each_rule_ends_its_stage_and_records_its_result()
    {
        string[][] rules =
        {
            new[] { "background challenge_mixmatch score_target true", "background challenge_mixmatch target 100" },
            new[] { "background challenge_mixmatch multiplier_mode true", "background challenge_mixmatch multiplier_target 2", "mixmatch mixmatch_handler mix_increment true" },
            new[] { "background challenge_mixmatch multiplier_mode true", "background challenge_mixmatch multiplier_decrease true",
                "background challenge_mixmatch multiplier_target 3", "mixmatch mixmatch_handler mix_increment true" },
            new[] { "background challenge_mixmatch tile_target_mode true", "background challenge_mixmatch target_orange true",
                "background challenge_mixmatch target_purple true", "background challenge_mixmatch target_green true", "mixmatch mixmatch_handler mixes 1" },
        };
        // Each rule set must survive the first swipe, unlike the empty stage, which ends on it. It
        // must then reach the rating screen within 200 swipes with a moves result.
        foreach (string[] rule in rules)
        {
            game g = stage(new game(), rule);
            g.run("swipe left", "wait 0.4");
            Assert.Equal("challenge_01", g.scene);
            playOut(g, 200);
            Assert.Equal("rating", g.scene);
            Assert.StartsWith("Moves: ", PlayerPrefs.GetString("challenge_score"));
        }

        // A mix-count stage without multiplier mode ends on a full board and records its peak
        game m = stage(new game(), "mixmatch mixmatch_handler mix_increment true", "background challenge_mixmatch can_match false",
            "background challenge_mixmatch can_mix_orange false", "background challenge_mixmatch can_mix_purple false");
        // peak keeps the highest multiplier label seen while the stage runs. The stored result
        // must name that peak, not the last value shown.
        int peak = 1;
        for (int swipes = 0; m.scene == "challenge_01" && swipes < 400; swipes++)
        {
            m.run(turns[swipes % 4], "wait 0.4");
            if (m.scene == "challenge_01") peak = System.Math.Max(peak, int.Parse(m.line("multiplier").Split('"')[1]));
        }
        Assert.Equal("Max Multiplier: " + peak, PlayerPrefs.GetString("challenge_score"));
    }

    [Fact]
    public void the_best_is_kept_in_the_right_direction()
    {
        game g = new game();
        // A stored best of 1 move cannot be beaten, so a match-target-1 run must leave "m1" in
        // place.
        File.WriteAllText(g.prefs, "challenge_01_score\ts\tm1\n");
        g = stage(new game(g.prefs), "background challenge_mixmatch match_mode true", "background challenge_mixmatch match_target 1",
            "mixmatch mixmatch_handler match_increment true");
        playOut(g, 100);
        Assert.Equal("m1", PlayerPrefs.GetString("challenge_01_score"));

        // A stored score best of 999999 must survive a one-move score stage, since a higher score
        // is better.
        File.WriteAllText(g.prefs, "challenge_01_score\ts\ts999999\n");
        g = stage(new game(g.prefs), "background challenge_mixmatch moves_mode true", "moves moves_handler starting_moves 1", "moves moves_handler decrease_mode true");
        playOut(g, 5);
        Assert.Equal("s999999", PlayerPrefs.GetString("challenge_01_score"));

        File.WriteAllText(g.prefs, "challenge_01_score\ts\tm999\n");
        // The empty stage ends after one swipe, and 1 move is better than the stored 999, so the
        // best becomes "m1".
        g = stage(new game(g.prefs));
        playOut(g, 5);
        Assert.Equal("m1", PlayerPrefs.GetString("challenge_01_score"));
    }

    [Fact]
    public void star_limits_hold_at_their_edges()
    {
        game g = new game();
        challenge_details details = new challenge_details();
        // The stages and results are paired by index with the star counts. challenge_02 gives 3
        // stars up to 30 moves, 2 up to 45, and 1 from 46. challenge_05 gives 3 stars from 20000,
        // 2 from 12000, 1 at 11999, and 0 at a result of 0.
        string[] stages = { "challenge_02", "challenge_02", "challenge_02", "challenge_02", "challenge_05", "challenge_05", "challenge_05", "challenge_05", "challenge_05" };
        int[] results = { 30, 31, 45, 46, 20000, 19999, 12000, 11999, 0 };
        int[] stars = { 3, 2, 2, 1, 3, 2, 2, 1, 0 };
        for (int i = 0; i < results.Length; i++)
        {
            PlayerPrefs.SetString(stages[i] + "_score", "m" + results[i]);
            // false reads the stage's stored best and true reads challenge_score, and both must
            // give the same stars for each result.
            Assert.Equal(stars[i], details.getRating(stages[i], false));
            PlayerPrefs.SetString("challenge_score", "Moves: " + results[i]);
            Assert.Equal(stars[i], details.getRating(stages[i], true));
        }
    }
}
