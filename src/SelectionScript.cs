/*
 * Shows the track selection screen: tracks above the unlocked count get a lock sprite. Selecting
 * an unlocked track stores it in GameManager and loads scene 2.
 */
using UnityEngine;

public class SelectionScript : MonoBehaviour {
	public GameObject progressDialog ;
	public tk2dSpriteCollectionData collection;//Collection used in TK2d Image libary in which the lock sprite is stored
	
	// Use this for initialization
	void Start () {
		
		for (int i =2; i<= 10; i++) {
			// Tracks 2 to 10 above trackcounter get a lock, and an unset key counts as 0 here; for
			// example, trackcounter 3 locks tracks 4 to 10.
			if(i>PlayerPrefs.GetInt("trackcounter",0)){
				GameObject go=new GameObject("Lock");
				tk2dSprite sprite=go.AddComponent<tk2dSprite>();
				sprite.Collection=collection;
				sprite.transform.parent=GameObject.Find("Track"+i).transform;
				
				Debug.Log("Level Locked");
				
				sprite.SetSprite(sprite.Collection.GetSpriteIdByName("Lock")); 
				sprite.transform.localScale=new Vector3(1,1,0);
				sprite.transform.position=new Vector3(GameObject.Find("Track"+i).transform.position.x,GameObject.Find("Track"+i).transform.position.y,0);
				sprite.SortingOrder=10;
			}
		}
		if (!PlayerPrefsX.GetBool ("sms_unlock_remove_ads")) {
			ConsoliAds.Instance.ShowAd (1);
				}
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.GetKey(KeyCode.Escape)){
				Application.LoadLevel(0);
			}
		}
	}
	public void SelectTrack(int trackNum)
	{
		
		Debug.Log ("Selected Track ="+trackNum);
		// The default here is 1, so track 1 can be chosen before any progress is saved.
		if (trackNum <=PlayerPrefs.GetInt ("trackcounter", 1)) {
						progressDialog.SetActive (true);
			GameManager.Instance.currentLevel=trackNum;
						Application.LoadLevel (2);
				}

		}
	public void BackButton()
	{
		Application.LoadLevel (0);
	}
}
