/*
 * Drives the main menu through the game harness and checks scene changes, saved-best labels, the
 * options toggles, the credits timing and the purchase-gated screens. Where saved state must carry
 * over, a second game is built on the first one's prefs file, which acts as a restart.
 */
using System.IO;
using Soomla.Store;
using Xunit;

public class menu_tests
{
    [Fact]
    public void each_mode_button_loads_its_scene()
    {
        game g = new game();
        // Each row pairs a button with the scene it must load, and the loop clicks back to the
        // menu after each so the next button is there to click.
        string[,] buttons = { { "moves_button", "moves" }, { "speed_button", "speed" }, { "puzzle_button", "puzzle_menu" },
            { "challenge_button", "challenge_menu" } };
        for (int i = 0; i < buttons.GetLength(0); i++)
        {
            g.run("click " + buttons[i, 0]);
            Assert.Equal(buttons[i, 1], g.scene);
            g.run("wait 0.1", "click menu_button");
            Assert.Equal("menu", g.scene);
        }
        g.run("click tutorial_button");
        Assert.Equal("tutorial", g.scene);
        // The two skip clicks together leave the tutorial; the first endless press opens the
        // endless tutorial, and only after that is skipped does the press reach endless itself.
        g.run("click skip", "click skip", "click endless_button");
        Assert.Equal("endless_tutorial", g.scene);
        g.run("click skip", "click skip", "click menu_button", "click endless_button");
        Assert.Equal("endless", g.scene);
    }

    [Fact]
    public void best_score_labels_show_the_saved_bests()
    {
        game g = new game();
        Assert.Equal("moves_best: \"0\" at 1.5,4", g.line("moves_best"));
        // Prefs lines are key, type and value separated by tabs; 12345 comes back grouped as
        // 12,345, and the absent endless key shows 0.
        File.WriteAllText(g.prefs, "highscore\ti\t12345\nhighscorespeed\ti\t77\n");
        g = new game(g.prefs);
        Assert.Equal("moves_best: \"12,345\" at 1.5,4", g.line("moves_best"));
        Assert.Equal("speed_best: \"77\" at 1.5,3", g.line("speed_best"));
        Assert.Equal("endless_best: \"0\" at 1.5,2", g.line("endless_best"));
    }

    [Fact]
    public void options_toggles_flip_the_setting_and_survive_a_restart()
    {
        game g = new game();
        Assert.Null(g.line("m_tog"));
        // The toggle squares are absent until options opens, and the mode buttons stay hidden
        // until tomenu_button is clicked.
        g.run("click options_button");
        Assert.Equal("m_tog: colour 1,0,0,1 at 11,1", g.line("m_tog"));
        Assert.Null(g.line("moves_button"));
        string heard = g.run("click music_toggle", "click sfx_toggle");
        Assert.Contains("sound: sound_source", heard);
        Assert.Contains("sound: ui_sound", heard);
        Assert.Equal("m_tog: colour 0,1,0,1 at 11,1", g.line("m_tog"));
        Assert.Equal("s_tog: colour 0,1,0,1 at 11,0", g.line("s_tog"));
        g.run("click tomenu_button");
        Assert.NotNull(g.line("moves_button"));

        // The restart keeps the sfx toggle green, and a second press on either toggle reports
        // sound off and turns it back.
        g = new game(g.prefs);
        g.run("click options_button");
        Assert.Equal("s_tog: colour 0,1,0,1 at 11,0", g.line("s_tog"));
        Assert.Contains("sound off: sound_source", g.run("click music_toggle"));
        Assert.Equal("m_tog: colour 1,0,0,1 at 11,1", g.line("m_tog"));
        Assert.Equal("sound off: ui_sound", g.run("click sfx_toggle").Trim());
    }

    [Fact]
    public void credits_scroll_and_a_tap_returns_only_after_two_seconds()
    {
        game g = new game();
        // A tap one second in is ignored while the text keeps rising; after 2.1 seconds in total
        // the tap returns to the menu.
        g.run("click credits_button", "wait 1");
        float y = g.y("credits_text");
        g.run("click credits_tap");
        Assert.Equal("credits", g.scene);
        Assert.True(g.y("credits_text") > y);
        g.run("wait 1.1", "click credits_tap");
        Assert.Equal("menu", g.scene);
    }

    [Fact]
    public void unlock_screens_follow_the_purchase()
    {
        game g = new game();
        Assert.Equal("endless_button: colour 0.7,0.7,0.7,1 [tap] at -1,2", g.line("endless_button"));
        g.run("click noads_button");
        Assert.Equal("iap", g.scene);
        Assert.NotNull(g.line("offer"));
        // Ownership outlives the game object, so the new game built below still reaches
        // iap_purchased, and the finally takes the item back for later tests.
        StoreInventory.GiveItem(iap_assets.FULL_GAME_UNLOCK_ITEM_ID, 1);
        try
        {
            g.run("click menu_button");
            Assert.NotEqual("endless_button: colour 0.7,0.7,0.7,1 [tap] at -1,2", g.line("endless_button"));
            g.run("click noads_button");
            Assert.Equal("iap_purchased", g.scene);
            g = new game();
            g.run("click noads_button");
            Assert.Equal("iap_purchased", g.scene);
        }
        finally { StoreInventory.TakeItem(iap_assets.FULL_GAME_UNLOCK_ITEM_ID, 1); }
    }
}
