// Stand-in for the Soomla store SDK (Soomla.Store), a billing service: it keeps the goods and their
// balances. The market answers unpaid, and changes nothing, unless a test's own call sets MarketPays.
using System;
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

    public abstract class PurchaseType
    {
    }

    public class PurchaseWithMarket : PurchaseType
    {
        /// <summary>
        /// This stub drops the product id and price, whereas the real class keeps them as the
        /// good's market item.
        /// </summary>
        public PurchaseWithMarket(string productId, double price)
        {
        }
    }

    public abstract class VirtualGood
    {
        /// <summary>
        /// This stub drops the name and description, unlike the real good, which exposes both.
        /// </summary>
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
        {
            ItemId = itemId;
            PurchaseType = purchaseType;
        }

        public string ItemId { get; private set; }
        public PurchaseType PurchaseType { get; private set; }
    }

    public class SingleUseVG : VirtualGood
    {
        public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
        }
    }

    public class VirtualCurrency
    {
    }

    public class VirtualCurrencyPack
    {
    }

    public class VirtualCategory
    {
    }

    public static class StoreEvents
    {
        public static event Action OnSoomlaStoreInitialized;

        internal static void StoreInitialized()
        {
            if (OnSoomlaStoreInitialized != null)
            {
                OnSoomlaStoreInitialized();
            }
        }
    }

    public static class SoomlaStore
    {
        /// <summary>Whether the market takes the payment; only a test's own call sets it.</summary>
        public static bool MarketPays;
        internal static readonly Dictionary<string, VirtualGood> goods = new Dictionary<string, VirtualGood>();

        public static bool Initialized { get; private set; }

        public static bool Initialize(IStoreAssets assets)
        {
            foreach (VirtualGood good in assets.GetGoods())
            {
                goods[good.ItemId] = good;
            }
            Initialized = true;
            StoreEvents.StoreInitialized();
            return true;
        }
    }

    public static class StoreInventory
    {
        static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        public static int GetItemBalance(string itemId)
        {
            int balance;
            return balances.TryGetValue(itemId, out balance) ? balance : 0;
        }

        /// <summary>A market good is bought from the market, which pays only when MarketPays is set.</summary>
        public static void BuyItem(string itemId)
        {
            VirtualGood good;
            if (SoomlaStore.goods.TryGetValue(itemId, out good) && good.PurchaseType is PurchaseWithMarket && SoomlaStore.MarketPays)
            {
                balances[itemId] = GetItemBalance(itemId) + 1;
            }
        }

        public static void TakeItem(string itemId, int amount)
        {
            balances[itemId] = Math.Max(0, GetItemBalance(itemId) - amount);
        }
    }
}
