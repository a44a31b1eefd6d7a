/*
 * Runs the main menu: it mutes audio, hides its dialogs, shows the rating dialog when IsFirstTime
 * is false, and shows ads unless the remove-ads preference is set. isMainMenuEnable works as a
 * modal lock. Opening a dialog clears it so most menu buttons ignore presses, and the hide and
 * close handlers set it back. SelectMode stores the chosen mode in GameManager and loads scene 1.
 */
using UnityEngine;
using System.Collections;
using Soomla.Store;
using Soomla;

public class MainMenuScript : MonoBehaviour {
	
	private GameObject ExitDialog;
	private bool isMainMenuEnable;
	public GameObject ratingDialog ;
	private GameObject ModeSelect ;
	public GameObject helpScreen;
	// Use this for initialization

	void Awake(){
		AudioListener.pause = true;
		
	}
	void Start () {
		AudioListener.pause = true;
		// Resets the remove-ads flag on every menu start, before the ad check further down reads
		// it.
		PlayerPrefsX.SetBool ("sms_unlock_remove_ads", false);
				ModeSelect = GameObject.Find ("ModeSelect");
				ratingDialog.SetActive (false);
				helpScreen.SetActive (false);
				ExitDialog = GameObject.Find ("ExitDialog");
				isMainMenuEnable = true;
				ExitDialog.SetActive (false);

				// IsFirstTime is cleared right after this, so the rating dialog slides in on later
				// menu loads while GameManager keeps that value.
				if (!GameManager.Instance.IsFirstTime) {
					Debug.Log ("rating dialog called!");
					ratingDialog.SetActive (true);
					iTween.MoveTo (ratingDialog, iTween.Hash ("position", new Vector3 (-0f, -0.37f, 0.0f), "isLocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 1.0f, "oncompletetarget", transform.gameObject));
					isMainMenuEnable = false;
				}
				
				GameManager.Instance.IsFirstTime = false;

		if (!PlayerPrefsX.GetBool ("sms_unlock_remove_ads")) {
			ConsoliAds.Instance.ShowAd (0);
			ConsoliAds.Instance.ShowBanner ();
		}
	}
	// Update is called once per frame
	void Update () {
		if (Application.platform == RuntimePlatform.Android) {
			// On Android the back key opens the exit dialog and locks the menu; GetKey fires on
			// every frame the key is held.
			if(Input.GetKey(KeyCode.Escape)){
				ExitDialog.SetActive(true);
				isMainMenuEnable=false;
			}
		}

	}

	public void RaceBtnUp(){
		Debug.Log (string.Empty + isMainMenuEnable);
				// Ignored while another dialog holds the menu lock.
				if (isMainMenuEnable) {
						isMainMenuEnable = false;
						iTween.MoveTo (ModeSelect, iTween.Hash ("position", new Vector3 (0f, 0, 0.0f), "islocal", true, "easeType", iTween.EaseType.easeOutBounce, "time", 0.5f));
						animateDialog (ModeSelect, new Vector3 (0, 0, 0));
				}


		}

	/// <summary>
	/// Stores the mode in GameManager and loads scene 1 without checking the menu lock.
	/// </summary>
	public void SelectMode(int mode){
		GameManager.Instance.selectedMode = mode;
		Application.LoadLevel (1);
	}
		
		
	public void moreFunBtn(){
	}
		

	public void MoreFun(){
		if (isMainMenuEnable) {
			Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");

				}
		}

	public void HelpBtnUp(){

		if (isMainMenuEnable) {
			helpScreen.SetActive(true);
			isMainMenuEnable=false;
				}
		}

	public void HideHelpScreen(){
			isMainMenuEnable = true;
			helpScreen.SetActive (false);
	
		}
	/// <summary>
	/// Unlocks the menu and slides the mode panel back out to local x -8.
	/// </summary>
	public void HideModeScreen(){
				isMainMenuEnable = true;
				animateDialog (ModeSelect, new Vector3 (-8.0f, 0, 0.0f));
		
	}
	public void YesButtonUp(){
		Application.Quit ();
	}

	public void NoButtonUp(){
		ExitDialog.SetActive (false);
		isMainMenuEnable = true;
	}
	public void HideUpdateScreen(){
		GameObject go = GameObject.Find ("NewUpdate");
		animateDialog (go, new Vector3 (-8.0f, 0, 0.0f));
		isMainMenuEnable = true;
	}
	/// <summary>
	/// Unlocks the menu and opens a mail link with an escaped subject and an empty body. It then
	/// slides the rating dialog away to local x -650.
	/// </summary>
	public void SendEmail(){
		isMainMenuEnable = true;
		string email = "feedback@studio.example";
		string subject = MyEscapeURL ("Feedback: Uphill Bus Simulator | v1.0.1| Android");
		string body = MyEscapeURL ("");
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
		iTween.MoveTo (ratingDialog, iTween.Hash ("x", -650.0f, "easeType", iTween.EaseType.easeOutBounce, "isLocal", true, "time", 1.0f, "oncompletetarget", transform.gameObject));
	}

	/// <summary>
	/// EscapeURL encodes spaces as +, and this turns them into %20 for the mailto link.
	/// </summary>
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}

	public void RateUsBtnUp(){

	}
	public void RateUsBtn(){
		 
		
		Debug.Log ("Yes");
		 Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.uphillbus");
		iTween.MoveTo (ratingDialog, iTween.Hash ("x", -650.0f, "easeType", iTween.EaseType.easeOutBounce, "isLocal", true, "time", 1.0f, "oncompletetarget", transform.gameObject));
		isMainMenuEnable = true;
	}
	public void laterBtn(){
		iTween.MoveTo (ratingDialog, iTween.Hash ("x", -650.0f, "easeType", iTween.EaseType.easeOutBounce, "isLocal", true, "time", 1.0f, "oncompletetarget", transform.gameObject));
		isMainMenuEnable = true;
	}
	/// <summary>
	/// Buys the first store good only when the menu is unlocked.
	/// </summary>
	public void RemoveAdsUp(){
		if (isMainMenuEnable) {
			StoreInventory.BuyItem (SoomlaTest.goods [0].ItemId);
				}
		}
	public void remove_ads(){
		PlayerPrefsX.SetBool ("sms_unlock_remove_ads", true);
	}
	
	/// <summary>
	/// Shared half-second bounce that moves panels in and out in local space.
	/// </summary>
	private void animateDialog(GameObject gameObj,Vector3 points){
		iTween.MoveTo(gameObj,iTween.Hash("position",points, "islocal", true,"easeType",iTween.EaseType.easeOutBounce, "time",0.5f));
		
	}
	public void RestoreBtnUp(){
	}

	/// <summary>
	/// Waits one second only when RatingDialogs is unset and isRatingFirstTime is already true. In
	/// every case it then sets isRatingFirstTime.
	/// </summary>
	public IEnumerator ShowRateUsDialog(){
		if (!PlayerPrefsX.GetBool ("RatingDialogs")) {
			if (PlayerPrefsX.GetBool ("isRatingFirstTime")) {
				yield return new WaitForSeconds(1.0f);
				
			} 		
			
		}
		
		PlayerPrefsX.SetBool ("isRatingFirstTime", true);
	}
}
