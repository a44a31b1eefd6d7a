/*
 * Finds the four location pins by name. The first frame the current level is 1, it asks
 * GameManager once to run a zoom effect on the bank pin.
 */
using UnityEngine;

public class LevelPins : MonoBehaviour {

	private GameObject bankPin;
	private GameObject mallPin;
	private GameObject parkPin;
	private GameObject policeStationPin;

	private bool isFirtTime;
	// Use this for initialization
	void Start () {
		bankPin = GameObject.Find ("BankPin");
		mallPin = GameObject.Find ("MallPin");
		parkPin = GameObject.Find ("ParkPin");
		policeStationPin = GameObject.Find ("PoliceStationPin");
		isFirtTime = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (GameManager.Instance.currentLevel == 1 && isFirtTime) {
			GameManager.Instance.ZoomInOutModifier(bankPin,0.5f,40.0f,1.0f,40.0f);
			isFirtTime = false;
		}
		      
	}
}
