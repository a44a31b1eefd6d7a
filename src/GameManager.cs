using UnityEngine;

//Holds the game's state across level loads: a plain singleton, created on first use.
public class GameManager {

	private static GameManager instance;

	public static GameManager Instance {
		get {
			if (instance == null)
				instance = new GameManager ();
			return instance;
		}
	}

	public int currentLevel;
	public int selectedMode;
	/// <summary>
	/// Cleared by the first main menu Start. Later menu visits in the same run show the rating
	/// dialog.
	/// </summary>
	public bool IsFirstTime = true;
	public bool donate;
	public int currentCamera;
	public int numBoxes;
	public int timerTime;
	public GameObject SpeedText;
	public GameObject Busted_1, Busted_2, Busted_3, Busted_4, Busted_5;
	public bool countingStatus;
	public bool pauseStatus;
	public bool gameoverStatus;
	public bool startTimer;
	public bool isTheifCaught;
	public bool helpEnable;
	public bool collisionGameOver;
	/// <summary>
	/// Starts true. CheckTaskCompletion clears it during the catch sequence, which blocks pause and
	/// camera switching.
	/// </summary>
	public bool isbreakenable = true;
	public string Addstatus;

	//The map pin zooms in and out for ever.
	public void ZoomInOutModifier(GameObject obj, float time, float x, float y, float z) {
		iTween.ScaleTo (obj, iTween.Hash ("x", x, "y", y, "z", z, "time", time, "loopType", iTween.LoopType.pingPong, "easeType", iTween.EaseType.linear));
	}
}
