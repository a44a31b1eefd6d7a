/*
 * Runs one level of a driving game through flags on the shared GameManager. Start resets those
 * flags, hides the other level objects and moves the player to a per-level spawn marker. It then
 * either starts the clock or shows a level banner first. Each frame, Update freezes the player
 * during a cutscene, runs the completion check, ends the game on timeout or on the collision flag,
 * and in mode 2 recomputes the countdown and fuel gauge. Game over, win and pause all go through
 * showDialog. That method picks which texts and buttons stay visible, slides the dialog in and
 * adds a FinalSceneAds component, which resumeBtn destroys again.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Controlls : MonoBehaviour
{
	public GameObject gssdkScript;
	public GameObject carCollider;
	
	/// <summary>
	/// Set by the button handlers below. Start resets them so that accelerate and brake are off and
	/// forward drive is on.
	/// </summary>
	public bool isAccelEnabled = false;
	public bool isBreakEnabled = false;
	public bool isDriveEnabled = false;
	public float waitTime = 0;
	public GameObject [] cameraArray;
	private Transform transform1;
	public GameObject dashBoard;
	private GameObject dialogBox, gameOverText, winText, pauseText, nextLevelBtn, resumeBtnObj;
	private GameObject gameStop;
	public GameObject frontWheel, rareWheel, frontWheel1, rareWheel1;
	private GameObject helpDialog1, helpScreen, Car1onTrailer, Car2onTrailer;
	public GameObject timerObject, timerObject1;
	private GameObject animationObj1, animationObj2, animationObj3;
	public GameObject Collider1, Collider2, Collider3, Collider4, Collider5, FrontCollider, Complete;
	/// <summary>
	/// The countdown is lapTime minus the level time elapsed since initialTime. Resuming or closing
	/// the help screen moves initialTime.
	/// </summary>
	private float initialTime , lapTime, seconds, fraction;
	/// <summary>
	/// Level time when pause began. resumeBtn uses it to leave the paused span out of the
	/// countdown.
	/// </summary>
	private float pauseTime;
	/// <summary>
	/// Latch so the low-fuel sound starts only once per level load.
	/// </summary>
	private bool isFuelReserve = false; 
	/// <summary>
	/// Holds "gameover", "win" or "pause". It chooses the dialog layout in showDialog and whether
	/// replayBtn steps the level back.
	/// </summary>
	private string gameStatus;
	private GameObject mainCamera, animCamera;
	private GameObject PlayerObj, IceBlock, IceBlockOnVeh;
	/// <summary>
	/// While true, Update zeroes the player's velocity every frame. It is held true for the 2.5 s
	/// cutscene in CheckTaskCompletion.
	/// </summary>
	private bool ChangeVelocity;
	
	void Start () {
		Complete.SetActive(false);
		ChangeVelocity = false;
		// Runs before the other lookups, while every Level object is still active, because
		// GameObject.Find cannot return inactive objects.
		enableLevels();
		Time.timeScale = 1;
		isAccelEnabled = false;
		isBreakEnabled = false;
		isDriveEnabled = true;
		AudioListener.pause = false;
		// If the gate in SetCurrentCamera passes, it bumps this 1 to 2. Two is even, so
		// cameraArray[0] is enabled.
		GameManager.Instance.currentCamera = 1;
		SetCurrentCamera();
		GameManager.Instance.numBoxes = 0;
		dashBoard 		= GameObject.Find("DashBoard");
		dialogBox 		= GameObject.Find("DialogBox");
		gameOverText 	= GameObject.Find("GameOverText");
		resumeBtnObj	= GameObject.Find("ResumeBtn");
		winText 		= GameObject.Find("WinText");
		pauseText 		= GameObject.Find("PauseText");
		helpDialog1 	= GameObject.Find("HelpDialog1");
		nextLevelBtn 	= GameObject.Find("NextButton");
		helpScreen 		= GameObject.Find("HelpScreen");
		mainCamera 		= GameObject.Find("Main_Camera");
		GameManager.Instance.SpeedText = GameObject.Find("SpeedText");
		animationObj1 	= GameObject.Find("boy1");
		animationObj2 	= GameObject.Find("boy2");
		animationObj3 	= GameObject.Find("boy3");		
		animCamera	 	= GameObject.Find("CamDestinantion");
		PlayerObj		= GameObject.Find("Player");
		// The Busted objects are looked up while still active, then hidden further down, since
		// GameObject.Find skips inactive objects.
		GameManager.Instance.Busted_1 = GameObject.Find("BustedX1");
		GameManager.Instance.Busted_2 = GameObject.Find("BustedX2");
		GameManager.Instance.Busted_3 = GameObject.Find("BustedX3");
		GameManager.Instance.Busted_4 = GameObject.Find("BustedX4");
		GameManager.Instance.Busted_5 = GameObject.Find("BustedX5");
		animCamera.SetActive(false);
		// A 180-second round. timerTime starts at the same value so Update's timeout test does not
		// fire before the first countdown.
		lapTime = 180;
		GameManager.Instance.timerTime = 180;
		isFuelReserve = false;
		// An x of -8 parks the panel off-screen. animateDialog to x = 0 slides it into view.
		dashBoard.transform.localPosition = new Vector3(-8,0,6);
		dialogBox.transform.localPosition = new Vector3(-8,0,6);
		levelMapIndicator();
		GameManager.Instance.countingStatus = false;
		// Starts paused, so the button handlers stay blocked until the banner, free mode or the
		// help screen releases play.
		GameManager.Instance.pauseStatus = true;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = false;
		GameManager.Instance.isTheifCaught = false;
		// With help enabled, the clock base is left for hideHelpScreen to set. Otherwise timing
		// starts now, though the banner coroutine may set pauseStatus again for three seconds.
		if(GameManager.Instance.helpEnable)
		{
			NotificationEnabler();
		}
		else
		{
			initialTime = Time.timeSinceLevelLoad;
			GameManager.Instance.countingStatus = true;
			GameManager.Instance.pauseStatus = false;
			GameManager.Instance.gameoverStatus = false;
			GameManager.Instance.startTimer = true;
			NotificationEnabler();
		}
		GameManager.Instance.Busted_1.SetActive(false);
		GameManager.Instance.Busted_2.SetActive(false);
		GameManager.Instance.Busted_3.SetActive(false);
		GameManager.Instance.Busted_4.SetActive(false);
		GameManager.Instance.Busted_5.SetActive(false);
		// Levels 2, 4, 5, 7, 9 and 10 start at named transform markers. Other levels keep the
		// player where the scene placed it.
		if(GameManager.Instance.currentLevel == 2)
			{
				PlayerObj.transform.position = GameObject.Find("transform1").transform.position;
				PlayerObj.transform.rotation = GameObject.Find("transform1").transform.rotation;
			}
		if(GameManager.Instance.currentLevel == 4)
			{
				PlayerObj.transform.position = GameObject.Find("transform2").transform.position;
				PlayerObj.transform.rotation = GameObject.Find("transform2").transform.rotation;
			}
		if(GameManager.Instance.currentLevel == 5)
			{
				PlayerObj.transform.position = GameObject.Find("transform3").transform.position;
				PlayerObj.transform.rotation = GameObject.Find("transform3").transform.rotation;
			}
		if(GameManager.Instance.currentLevel == 7)
			{
				PlayerObj.transform.position = GameObject.Find("transform4").transform.position;
				PlayerObj.transform.rotation = GameObject.Find("transform4").transform.rotation;
			}
		if(GameManager.Instance.currentLevel == 9)
			{
				PlayerObj.transform.position = GameObject.Find("transform5").transform.position;
				PlayerObj.transform.rotation = GameObject.Find("transform5").transform.rotation;
			}
		if(GameManager.Instance.currentLevel == 10)
			{
				PlayerObj.transform.position = GameObject.Find("transform6").transform.position;
				PlayerObj.transform.rotation = GameObject.Find("transform6").transform.rotation;
			}
	}

	/// <summary>
	/// In mode 1 the current Level object is hidden too, so no Level object stays active, and play
	/// starts at once. Any other mode shows the "LevelPre" banner for the current level first.
	/// </summary>
	public void NotificationEnabler()
	{
		if(GameManager.Instance.selectedMode == 1)
		{
			GameObject.Find("Level"+GameManager.Instance.currentLevel).SetActive(false);
			GameManager.Instance.pauseStatus = false;
			GameManager.Instance.gameoverStatus = false;
			GameManager.Instance.countingStatus = true;
			GameManager.Instance.startTimer = true;
			Debug.Log("Free Mode");
		}
		else
		{
			StartCoroutine(showNotification(GameObject.Find("LevelPre"+GameManager.Instance.currentLevel)));
		}
	}
	
	/// <summary>
	/// Slides the banner in, holds it 2 s, slides it out, then waits 1 s before releasing pause and
	/// starting the clock. WaitForSeconds uses scaled time, so it stalls while timeScale is 0.
	/// </summary>
	public IEnumerator showNotification(GameObject gameObj)
	{
		GameManager.Instance.pauseStatus = true;
		animateDialog(gameObj,new Vector3(0,0,6));
		yield return new WaitForSeconds(2);
		animateDialog(gameObj,new Vector3(-8,0,6));
		yield return new WaitForSeconds(1);
		GameManager.Instance.countingStatus = true;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = true;
	}

	void Update () {
		
		if(ChangeVelocity)
		{
			// Reapplied every frame so physics cannot move the car during the cutscene.
			PlayerObj.rigidbody.velocity = Vector3.zero;
		}
		
		// A new coroutine starts every frame and runs synchronously up to its first yield. The
		// bounds test therefore happens within this frame.
		StartCoroutine(CheckTaskCompletion());
		
		// && binds tighter than ||, so collisionGameOver ends the game even when the clock is not
		// counting. gameOver clears countingStatus, and the flag is reset below, so this does not
		// repeat next frame.
		if(GameManager.Instance.timerTime < 1 && GameManager.Instance.countingStatus  || GameManager.Instance.collisionGameOver)
		{
			gameOver();
			GameManager.Instance.collisionGameOver = false;
			GameObject.Find("FuelSound").audio.Stop();
		}
		else if(GameManager.Instance.startTimer && !GameManager.Instance.pauseStatus && GameManager.Instance.selectedMode == 2)
		{
			// For example, with lapTime 180, level time 50 and initialTime 5, timerTime is 180 -
			// 45 = 135. The fraction is truncated by the int cast.
			GameManager.Instance.timerTime = (int)(lapTime-(Time.timeSinceLevelLoad  - initialTime));
			// The needle angle is minus the seconds left. At 180 s it sits at -180°, and it turns
			// toward 0° as time runs out.
			GameObject.Find("FuelGuage").transform.localRotation = Quaternion.Euler(0, 0,-GameManager.Instance.timerTime);
			if(GameManager.Instance.timerTime < 30 && !isFuelReserve)
			{
				isFuelReserve = true;
				GameObject.Find("FuelSound").audio.Play();
			}
		}			
	}
	
	public void pauseButton()
	{
		// isGamePaused being false means pauseStatus is false, so this toggle always sets it to
		// true. isbreakenable is false during the cutscene, which blocks pausing.
		if(!isGamePaused() && GameManager.Instance.isbreakenable)
		{
			GameManager.Instance.pauseStatus = !GameManager.Instance.pauseStatus;
			pauseGame();
		}
	}
	public void AccelDown()
	{
		if(!isGamePaused())
			isAccelEnabled = true;
	}
	
	public void AccelUp()
	{
		if(!isGamePaused())
			isAccelEnabled = false;
	}
	
	/// <summary>
	/// Reverse press. DriveBack forces forward drive off. On release, AccelUpBack toggles it back
	/// to true through DriveForward.
	/// </summary>
	public void AccelDownBack()
	{
		if(!isGamePaused())
		{
			DriveBack();
			isAccelEnabled = true;
		}
	}
	
	public void AccelUpBack()
	{
		if(!isGamePaused())
		{
			DriveForward();
			isAccelEnabled = false;
		}
	}
	
	public void BreakDown()
	{
		if(!isGamePaused())
			isBreakEnabled = true;
	}
	
	public void BreakUp()
	{
		if(!isGamePaused())
			isBreakEnabled = false;
	}
	
	/// <summary>
	/// A toggle rather than a set, so AccelUpBack depends on AccelDownBack having forced the flag
	/// to false first.
	/// </summary>
	public void DriveForward()
	{
		if(!isGamePaused())
			isDriveEnabled = !isDriveEnabled;
	}
	
	/// <summary>
	/// Alternates views by the counter's parity. Even enables cameraArray[0] and parks the
	/// dashboard at x = -8. Odd enables cameraArray[1] and shows the dashboard at x = 0.
	/// </summary>
	public void SetCurrentCamera()
	{
		if(!isGamePaused() && GameManager.Instance.isbreakenable)
		{
			GameManager.Instance.currentCamera =GameManager.Instance.currentCamera + 1;
			if(GameManager.Instance.currentCamera % 2 == 0)
			{
				cameraArray[0].camera.enabled = true;
				cameraArray[1].camera.enabled = false;
				dashBoard.transform.localPosition = new Vector3(-8,0,6);
			}
			else if(GameManager.Instance.currentCamera %2 == 1)
			{
				cameraArray[0].camera.enabled = false;
				cameraArray[1].camera.enabled = true;
				dashBoard.transform.localPosition = new Vector3(0,0,6);
			}
		}
	}
	
	public void DriveBack()
	{
		// Not gated by isGamePaused itself. Its caller AccelDownBack applies that check.
		isDriveEnabled = false;
	}
	
	public void gameOver()
	{
		GameManager.Instance.isTheifCaught = false;
		GameManager.Instance.startTimer = false;
		// isGamePaused now returns true, which blocks every gated input handler until the scene
		// reloads.
		GameManager.Instance.gameoverStatus = true;
		GameManager.Instance.countingStatus = false;
		gameStatus = "gameover";
		GameObject.Find("GameOverSound").audio.Play();
		GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");
		showDialog();
	}
	
	public void gameWin()
	{
		gameStatus = "win";
		GameObject.Find("WinSound").audio.Play();
		// The dialog runs before currentLevel is incremented. That lets showDialog's level-10 test
		// see the level just won and hide Next.
		showDialog();
		GameManager.Instance.currentLevel = GameManager.Instance.currentLevel + 1;
		if(GameManager.Instance.currentLevel == 11)
			GameManager.Instance.donate = true;
		// A stored track count, defaulting to 1, that rises by at most one per win and never past
		// 10. With a stored 3, winning level 3 makes currentLevel 4, so it becomes 4. Replaying
		// level 1 gives 2, which leaves it at 3.
		int _trackCounter = PlayerPrefs.GetInt("trackcounter",1);
		if(_trackCounter < 10 && GameManager.Instance.currentLevel > _trackCounter)
		{
			_trackCounter++;
			PlayerPrefs.SetInt("trackcounter",_trackCounter);
		}
		GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");
	}

	public void pauseGame()
	{
		gameStatus = "pause";
		// Saved so resumeBtn can shift initialTime by the time spent paused.
		pauseTime = Time.timeSinceLevelLoad;
		showDialog();
	}
	public void showDialog()
	{
		// Each status hides the elements that do not belong to it. resetFinalDialog reactivates
		// winText, gameOverText, pauseText and nextLevelBtn.
		if(gameStatus == "gameover")
		{
			GameManager.Instance.Addstatus = "gameover";
			winText.SetActive(false);
			AudioListener.pause = true;
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			nextLevelBtn.SetActive(false);
		}
		else if(gameStatus == "win")
		{
			GameManager.Instance.Addstatus = "win";
			gameOverText.SetActive(false);
			pauseText.SetActive(false);
			resumeBtnObj.SetActive(false);
			if(GameManager.Instance.currentLevel == 10)
				nextLevelBtn.SetActive(false);
				
		}
		else if(gameStatus == "pause")
		{
			GameManager.Instance.Addstatus = "pause";
			// Clearing these stops Update from recomputing the countdown while the dialog is
			// shown.
			GameManager.Instance.countingStatus = false;
			GameManager.Instance.startTimer = false;
			winText.SetActive(false);
			gameOverText.SetActive(false);
			nextLevelBtn.SetActive(false);
			AudioListener.pause = true;
		}
		animateDialog(dialogBox,new Vector3(0,0,6));
		GameObject.Find("ResettingObject").AddComponent("FinalSceneAds");
	}
	
	public void resumeBtn()
	{
		Debug.Log("Resume button clicked !");
		GameManager.Instance.pauseStatus = false;
		Time.timeScale = 1;
		// For example, paused at 60 s and resumed at 75 s moves initialTime forward by 15. The
		// countdown then resumes at the value it showed when paused.
		initialTime += Time.timeSinceLevelLoad - pauseTime;
		GameManager.Instance.countingStatus = true;
		GameManager.Instance.startTimer = true;
		AudioListener.pause =false;
		animateDialog(dialogBox,new Vector3(-10,0,6));
		Destroy(GameObject.Find("ResettingObject").GetComponent("FinalSceneAds"));
	}
	
	public void mainMenuBtn()
	{
		Time.timeScale = 1;
		Application.LoadLevel(0);

	}
	
	public void replayBtn()
	{
		// gameWin already advanced currentLevel, so one is taken off to reload the level just
		// played. After game over or pause it is left alone.
		if(gameStatus == "win")
			GameManager.Instance.currentLevel = GameManager.Instance.currentLevel - 1;
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	/// <summary>
	/// Reloads the same scene. Start then shows the already-advanced currentLevel through
	/// enableLevels.
	/// </summary>
	public void NextBtn()
	{
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	public void resetFinalDialog()
	{
		winText.SetActive(true);
		gameOverText.SetActive(true);
		pauseText.SetActive(true);
		nextLevelBtn.SetActive(true);
	}
	
	public bool isGamePaused()
	{
		// True while paused, during a banner, and after a win or game over.
		return (GameManager.Instance.pauseStatus || (GameManager.Instance.gameoverStatus))? true: false;
	}

	public void loadCars(int num)
	{
		Debug.Log("LoadCar");
		GameObject.Find("Luguage").SetActive(false);
		GameManager.Instance.numBoxes=0;
		// Reuses the banner coroutine, so play pauses for three seconds while "Loaded" is shown.
		StartCoroutine(showNotification(GameObject.Find("Loaded")));
		GameObject.Find("BoxSound").audio.Play();
	}

	public void animateDialog(GameObject gameObj,Vector3 points)
	{
		// A 0.5 s bounce tween in local space. Callers use x = 0 for on-screen and -8 or -10 for
		// off-screen.
		iTween.MoveTo(gameObj, iTween.Hash("position", points, "islocal", true,"easeType",iTween.EaseType.easeOutBounce,"time",0.5f));
	}

	public void showHelpScreen()
	{
		animateDialog(GameObject.Find("HelpScreen"),new Vector3(0,0,6));
	}

	public void hideHelpScreen()
	{
		animateDialog(GameObject.Find("HelpScreen"),new Vector3(-10,0,6));
		GameManager.Instance.countingStatus = true;
		GameManager.Instance.pauseStatus = false;
		GameManager.Instance.gameoverStatus = false;
		GameManager.Instance.startTimer = true;
		// Resetting the base here makes the countdown start from the full lapTime once help
		// closes.
		initialTime = Time.timeSinceLevelLoad;
	}
	
	public IEnumerator stopEnvironment()
	{
		Debug.Log("Stop Environment called!");
		AudioListener.pause = true;
		// With timeScale 0, this WaitForSeconds does not elapse until resumeEnvironment restores
		// timeScale to 1.
		Time.timeScale = 0;
		yield return new WaitForSeconds(1);
	}
	
	public void resumeEnvironment()
	{
		Time.timeScale = 1;
		AudioListener.pause =false;
	}
	
	public void levelMapIndicator()
	{
		GameManager.Instance.ZoomInOutModifier(GameObject.Find("Pin"),0.5f,15f,1,15f);
	}
	
	public void enableLevels()
	{
		// Walks Level1 to Level10 and deactivates all but the current one. A missing name would
		// make Find return null and SetActive throw.
		for(int cnt=1;cnt<=10;cnt++)
		{
			if(cnt !=GameManager.Instance.currentLevel)
				GameObject.Find("Level"+cnt).SetActive(false);
		}
	}
	
	public IEnumerator CheckTaskCompletion()
	{
		// Reads the carCollider position. This local hides the frontWheel field of the same name.
		Vector3 frontWheel = carCollider.transform.position;
		// Checks only while counting. Every win path clears countingStatus, so a finished level is
		// not detected again.
		if(GameManager.Instance.countingStatus)
		{
			switch(GameManager.Instance.currentLevel)
			{
			// On these levels, reaching the bounds of any of Collider1 to Collider5 wins at once.
			case 2:
			case 4:
			case 5:
			case 7:
			case 10:
			{
				
				if(Collider1.collider.bounds.Contains(frontWheel))
				{
					GameManager.Instance.startTimer = false;
					GameManager.Instance.gameoverStatus = true;
					GameManager.Instance.countingStatus = false;
					gameWin();
				}
				else if(Collider2.collider.bounds.Contains(frontWheel))
				{
					GameManager.Instance.startTimer = false;
					GameManager.Instance.gameoverStatus = true;
					GameManager.Instance.countingStatus = false;
					gameWin();

				}
				else if(Collider3.collider.bounds.Contains(frontWheel))
				{
					GameManager.Instance.startTimer = false;
					GameManager.Instance.gameoverStatus = true;
					GameManager.Instance.countingStatus = false;
					gameWin();

				}
				else if(Collider4.collider.bounds.Contains(frontWheel))
				{
					GameManager.Instance.startTimer = false;
					GameManager.Instance.gameoverStatus = true;
					GameManager.Instance.countingStatus = false;
					gameWin();

				}
				else if(Collider5.collider.bounds.Contains(frontWheel))
				{
					GameManager.Instance.startTimer = false;
					GameManager.Instance.gameoverStatus = true;
					GameManager.Instance.countingStatus = false;
					gameWin();

				}
			}
			break;
			// Levels 1, 3, 6, 8 and 9 play a cutscene when the car enters the "CurrentLevel"
			// collider, then win.
			default:
			{
				if(GameObject.Find("CurrentLevel").collider.bounds.Contains(frontWheel))
				{   
					Debug.Log("Inside the game object first" + GameManager.Instance.countingStatus);
					levelMapIndicator();
					GameObject.Find("CurrentLevel").collider.enabled = false;
					animationObj1.animation.Play("walk");
					animationObj2.animation.Play("walk");
					animationObj3.animation.Play("walk");
					// Three walkers tween in x and z toward the local position of "line" over 5 s.
					// They are hidden after 2.5 s, about halfway there.
					iTween.MoveTo(animationObj1, iTween.Hash("z", GameObject.Find("line").transform.localPosition.z,"x", GameObject.Find("line").transform.localPosition.x,"islocal", true,"easeType",iTween.EaseType.linear,"time",5f));
					iTween.MoveTo(animationObj2, iTween.Hash("z", GameObject.Find("line").transform.localPosition.z,"x", GameObject.Find("line").transform.localPosition.x,"islocal", true,"easeType",iTween.EaseType.linear,"time",5f));
					iTween.MoveTo(animationObj3, iTween.Hash("z", GameObject.Find("line").transform.localPosition.z,"x", GameObject.Find("line").transform.localPosition.x,"islocal", true,"easeType",iTween.EaseType.linear,"time",5f));
					ChangeVelocity = true;
					GameManager.Instance.SpeedText.SetActive(false);
					// During the cutscene the car is frozen, the speed text is hidden, and pause
					// and camera switching are blocked.
					GameManager.Instance.isbreakenable = false;
					yield return new WaitForSeconds(2.5f);
					animationObj1.SetActive(false);
					animationObj2.SetActive(false);
					animationObj3.SetActive(false);
					ChangeVelocity = false;
					GameManager.Instance.SpeedText.SetActive(true);
					GameManager.Instance.isbreakenable = true;
					// Each level shows its own marker: 1 → Busted_1, 6 → Busted_2, 3 → Busted_3, 8
					// → Busted_4, 9 → Busted_5. Any other level reaching this branch shows nothing
					// and does not win.
					if(GameManager.Instance.currentLevel == 1)
					{
						GameManager.Instance.Busted_1.SetActive(true);
						GameManager.Instance.startTimer = false;
						GameManager.Instance.gameoverStatus = true;
						GameManager.Instance.countingStatus = false;
						gameWin();	
					}
					else if(GameManager.Instance.currentLevel == 6)
					{
						GameManager.Instance.Busted_2.SetActive(true);
						GameManager.Instance.startTimer = false;
						GameManager.Instance.gameoverStatus = true;
						GameManager.Instance.countingStatus = false;
						gameWin();
					}
					else if(GameManager.Instance.currentLevel == 3)
					{
						GameManager.Instance.Busted_3.SetActive(true);
						GameManager.Instance.startTimer = false;
						GameManager.Instance.gameoverStatus = true;
						GameManager.Instance.countingStatus = false;
						gameWin();
					}
					else if(GameManager.Instance.currentLevel == 8)
					{
						GameManager.Instance.Busted_4.SetActive(true);
						GameManager.Instance.startTimer = false;
						GameManager.Instance.gameoverStatus = true;
						GameManager.Instance.countingStatus = false;
						gameWin();
					}
					else if(GameManager.Instance.currentLevel == 9)
					{
						GameManager.Instance.Busted_5.SetActive(true);
						GameManager.Instance.startTimer = false;
						GameManager.Instance.gameoverStatus = true;
						GameManager.Instance.countingStatus = false;
						gameWin();
					}
				}
			}
			break;
			}
		}
	}
}
