/*
 * Supplies Soomla's catalogue. Each GetGoods call rebuilds the goods array from the in-app
 * purchase singleton's SKU list, one good per SKU at the same index. Currencies, currency packs
 * and categories are empty arrays.
 */
using Soomla.Store;
using UnityEngine;

/// <summary>
/// Store catalogue for Soomla built from the SKUs set on PELDERIXInAppPurchases.instance, which
/// must exist before initialization.
/// </summary>
public class ConsoliStore : MonoBehaviour, IStoreAssets {
	public VirtualGood[] VirtualGoodslist;
	public int GetVersion() {
		return 1;
	}
	
	public VirtualCurrency[] GetCurrencies() {
		return new VirtualCurrency[]{};
	}
	
	public VirtualGood[] GetGoods() {
		// The array size equals the SKU count, so VirtualGoodslist[i] always matches SKUS[i]; an
		// empty list gives an empty array.
		VirtualGoodslist = new VirtualGood[PELDERIXInAppPurchases.instance.SKUS.Count];
		for(int i=0;i<PELDERIXInAppPurchases.instance.SKUS.Count;i++)
		{
			// Consumable SKUs map to SingleUseVG and every other product type maps to LifetimeVG.
			// Both use the SKU ID as item id and market id, and a positional name such as "name2".
			if(PELDERIXInAppPurchases.instance.SKUS[i].productType == ProductType.Consumable)
			{
				VirtualGoodslist[i]= new SingleUseVG(
					"name"+i,string.Empty, //name, description
					PELDERIXInAppPurchases.instance.SKUS[i].ID, new PurchaseWithMarket(PELDERIXInAppPurchases.instance.SKUS[i].ID, 1));
			}
			else
			{
				VirtualGoodslist[i]= new LifetimeVG(
					"name"+i,string.Empty, //name, description
					PELDERIXInAppPurchases.instance.SKUS[i].ID, new PurchaseWithMarket(PELDERIXInAppPurchases.instance.SKUS[i].ID, 1));
			}
		}
		return VirtualGoodslist;
	}
	
	public VirtualCurrencyPack[] GetCurrencyPacks() {
		return new VirtualCurrencyPack[]{};
	}
	
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
}
