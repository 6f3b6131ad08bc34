// Stand-in for the Soomla store: the asset types iap_assets uses, SoomlaStore.Initialize and StoreInventory.
// A billing stand-in: nothing is ever bought here, every balance is 0 unless a test's own call gives an item.
using System.Collections.Generic;

namespace Soomla.Store
{
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public class VirtualItem
    {
        public string Name, Description, ItemId;
        public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
    }

    public class VirtualGood : VirtualItem
    {
        public PurchaseType PurchaseType;
        public VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
    }

    public class LifetimeVG : VirtualGood
    {
        public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCurrencyPack : VirtualItem
    {
        public VirtualCurrencyPack(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    public class VirtualCategory { }

    public class PurchaseType { }

    public class PurchaseWithMarket : PurchaseType
    {
        public MarketItem MarketItem;
        public PurchaseWithMarket(MarketItem marketItem) { MarketItem = marketItem; }
    }

    public class MarketItem
    {
        public enum Consumable { NONCONSUMABLE, CONSUMABLE, SUBSCRIPTION }
        public string ProductId;
        public Consumable consumable;
        public double Price;
        public MarketItem(string productId, Consumable consumable, double price) { ProductId = productId; this.consumable = consumable; Price = price; }
    }

    public class VirtualItemNotFoundException : System.Exception
    {
        public VirtualItemNotFoundException(string itemId) : base("No virtual item with id " + itemId) { }
    }

    public static class SoomlaStore
    {
        /// <summary>
        /// Here only goods are registered, each at balance 0 unless already present; currencies,
        /// packs, categories and the version are not read and no market billing starts. Soomla's
        /// Initialize, by contrast, takes in the whole asset set and sets up the platform store.
        /// </summary>
        public static void Initialize(IStoreAssets assets)
        {
            foreach (VirtualGood good in assets.GetGoods())
            {
                if (!StoreInventory.balances.ContainsKey(good.ItemId)) StoreInventory.balances[good.ItemId] = 0;
            }
        }
    }

    public static class StoreInventory
    {
        internal static Dictionary<string, int> balances = new Dictionary<string, int>();

        public static int GetItemBalance(string itemId)
        {
            int balance;
            if (!balances.TryGetValue(itemId, out balance)) throw new VirtualItemNotFoundException(itemId);
            return balance;
        }

        // No purchase flow exists here: only a test's own call gives or takes an item
        public static void GiveItem(string itemId, int amount) { balances[itemId] = GetItemBalance(itemId) + amount; }
        public static void TakeItem(string itemId, int amount) { balances[itemId] = GetItemBalance(itemId) - amount; }
    }
}

namespace Soomla { }
