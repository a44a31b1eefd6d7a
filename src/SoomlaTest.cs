using Soomla.Store;

//The store's assets: the "remove ads" and "donate" items, with the purchase ids that SoomlaFoo is given.
public class SoomlaTest : IStoreAssets {

	public static PurchasableVirtualItem[] goods;

	/// <summary>
	/// Needs at least two ids: [0] remove ads, [1] donate. goods is static, so each new instance
	/// replaces it for all.
	/// </summary>
	public SoomlaTest(string[] purchaseIDs) {
		goods = new PurchasableVirtualItem[] {
			new PurchasableVirtualItem ("Remove Ads", purchaseIDs [0]),
			new PurchasableVirtualItem ("Donate", purchaseIDs [1])
		};
	}

	public PurchasableVirtualItem[] GetGoods() {
		return goods;
	}
}
