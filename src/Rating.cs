/*
 * Drives a rating dialog. At start it makes the Rate object pulse in scale, and its buttons slide
 * this object to x -6 over half a second before opening a feedback mail or the store page. rateUs
 * stores RatingDialogs as true, which MainMenuScript.ShowRateUsDialog reads, and saves the current
 * time as RatingDate. destroyDialog removes the object named RatingDialog.
 */
using UnityEngine;


public class Rating : MonoBehaviour {

	private GameObject rateUsDialog ;

	// Use this for initialization
	void Start () {	
				rateUsDialog = GameObject.Find("RatingDialog");
				// The pingPong loop scales x to 0.98 and back, without end.
				iTween.ScaleTo (GameObject.Find ("Rate"), iTween.Hash ("x", 0.98, "loopType",iTween.LoopType.pingPong,"speed",0.1f,"easeType",iTween.EaseType.linear));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SendEmail(){
		Debug.Log ("Send Email called !");
		iTween.MoveTo(gameObject,iTween.Hash("position", new Vector3(-6.0f,gameObject.transform.position.y,0.0f), "easeType",iTween.EaseType.linear,"time",0.5f, "oncompletetarget", transform.gameObject));

				string email = "feedback@studio.example";
				string subject = MyEscapeURL ("Feeback: Uphill Bus Simulator | v1.0| Android");
				string body = MyEscapeURL ("");
				Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
		}
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL(url).Replace("+","%20");
	}
	public void rateUs(){
		Debug.Log ("Rate us pressed !");
		iTween.MoveTo(gameObject,iTween.Hash("position", new Vector3(-6.0f,gameObject.transform.position.y,0.0f), "easeType",iTween.EaseType.linear,"time",0.5f, "oncompletetarget", transform.gameObject));
		PlayerPrefsX.SetBool ("RatingDialogs", true);
		PlayerPrefs.SetString ("RatingDate", System.DateTime.Now.ToString ());
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.uphillbus");
		}
	public void destroyDialog(){
		Debug.Log ("Rate us dialogue Destroed !");
				GameObject go = GameObject.Find ("RatingDialog");
				Destroy (go);
		}
}
