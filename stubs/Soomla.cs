// Stand-in for Google Play billing through Soomla (Soomla.Store): plain. The market answers every purchase
// unpaid; only a test's own call can set answerPaid (visible to the tests alone) to make it answer paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public class PurchasableVirtualItem
	{
		public string Name, ItemId;

		public PurchasableVirtualItem(string name, string itemId) { Name = name; ItemId = itemId; }
	}

	public interface IStoreAssets
	{
		PurchasableVirtualItem[] GetGoods();
	}

	public static class SoomlaStore
	{
		internal static IStoreAssets assets;

		public static void Initialize(IStoreAssets storeAssets) { assets = storeAssets; }
	}

	public static class StoreInventory
	{
		internal static bool answerPaid;

		public static void BuyItem(string itemId)
		{
			PurchasableVirtualItem item = SoomlaStore.assets.GetGoods().First(g => g.ItemId == itemId);
			Debug.Log("Soomla: buying " + item.Name + " (" + itemId + ")");
			StoreEvents.OnMarketPurchaseStarted(item);
			if (!answerPaid)
			{
				Debug.Log("Soomla: the market answered unpaid");
				return;
			}
			StoreEvents.OnMarketPurchase(item, "", new Dictionary<string, string>());
			StoreEvents.OnItemPurchased(item, "");
		}
	}

	public static class StoreEvents
	{
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted = delegate { }, OnItemPurchaseStarted = delegate { };
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase = delegate { };
		public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
	}
}
