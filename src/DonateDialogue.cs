/*
 * Slides the donate panel to local x 0 with a bounce when GameManager raises its donate flag, then
 * clears the flag. Its buttons buy the second store good or destroy the panel.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;

public class DonateDialogue : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.donate) {
				iTween.MoveTo (gameObject, iTween.Hash ("x", 0.0f, "isLocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f, "oncompletetarget", transform.gameObject));
				GameManager.Instance.donate = false;
		}
	}

	public void DonateBtnPressed () {

				Debug.Log ("Donate btn Pressed");

				StoreInventory.BuyItem (SoomlaTest.goods [1].ItemId);
				

	}

	public void noThanksBtnPressed () {
		
		GameObject obj = GameObject.Find ("Donate");
		Destroy (obj);
		
		
	}
}
