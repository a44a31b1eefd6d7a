using UnityEngine;

//Added to "ResettingObject" when the end dialog shows: asks for the level scene's interstitial, unless ads were removed.
public class FinalSceneAds : MonoBehaviour {

	void Start () {
		// Placement 2 is requested unless the remove-ads flag is set.
		if (!PlayerPrefsX.GetBool ("sms_unlock_remove_ads")) {
			ConsoliAds.Instance.ShowAd (2);
		}
	}
}
