// Stand-in for the Soomla store (billing). No payment can be made here, so buying an item of the
// catalogue reports it cancelled and a restore reports failure; only a test's own call can switch
// it to paid, and then buying gives the item and reports the purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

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

	public class PurchaseWithMarket
	{
		internal readonly string productId;

		/// <summary>
		/// The price is dropped here, whereas Soomla's `PurchaseWithMarket` keeps it with the
		/// product id in its market item.
		/// </summary>
		public PurchaseWithMarket(string productId, double price) { this.productId = productId; }
	}

	public class PurchasableVirtualItem
	{
		internal readonly PurchaseWithMarket purchaseType;

		public string ItemId { get; private set; }

		/// <summary>
		/// Only the item id and purchase type are kept; the name and description that Soomla's
		/// items hold are dropped.
		/// </summary>
		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			ItemId = itemId;
			this.purchaseType = purchaseType;
		}
	}

	public class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
			: base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrency { }

	public class VirtualCurrencyPack { }

	public class VirtualCategory { }

	public static class StoreEvents
	{
		public static event Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static event Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		// The market here never defers a purchase.
		public static event Action<PurchasableVirtualItem, string> OnMarketPurchaseDeferred { add { } remove { } }
		public static event Action<bool> OnRestoreTransactionsFinished;

		internal static void Purchased(PurchasableVirtualItem item, string payload)
		{
			if (OnMarketPurchase != null)
				OnMarketPurchase(item, payload, new Dictionary<string, string>());
		}

		internal static void Cancelled(PurchasableVirtualItem item)
		{
			if (OnMarketPurchaseCancelled != null)
				OnMarketPurchaseCancelled(item);
		}

		internal static void Restored(bool success)
		{
			if (OnRestoreTransactionsFinished != null)
				OnRestoreTransactionsFinished(success);
		}

		internal static void Reset()
		{
			OnMarketPurchase = null;
			OnMarketPurchaseCancelled = null;
			OnRestoreTransactionsFinished = null;
		}
	}

	public static class SoomlaStore
	{
		static VirtualGood[] catalogue;

		// Set only by a test's own call: whether the market takes the payment.
		internal static bool paid;

		public static void Initialize(IStoreAssets storeAssets)
		{
			catalogue = storeAssets.GetGoods();
		}

		public static void BuyMarketItem(string productId, string payload)
		{
			if (catalogue == null)
			{
				Debug.LogError("SOOMLA SoomlaStore: the store is not initialized, can't buy " + productId);
				return;
			}
			VirtualGood item = catalogue.FirstOrDefault(g => g.purchaseType.productId == productId);
			if (item == null)
			{
				Debug.LogError("SOOMLA SoomlaStore: no item with product id " + productId);
				return;
			}
			if (!paid)
			{
				StoreEvents.Cancelled(item);
				return;
			}
			StoreInventory.GiveItem(item.ItemId);
			StoreEvents.Purchased(item, payload);
		}

		public static void RestoreTransactions()
		{
			StoreEvents.Restored(paid);
		}

		internal static void Reset()
		{
			catalogue = null;
			paid = false;
			StoreInventory.balances.Clear();
			StoreEvents.Reset();
		}
	}

	public static class StoreInventory
	{
		internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

		internal static void GiveItem(string itemId)
		{
			int balance;
			balances.TryGetValue(itemId, out balance);
			balances[itemId] = balance + 1;
		}

		/// <summary>
		/// Any item id is taken here, even one outside the catalogue, whereas Soomla's
		/// `StoreInventory` throws for an id its store assets lack.
		/// </summary>
		public static void TakeItem(string itemId, int amount)
		{
			int balance;
			balances.TryGetValue(itemId, out balance);
			balances[itemId] = Math.Max(0, balance - amount);
		}
	}
}
