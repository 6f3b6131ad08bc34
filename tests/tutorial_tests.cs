/*
 * Plays the tutorial and the endless tutorial through the harness, checking the hints they show,
 * the double-tap skip and the prefs keys that record completion.
 */
using UnityEngine;
using Xunit;

public class tutorial_tests
{
    [Fact]
    public void the_tutorial_plays_through_to_the_menu()
    {
        game g = new game();
        g.run("click tutorial_button");
        Assert.StartsWith("tutorial_text: \"Welcome", g.line("tutorial_text"));
        bool arrow = false, turned = false, dimmed = false, pulsed = false;
        // The cap of 40 rounds ends the loop if the tutorial never leaves, so the menu assertion
        // fails instead of hanging.
        for (int i = 0; i < 40 && g.scene == "tutorial"; i++)
        {
            g.run("click background", "wait 0.6");
            if (g.scene != "tutorial") break;
            string hint = g.line("hint_arrow");
            arrow |= hint != null;
            // The flags only need to be true at some round: a hint arrow seen, the arrow turned 90
            // at 0,-4.5, the next label dimmed below 0.2 alpha and the highlight above 0.2.
            turned |= hint != null && hint.EndsWith("turned 90 at 0,-4.5");
            dimmed |= g.find<UILabel>("next_label").gradientTop.a < 0.2f;
            pulsed |= g.find<SpriteRenderer>("next_highlight").color.a > 0.2f;
            g.run("swipe left", "wait 0.6", "swipe up", "wait 0.6");
        }
        Assert.Equal("menu", g.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_complete"));
        Assert.Equal("True True True True", arrow + " " + turned + " " + dimmed + " " + pulsed);
    }

    [Fact]
    public void skip_takes_a_double_tap()
    {
        game g = new game();
        g.run("click tutorial_button", "click skip");
        SpriteRenderer skip = g.find<SpriteRenderer>("skip");
        Assert.True(skip.color.g == 1f && skip.color.r < 0.1f);
        // After 2.1 seconds the click leaves the tutorial running with no key saved, while one
        // second later a click returns to the menu and saves it.
        g.run("wait 2.1", "click skip");
        Assert.Equal("tutorial", g.scene);
        Assert.False(PlayerPrefs.HasKey("tutorial_complete"));
        g.run("wait 1", "click skip");
        Assert.Equal("menu", g.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorial_complete"));
    }

    [Fact]
    public void the_endless_tutorial_makes_a_stone_tile_and_leads_to_endless()
    {
        game g = new game();
        g.run("click endless_button", "click background", "wait 0.5");
        Assert.Contains("brown(tile b)", g.show());
        g.run("click background");
        Assert.False(PlayerPrefs.HasKey("endless_tutorial"));
        g.run("swipe right", "wait 1");
        // After the swipe, at least one tagged tile with x below 10 is coloured 0.45 grey.
        Assert.Contains(GameObject.FindGameObjectsWithTag("tile"), t => t.transform.position.x < 10f && t.GetComponent<SpriteRenderer>().color == new Color(0.45f, 0.45f, 0.45f));
        Assert.Equal("score: \"100\" at -2,3", g.line("score"));
        g.run("click background", "wait 0.5", "click background");
        Assert.Equal("endless", g.scene);
        Assert.Equal(1, PlayerPrefs.GetInt("endless_tutorial"));
        g.run("click menu_button", "click endless_button");
        Assert.Equal("endless", g.scene);
    }
}
