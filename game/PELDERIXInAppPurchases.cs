/*
 * Keeps one persistent purchase manager. At Start it subscribes to Soomla store events and
 * initializes the store with ConsoliStore, which reads this instance's SKUS. PurchaseItem records
 * the caller as the single callback target and starts a market purchase. The handlers then report
 * success, restore, cancellation or deferral to that last caller.
 */
using System;
using System.Collections.Generic;
using Soomla.Store;
using UnityEngine;

[Serializable]
public class SKU {
	public string ID;
	public ProductType productType;
}

public class PELDERIXInAppPurchases : MonoBehaviour {
	
	public List<SKU> SKUS;
	public static PELDERIXInAppPurchases instance;
	static IGSSInAppPurchases callbackObj;
	void Awake()
	{
		// The first instance becomes the singleton; any later copy destroys its own object.
		if(instance == null)
		{
			instance = this;
		}
		else if(instance != this)
		{
			Destroy(gameObject);
		}
		DontDestroyOnLoad(gameObject);
	}
	void Start () {
		StoreEvents.OnMarketPurchase += PurchaseSuccessful;
		StoreEvents.OnMarketPurchaseCancelled += PurchaseCanceled;
		StoreEvents.OnMarketPurchaseDeferred += PurchaseDeffered;
		StoreEvents.OnRestoreTransactionsFinished += onRestoreTransactionsFinished;
		// Initialization runs in Start, after Awake has set instance, because
		// ConsoliStore.GetGoods reads PELDERIXInAppPurchases.instance.
		SoomlaStore.Initialize(new ConsoliStore());
	}
	
	
	public static void PurchaseItem(string sku,MonoBehaviour context)
	{
		if(context!=null)
		{
			
			// Each call overwrites the target. If context does not implement IGSSInAppPurchases,
			// "as" yields null; the purchase still starts, but no result is reported.
			callbackObj = context as IGSSInAppPurchases;
			SoomlaStore.BuyMarketItem(sku,"payload");
			
		}
	}
	
	public static void restorePurchases()
	{
		
		SoomlaStore.RestoreTransactions();
	}
	
	static void PurchaseSuccessful(PurchasableVirtualItem pvi, string payload,
	                               Dictionary<string, string> extra)
	{
		if(callbackObj!=null)
		{
			// One unit of the bought item is taken out of Soomla's inventory before the caller is
			// notified.
			StoreInventory.TakeItem(pvi.ItemId, 1);
			callbackObj.PurchaseSuccessful(pvi.ItemId);
			Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
		}
	}
	
	public void onRestoreTransactionsFinished(bool success)
	{
		if(success && callbackObj!=null)
		{
			// A successful restore is reported with "restored" in place of an item id.
			callbackObj.PurchaseSuccessful("restored");
			Debug.Log("InAppPurchases::callbackObj.PurchaseSuccessful");
		}
	}
	
	public void PurchaseCanceled(PurchasableVirtualItem pvi)
	{
		if(callbackObj!=null)
		{
			callbackObj.PurchaseCanceled(pvi.ItemId);
		}
	}
	
	public void PurchaseDeffered (PurchasableVirtualItem pvi, string payload)
	{
		if(callbackObj!=null)
		{
			// A deferred purchase is reported to the caller as a cancellation.
			callbackObj.PurchaseCanceled(pvi.ItemId);
		}
	}
}
