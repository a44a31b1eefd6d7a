using UnityEngine;

//This script is used for moving the populations in the Main scene. Once it reaches its destination it turns around
//and walks back to where it started, over and over.
public class MovePopulation : MonoBehaviour {

	public GameObject destPoint;

	private Vector3 iniPos;
	private float currentAngle;
	public float time;
	// Use this for initialization
	void Start () {
		animatePopulation ();
		currentAngle = gameObject.transform.eulerAngles.y;
	}
	void animatePopulation(){
		iniPos = gameObject.transform.position;
		// After time seconds at constant speed, iTween calls reverseAnim on this same object.
		iTween.MoveTo (gameObject, iTween.Hash ("position", destPoint.transform.position, "easeType", iTween.EaseType.linear, "time", time, "onComplete", "reverseAnim", "oncompletetarget", gameObject));
	}
	void reverseAnim(){
		// Never wrapped: 180 after the first leg, 360 after the second.
		currentAngle=currentAngle+180;
		gameObject.transform.rotation = Quaternion.Euler (new Vector3 (0.0f, currentAngle, 0.0f));
		// Moves the shared destination object itself, so the next leg heads back to where this one
		// began.
		destPoint.transform.position = iniPos;
		animatePopulation ();
	}
}
