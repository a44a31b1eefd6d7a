/*
 * Starts the Soomla store with the purchase IDs set in the inspector and subscribes four handlers
 * to its purchase events. Every handler logs and appends to s. A completed market purchase of the
 * first ID also sets the remove-ads preference and hides the ad banner.
 */
using UnityEngine;
using System.Collections.Generic;
using Soomla;
using Soomla.Store;

public class SoomlaFoo : MonoBehaviour {
	
	public string[] purchaseIDs;
		
	/// <summary>
	/// Running log of store events, with entries joined without separators.
	/// </summary>
	private string s = "<nothing>";


	void Start() {

		Debug.Log ("Initialize Soomla Foo Purchase Items No-" + purchaseIDs.Length);
		SoomlaStore.Initialize(new SoomlaTest(purchaseIDs));
		StoreEvents.OnMarketPurchaseStarted += OnMarketPurchaseStarted;
		StoreEvents.OnMarketPurchase += OnMarketPurchase;
		StoreEvents.OnItemPurchaseStarted += OnItemPurchaseStarted;
		StoreEvents.OnItemPurchased += OnItemPurchased;
	}
	
	public void OnMarketPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("OnMarketPurchaseStarted: " + pvi.ItemId);
		s += "OnMarketPurchaseStarted: " + pvi.ItemId;
	}
	
	public void OnItemPurchaseStarted(PurchasableVirtualItem pvi) {
		Debug.Log("OnItemPurchaseStarted: " + pvi.ItemId);
		s += "OnItemPurchaseStarted: " + pvi.ItemId;
	}
	
	public void OnMarketPurchase(PurchasableVirtualItem pvi, string item, Dictionary<string,string> parameters) {
		Debug.Log("OnMarketPurchase: "  + pvi.ItemId);
		
				// purchaseIDs needs at least one entry; only the first ID unlocks ad removal, and
				// other items are only logged.
				if (pvi.ItemId == purchaseIDs[0]) {
						Debug.Log ("Test Purchased Successfully !");
						PlayerPrefsX.SetBool ("sms_unlock_remove_ads", true);
						ConsoliAds.Instance.HideBanner ();
				} 
		s += "OnMarketPurchase: " + pvi.ItemId;
	}
	
	public void OnItemPurchased(PurchasableVirtualItem pvi, string item) {
		Debug.Log("OnItemPurchased: " + pvi.ItemId);
		s += "OnItemPurchased: " + pvi.ItemId;
	}
	
	/// <summary>
	/// Start does not subscribe this handler or OnUnexpectedErrorInStore; both only log.
	/// </summary>
	public void OnStoreControllerInitialized() {
		Debug.Log("OnStoreControllerInitialized");
		s += "OnStoreControllerInitialized";
	}
	
	public void OnUnexpectedErrorInStore(string err) {
		Debug.Log("OnUnexpectedErrorInStore" + err);
		s += "OnUnexpectedErrorInStore" + err;
	}
}
