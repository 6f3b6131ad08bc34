/*
 * Runs the board modes (moves, speed, endless) end to end through the game host. Each test builds
 * a game, feeds run a list of commands such as clicks, swipes, keys and waits, and then checks the
 * scene name, single text lines from line, the board text from show, and values read back from
 * PlayerPrefs. playOut cycles the four swipe directions until the run leaves its board scene or
 * hits a cap. Tests that need an earlier record write a prefs file in the key, type, value tab
 * format that PlayerPrefs.load reads, then build a fresh game on that file.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class board_tests
{
    /// <summary>
    /// Swipes are taken from this list in turn, so any four swipes in a row cover every direction
    /// once.
    /// </summary>
    static readonly string[] turns = { "swipe left", "swipe down", "swipe right", "swipe up" };

    // Swipes round and round until the run leaves the board; gives the number of swipes
    static int playOut(game g, string board, int most)
    {
        // The cap most stops a run that never leaves its board. The count is taken after each
        // swipe, so it includes the swipe that ended the run.
        int swipes = 0;
        while (g.scene == board && swipes < most) g.run(turns[swipes++ % 4], "wait 0.4");
        return swipes;
    }

    [Fact]
    public void moves_run_counts_down_to_its_result_screen_and_keeps_the_best()
    {
        game g = new game();
        // The first game only supplies a prefs path. Writing an int best of 999999 there and
        // building a second game on that file starts the run with a record that a short moves run
        // cannot beat.
        File.WriteAllText(g.prefs, "highscore\ti\t999999\n");
        g = new game(g.prefs);
        g.run("click moves_button");
        string board = g.show();
        // Splitting on "(tile)" gives one more piece than there are matches, so this checks that a
        // new board starts with exactly two tiles.
        Assert.Equal(2, board.Split("(tile)").Length - 1);
        g.run("swipe left", "wait 0.4");
        // The counter starts at 100 (the desktop test shows this before a move), so one swipe
        // brings it to 99.
        Assert.Equal("moves: \"99\" at 0,3", g.line("moves"));
        playOut(g, "moves", 200);
        Assert.Equal("hs-moves", g.scene);
        // The best label still shows the stored record, because this run scored less than it.
        Assert.Equal("hs: \"999,999\" at 0,3", g.line("hs"));
        // The final score label must match lasthighscore grouped by thousands, the same "n0"
        // format the labels use.
        Assert.Equal(PlayerPrefs.GetInt("lasthighscore").ToString("n0"), g.line("fs").Split('"')[1]);
        Assert.EndsWith(" s\" at 0,2", g.line("tt"));
        Assert.StartsWith("== hs-moves (banner hidden)", g.show());
    }

    [Fact]
    public void the_desktop_build_moves_by_arrow_keys_not_swipes()
    {
        // On WindowsPlayer a swipe leaves the counter at 100, and only an arrow key spends a move.
        game g = new game(null, RuntimePlatform.WindowsPlayer);
        g.run("click moves_button", "swipe left", "wait 0.4");
        Assert.Equal("moves: \"100\" at 0,3", g.line("moves"));
        g.run("key left", "wait 0.4");
        Assert.Equal("moves: \"99\" at 0,3", g.line("moves"));
    }

    [Fact]
    public void speed_run_ends_when_the_clock_runs_out()
    {
        game g = new game();
        g.run("click speed_button", "swipe left", "wait 0.4", "swipe right", "wait 0.4");
        Assert.Equal("speed", g.scene);
        // addSecond is called straight on the clock's handler. Once 2.5 s have passed, the label's
        // top gradient must be white.
        g.find<time_handler>("time").addSecond();
        g.run("wait 2.5");
        Assert.Equal(Color.white, g.find<UILabel>("time").gradientTop);
        // 65 s is more than the 60 s the clock starts from (the restart below shows 60), so the
        // run must end on its result screen.
        g.run("wait 65");
        Assert.Equal("hs-speed", g.scene);
        // tt reads 2, the two swipes made in this run.
        Assert.Equal("tt: \"2\" at 0,2", g.line("tt"));
        // On a first run the best and the final score show the same value.
        Assert.Equal(g.line("fs").Split('"')[1], g.line("hs").Split('"')[1]);
    }

    [Fact]
    public void endless_run_leaves_stone_tiles_and_ends_on_a_full_board()
    {
        game g = new game();
        // The endless board opens only after two clicks on skip.
        g.run("click endless_button", "click skip", "click skip");
        Assert.Equal("endless", g.scene);
        bool stone = false;
        for (int swipes = 0; g.scene == "endless" && swipes < 600; swipes++)
        {
            g.run(turns[swipes % 4], "wait 0.4");
            // The board is checked for a grey "tile b" on every fifth swipe, and only while the
            // run is still on the board.
            if (g.scene == "endless" && swipes % 5 == 0) stone |= g.show().Contains("grey(tile b)");
        }
        Assert.True(stone);
        Assert.Equal("hs-endless", g.scene);
        // The tm label must equal the totalmoves pref formatted with thousands separators.
        Assert.Equal(PlayerPrefs.GetInt("totalmoves").ToString("n0"), g.line("tm").Split('"')[1]);
    }

    [Fact]
    public void pause_freezes_the_board_and_the_clock_until_tapped_again()
    {
        game g = new game();
        // The pause click sets timeScale to 0 and turns the button red, as the next asserts check.
        g.run("click speed_button", "wait 1", "click m_pause");
        Assert.Equal(0f, Time.timeScale);
        string clock = g.line("time");
        Assert.Equal("m_pause: colour 1,0,0,1 [tap] at 2.8,5.5", g.line("m_pause"));
        string board = g.show();
        g.run("swipe left", "wait 2");
        Assert.Equal(clock, g.line("time"));
        // Only the part of the board text from its first '|' on is compared, so a swipe and 2 s of
        // waiting while paused must leave the tiles unchanged.
        Assert.Equal(board.Substring(board.IndexOf('|')), g.show().Substring(board.IndexOf('|')));
        g.run("click m_pause", "wait 2");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("m_pause: colour 1,1,1,1 [tap] at 2.8,5.5", g.line("m_pause"));
        Assert.NotEqual(clock, g.line("time"));
        // Restarting while paused reloads the speed scene with timeScale back at 1 and the clock
        // back at 60.
        g.run("click m_pause", "click restart_button");
        Assert.Equal("speed", g.scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("time: \"60\" at 0,3", g.line("time"));
    }

    [Fact]
    public void the_drop_down_tab_slides_down_holds_and_slides_back()
    {
        game g = new game();
        g.run("click moves_button", "click drop_down", "wait 1");
        // After 1 s the tab has slid m_pause down from 5.5 to 4.5 and score from 3 to 2.75.
        Assert.Equal(4.5f, g.y("m_pause"));
        Assert.Equal(2.75f, g.y("score"));
        g.run("wait 1.9");
        // At 2.9 s in, the tab still holds its low position. By 4.9 s it is back at 5.5 and 3.
        Assert.Equal(4.5f, g.y("m_pause"));
        g.run("wait 2");
        Assert.Equal(5.5f, g.y("m_pause"));
        Assert.Equal(3f, g.y("score"));
    }

    [Fact]
    public void result_screens_share_the_score_with_a_screenshot()
    {
        game g = new game();
        // 61 s with no swipe ends the speed run with a score of 0. That is a first record, so both
        // shares say "new high score".
        g.run("click speed_button", "wait 61");
        // The 1.1 s waits come between the share clicks, and each share prints its text and the
        // image size.
        string shared = g.run("click facebook_button_s", "wait 1.1", "click twitter_button_s", "wait 1.1");
        Assert.Contains("share facebook: I just got a new high score of 0 in Speed mode", shared);
        Assert.Contains("share twitter: I just got a new high score of 0 in Speed mode", shared);
        // A stored best of 5000 is above the 0 just scored, so the share text switches to "reached
        // a score".
        PlayerPrefs.SetInt("highscorespeed", 5000);
        Assert.Contains("share twitter: I just reached a score of 0 in Speed mode", g.run("click twitter_button_s", "wait 1.1"));
        File.Delete("screenshot.png");
        // 4320x7680 is the stubbed 720x1280 screen times 6, so the "a" key must capture at a super
        // size of 6.
        Assert.Contains("screenshot: screenshot.png 4320x7680", g.run("key a"));
        Assert.True(File.Exists("screenshot.png"));
    }

    [Fact]
    public void sounds_play_only_while_sfx_is_on()
    {
        game g = new game();
        g.run("click moves_button");
        // sfx has not been set, so GetInt reads 0 and four swipes must play no sound whose name
        // starts with m.
        string quiet = g.run("swipe left", "wait 0.4", "swipe right", "wait 0.4", "swipe left", "wait 0.4", "swipe right", "wait 0.4");
        Assert.DoesNotContain("sound: m", quiet);
        PlayerPrefs.SetInt("sfx", 1);
        string heard = "";
        // Once sfx is set to 1, up to 40 swipes are tried until a match sound is printed.
        for (int i = 0; i < 40 && !heard.Contains("sound: match_sound"); i++) heard += g.run(turns[i % 4], "wait 0.4");
        Assert.Contains("sound: match_sound", heard);
        int emitted = g.find<ParticleSystem>("particle_system").emitted;
        // The particle count must have grown, and only in amounts that keep it a multiple of 5.
        Assert.True(emitted > 0 && emitted % 5 == 0);
    }
}
