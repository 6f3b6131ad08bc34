/*
 * Checks that the unlock item decides both Check_Purchase and whether a board scene shows the
 * banner. The item is given inside each test and taken back in a finally so later tests start
 * unpaid.
 */
using Soomla.Store;
using Xunit;

public class store_tests
{
    [Fact]
    public void check_purchase_is_false_unpaid_and_true_once_given()
    {
        game g = new game();
        iap_handler iap = g.find<iap_handler>("iap_master");
        Assert.False(iap.Check_Purchase());
        StoreInventory.GiveItem(iap_assets.FULL_GAME_UNLOCK_ITEM_ID, 1);
        try { Assert.True(iap.Check_Purchase()); }
        finally { StoreInventory.TakeItem(iap_assets.FULL_GAME_UNLOCK_ITEM_ID, 1); }
    }

    [Fact]
    public void the_banner_shows_on_a_board_unless_the_unlock_is_owned()
    {
        game g = new game();
        g.run("click moves_button");
        // The banner shows on a board only while the unlock is not owned, and it is hidden on the
        // menu.
        Assert.StartsWith("== moves (banner shown)", g.show());
        g.run("click menu_button");
        Assert.StartsWith("== menu (banner hidden)", g.show());
        StoreInventory.GiveItem(iap_assets.FULL_GAME_UNLOCK_ITEM_ID, 1);
        try
        {
            g.run("click moves_button");
            Assert.StartsWith("== moves (banner hidden)", g.show());
        }
        finally { StoreInventory.TakeItem(iap_assets.FULL_GAME_UNLOCK_ITEM_ID, 1); }
    }
}
