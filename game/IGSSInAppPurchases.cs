/*
 * Declares the two callbacks a purchase flow reports, each given the product SKU.
 */
using UnityEngine;

public interface IGSSInAppPurchases {
		
	void PurchaseSuccessful(string sku);
	void PurchaseCanceled(string sku);
}
