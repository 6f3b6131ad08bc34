using Soomla;

namespace Soomla.Store
{
    /// <summary>
    /// Soomla store definition with no currencies and a single lifetime good that unlocks endless
    /// mode and removes ads.
    /// </summary>
    public class iap_assets : IStoreAssets
    {
        /** Static Final Members **/
        public const string FULL_GAME_UNLOCK_ITEM_ID = "full_unlock_id";

        /** Static Members **/
        public static VirtualGood FULL_GAME_UNLOCK = new LifetimeVG (
            "Unlock Endless Mode and Disable Ads", 							// name
            "This upgrade will unlock Endless mode and disable all advertisments in game.", // description
            FULL_GAME_UNLOCK_ITEM_ID, 		// item id
            new PurchaseWithMarket(new MarketItem(FULL_GAME_UNLOCK_PRODUCT_ID, MarketItem.Consumable.NONCONSUMABLE, 1.19))
        );

        /// <summary>
        /// This must match the product id set up in the app store. It is a const, so the static
        /// good declared above can use it even though it is declared later.
        /// </summary>
        public const string FULL_GAME_UNLOCK_PRODUCT_ID = "full_game_unlock";

        /**
        * @return the version of the asset schema, which is used in the
        *    storage to identify the current schema.
        */
        public int GetVersion() {
            // Soomla uses this to identify the stored asset schema. Raise it whenever the goods
            // change.
            return 1;
        }

        /**
        * @return the virtual currencies managed by the game store
        */
        public VirtualCurrency[] GetCurrencies() {
            return new VirtualCurrency[]{};
        }

        /**
        * @return the virtual goods managed by the game store
        */
        public VirtualGood[] GetGoods() {
            // The only good. As a non-consumable lifetime item, it is owned once and keeps
            // counting as owned.
            return new VirtualGood[]{FULL_GAME_UNLOCK};
        }

        /**
        * @return the virtual currency packs managed by the game store
        */
        public VirtualCurrencyPack[] GetCurrencyPacks() {
            return new VirtualCurrencyPack[]{};
        }

        /**
        * @return the virtual goods categories managed by the game store
        */
        public VirtualCategory[] GetCategories() {
            return new VirtualCategory[]{};
        }
    }
}
