// The game's jobs, run as the host runs them: scenes from its builder, typed lines.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Soomla.Store;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	/// <summary>
	/// Console.SetOut sends every Debug.Log and OpenURL line here, since both write to the console
	/// in the stubs, so tests check ads, links, purchases and level loads by searching this text.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	// A new install: no prefs, a new GameManager, the host started on the main menu.
	public GameTests()
	{
		// Instance builds a new GameManager only while the private static field is null, so
		// clearing it gives each test fresh state; the engine's statics are shared too, which is
		// why the assembly runs tests one at a time.
		typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		PlayerPrefs.DeleteAll();
		Input.touches.Clear();
		// Input, PlayerLoop, Time and Application keep static fields that a previous test may have
		// changed, so each is put back here before the host starts.
		Input.mouseHeld = PlayerLoop.quit = false;
		// A timeScale left at 0 by stopEnvironment would make deltaTime 0, and then no frame would
		// move, tween or count anything.
		Time.timeScale = 1;
		Application.platform = RuntimePlatform.Android;
		Console.SetOut(log);
		Host.Start();
	}

	static void Type(params string[] lines)
	{
		foreach (string line in lines)
			Host.Run(line);
	}

	static GameObject Named(string name) { return Host.Named(name); }
	static Vector3 Local(string name) { return Named(name).transform.localPosition; }
	static bool Exists(string name) { return PlayerLoop.objects.Any(o => o.name == name); }
	static WheelCollider Wheel(string name) { return Named(name).GetComponent<WheelCollider>(); }
	static Controlls Controlls { get { return Named("Controlls").GetComponent<Controlls>(); } }

	// From the menu through the track selection into the level, as a player goes.
	static void Level(int track, int mode)
	{
		// The counter is written only above track 1, because a new install already opens track 1,
		// as the track selection test shows.
		if (track > 1)
			PlayerPrefs.SetInt("trackcounter", track);
		// The frame between sending SelectMode and SelectTrack lets the track selection scene
		// load, since a level load takes effect only at the end of a frame.
		Type("frames 1", "send MainMenu SelectMode " + mode, "frames 1", "send Selection SelectTrack " + track, "frames 2");
	}

	[Fact]
	public void MainMenuOpensWithAdsAndShowsTheRatingDialogFromTheSecondVisit()
	{
		Type("frames 1");
		Assert.True(AudioListener.pause);
		Assert.False(Named("ExitDialog").activeSelf || Named("RatingDialog").activeSelf || Named("HelpScreen").activeSelf);
		Assert.Contains("ConsoliAds: interstitial for scene 0", log.ToString());
		Assert.True(ConsoliAds.Instance.bannerShowing);
		// The first visit to the menu comes from the opening frame, and going into the track
		// selection and back gives the second, after which 40 frames let the rating dialog arrive.
		Type("send MainMenu SelectMode 1", "frames 2", "send Selection BackButton", "frames 40");
		Assert.True(Named("RatingDialog").activeSelf);
		// The third argument rounds both values to three decimals before comparing, which absorbs
		// float drift from tweens run in 1/30 s steps.
		Assert.Equal(0f, Local("RatingDialog").x, 3);
		Assert.Equal(-0.37f, Local("RatingDialog").y, 3);
	}

	[Fact]
	public void RaceSlidesTheModeDialogInAndOutAndSelectModeLoadsTheTrackSelection()
	{
		Type("frames 1", "send MainMenu RaceBtnUp", "frames 20");
		Assert.Equal(0f, Local("ModeSelect").x, 3);
		Type("send MainMenu HideModeScreen", "frames 20");
		Assert.Equal(-8f, Local("ModeSelect").x, 3);
		Type("send MainMenu SelectMode 2", "frames 1");
		Assert.Equal(2, GameManager.Instance.selectedMode);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void HelpScreenShowsAndHidesAndMenuButtonsDoNothingMeanwhile()
	{
		Type("frames 1", "send MainMenu HelpBtnUp");
		Assert.True(Named("HelpScreen").activeSelf);
		Type("send MainMenu RaceBtnUp", "send MainMenu MoreFun", "frames 20");
		Assert.Equal(-8f, Local("ModeSelect").x, 3);
		Assert.DoesNotContain("OpenURL", log.ToString());
		Type("send MainMenu HideHelpScreen");
		Assert.False(Named("HelpScreen").activeSelf);
	}

	[Fact]
	public void AndroidBackKeyOpensTheExitDialogWhichClosesOrQuits()
	{
		// In the editor the Escape key is ignored; only with the platform set to Android does it
		// open the exit dialog.
		Type("frames 1", "platform WindowsEditor", "key Escape", "frames 1");
		Assert.False(Named("ExitDialog").activeSelf);
		Type("platform Android", "key Escape", "frames 1");
		Assert.True(Named("ExitDialog").activeSelf);
		Type("send MainMenu NoButtonUp");
		Assert.False(Named("ExitDialog").activeSelf);
		Type("send MainMenu YesButtonUp");
		Assert.True(PlayerLoop.quit);
	}

	[Fact]
	public void MenuLinksOpenMailAndStorePagesAndHideTheUpdateNotice()
	{
		Type("frames 1", "send MainMenu SendEmail", "send MainMenu RateUsBtn", "send MainMenu HelpBtnUp", "send MainMenu laterBtn", "send MainMenu MoreFun", "send MainMenu HideUpdateScreen", "frames 20");
		Assert.Contains("OpenURL mailto:feedback@studio.example?subject=Feedback%3a%20Uphill%20Bus%20Simulator%20%7c%20v1.0.1%7c%20Android&body=\n", log.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.uphillbus", log.ToString());
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", log.ToString());
		Assert.Equal(-8f, Local("NewUpdate").x, 3);
	}

	[Fact]
	public void RatingDialogPulsesRecordsTheRatingAndCanBeRemoved()
	{
		Type("frames 1", "send MainMenu SelectMode 1", "frames 2", "send Selection BackButton", "frames 5");
		// A scale below 1 after five frames shows the pulse has begun shrinking the Rate button.
		Assert.True(Named("Rate").transform.localScale.x < 1);
		Type("send RatingDialog rateUs", "frames 20");
		Assert.Equal(1, PlayerPrefs.GetInt("RatingDialogs"));
		Assert.True(PlayerPrefs.prefs.ContainsKey("RatingDate"));
		Assert.Equal(-6f, Named("RatingDialog").transform.position.x, 3);
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.uphillbus", log.ToString());
		Type("send RatingDialog SendEmail");
		Assert.Contains("subject=Feeback%3a%20Uphill%20Bus%20Simulator%20%7c%20v1.0%7c%20Android", log.ToString());
		Type("send RatingDialog destroyDialog");
		Assert.False(Exists("RatingDialog"));
	}

	[Fact]
	public void RemoveAdsStaysUnpaidUnlessTheMarketAnswersPaid()
	{
		Type("frames 1", "send MainMenu RemoveAdsUp");
		// StoreInventory.BuyItem raises OnMarketPurchaseStarted before it looks at answerPaid, so
		// this line shows up even though the purchase stays unpaid.
		Assert.Contains("OnMarketPurchaseStarted: com.example.uphillbus.removeads", log.ToString());
		Assert.Equal(0, PlayerPrefs.GetInt("sms_unlock_remove_ads"));
		Assert.True(ConsoliAds.Instance.bannerShowing);
		// Sending remove_ads straight sets the pref without any market answer, so the pref is
		// cleared again before the paid run.
		Type("send MainMenu remove_ads");
		Assert.Equal(1, PlayerPrefs.GetInt("sms_unlock_remove_ads"));
		PlayerPrefs.SetInt("sms_unlock_remove_ads", 0);
		// The finally block puts the static flag back even if a line throws, so no later test gets
		// a paid market; with it set, BuyItem also raises OnMarketPurchase and OnItemPurchased.
		StoreInventory.answerPaid = true;
		try
		{
			Type("send MainMenu RemoveAdsUp");
		}
		finally
		{
			StoreInventory.answerPaid = false;
		}
		Assert.Equal(1, PlayerPrefs.GetInt("sms_unlock_remove_ads"));
		Assert.False(ConsoliAds.Instance.bannerShowing);
	}

	[Fact]
	public void WalkerWalksToItsDestinationTurnsRoundAndWalksBack()
	{
		Type("frames 155");
		// The exact 180 and, later, 360 hold only because the stub keeps Euler angles unwrapped;
		// 155 frames are about 5.2 s of walking.
		Assert.Equal(180f, Named("Walker").transform.eulerAngles.y);
		Assert.InRange(Named("Walker").transform.position.x, 9.5f, 10f);
		Type("frames 150");
		Assert.Equal(360f, Named("Walker").transform.eulerAngles.y);
		Assert.InRange(Named("Walker").transform.position.x, 0f, 0.5f);
	}

	[Fact]
	public void TrackSelectionLocksTracksAboveTheCounterAndPlaysAnOpenOne()
	{
		Type("frames 1", "send MainMenu SelectMode 2", "frames 2");
		// Enumerable.Range(2, 9) yields 2 to 10, so exactly nine locks, in object order, sit under
		// Track2 to Track10 on a new install.
		Assert.Equal(Enumerable.Range(2, 9).Select(i => "Track" + i), PlayerLoop.objects.Where(o => o.name == "Lock").Select(o => o.transform.parent.name));
		Assert.Equal(1, Named("Lock").GetComponent<tk2dSprite>().spriteId);
		Assert.Contains("ConsoliAds: interstitial for scene 1", log.ToString());
		// Choosing a locked track leaves the selection scene, level 1, loaded and shows no
		// progress dialog.
		Type("send Selection SelectTrack 2", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(Named("ProgressDialog").activeSelf);
		Type("send Selection SelectTrack 1");
		Assert.True(Named("ProgressDialog").activeSelf);
		// currentLevel is set as soon as track 1 is chosen, while the scene change waits for the
		// end of the next frame.
		Assert.Equal(1, GameManager.Instance.currentLevel);
		Type("frames 1");
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void BackButtonAndTheAndroidBackKeyReturnFromTheTrackSelection()
	{
		Type("frames 1", "send MainMenu SelectMode 2", "frames 2", "send Selection BackButton", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Type("send MainMenu SelectMode 2", "frames 2", "key Escape", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void TimedLevelStartsOnItsStartPointWithTheLevelNotice()
	{
		Level(2, 2);
		Assert.True(Named("Level2").activeSelf);
		Assert.False(Named("Level1").activeSelf || Named("Level3").activeSelf);
		// Only z is compared with the start point transform1.
		Assert.Equal(Named("transform1").transform.position.z, Named("Player").transform.position.z);
		Type("frames 20");
		// Level 2 zooms its Pin while BankPin keeps scale 1; the level 1 test shows the opposite.
		Assert.True(Named("Pin").transform.localScale.x > 1);
		Assert.Equal(1f, Named("BankPin").transform.localScale.x);
		Assert.Equal(0f, Local("LevelPre2").x, 3);
		Assert.True(GameManager.Instance.pauseStatus);
		// Together with the 20 frames above, these 95 frames, about 3.2 s, slide the level notice
		// out, unpause the game and start the count.
		Type("frames 75");
		Assert.Equal(-8f, Local("LevelPre2").x, 3);
		Assert.False(GameManager.Instance.pauseStatus);
		Assert.True(GameManager.Instance.countingStatus);
	}

	[Fact]
	public void FreeModeStartsAtOnce()
	{
		Level(3, 1);
		Assert.Contains("Free Mode", log.ToString());
		Assert.False(Named("Level3").activeSelf);
		Assert.False(GameManager.Instance.pauseStatus);
		Assert.True(GameManager.Instance.startTimer);
	}

	[Fact]
	public void PedalsDriveTheRearWheelsReverseAfterTheGearLeverAndBrakeWithLights()
	{
		Level(1, 1);
		// Setting isGameStarted by hand starts driving at once, without waiting for any intro.
		Type("send Player isGameStarted true", "touch 600 100 began", "frames 3");
		// Only the rear wheels get the 39 torque, and the front stays at 0 unless four wheel drive
		// is on, as FourWheelDriveAndTiltSteering shows.
		Assert.Equal(39f, Wheel("WheelRL").motorTorque, 3);
		Assert.Equal(39f, Wheel("WheelRR").motorTorque, 3);
		Assert.Equal(0f, Wheel("WheelFL").motorTorque);
		Assert.True(Named("Player").audio.pitch > 1);
		Type("touch 600 100 ended", "frames 2");
		Assert.Equal(0f, Wheel("WheelRL").motorTorque);
		// A tap on the gear lever, then gas again, plays GearDownAnimation and turns the same
		// torque negative.
		Type("touch 100 150 began", "frames 1", "touch 100 150 ended", "frames 2", "touch 600 100 began", "frames 1");
		Assert.Equal("GearDownAnimation", Named("Gearlevel").animation.playing);
		Assert.Equal(-39f, Wheel("WheelRL").motorTorque, 3);
		Type("touch 600 100 ended", "frames 2", "touch 450 100 began", "frames 1");
		// The brake puts 90 on front and rear wheels alike and switches the lights on for as long
		// as it is held.
		Assert.Equal(90f, Wheel("WheelFL").brakeTorque, 3);
		Assert.Equal(90f, Wheel("WheelRR").brakeTorque, 3);
		Assert.True(Named("Lights").activeSelf);
		Type("touch 450 100 ended", "frames 1");
		Assert.False(Named("Lights").activeSelf);
	}

	[Fact]
	public void InTheEditorTheMouseWorksThePedals()
	{
		Application.platform = RuntimePlatform.OSXEditor;
		Level(1, 1);
		// With an editor platform, mouse down and up stand in for a touch's began and ended.
		Type("send Player isGameStarted true", "mouse 600 100 down", "frames 1");
		Assert.Equal(39f, Wheel("WheelRL").motorTorque, 3);
		Type("mouse 600 100 up", "frames 1");
		Assert.Equal(0f, Wheel("WheelRL").motorTorque);
	}

	[Fact]
	public void FourWheelDriveAndTiltSteering()
	{
		PlayerPrefs.SetInt("fourwheeldrive", 1);
		PlayerPrefs.SetInt("steering", 1);
		Level(1, 1);
		// A tilt of 0.5 turns into a steering angle of 10 on the front wheels.
		Type("send Player isGameStarted true", "tilt 0.5", "touch 600 100 began", "frames 1");
		Assert.Equal(39f, Wheel("WheelFL").motorTorque, 3);
		Assert.Equal(10f, Wheel("WheelFR").steerAngle, 3);
	}

	[Fact]
	public void AStoppedCarDoesNotDrive()
	{
		Level(1, 1);
		Type("send Player isGameStarted false");
		Assert.False(Named("Gas").activeSelf || Named("Break").activeSelf || Named("Gearlevel").activeSelf);
		Type("send Player isGameStarted true", "send Player Pause true", "touch 600 100 began", "frames 1");
		Assert.Equal(0f, Wheel("WheelRL").motorTorque);
		// While paused, gas gives no torque and the wheels hold a brake of 900.
		Assert.Equal(900f, Wheel("WheelRL").brakeTorque, 3);
		Type("send Player Pause false", "send Player SetGameOverWithCrash true", "frames 1");
		Assert.Equal(0f, Wheel("WheelRL").motorTorque);
		Type("send Player stopAllSounds");
		Assert.False(Named("Player").audio.isPlaying);
	}

	[Fact]
	public void DrivingIntoATaskColliderWinsAndOpensTheNextTrack()
	{
		Level(2, 1);
		// Moving the player 100 units along -x brings it into the level's task collider, and 20
		// frames let the dialog box tween in to x 0.
		Type("move Player -100 0 0", "frames 20");
		Assert.True(Named("WinText").activeSelf);
		Assert.False(Named("GameOverText").activeSelf);
		Assert.Equal(0f, Local("DialogBox").x, 3);
		Assert.Equal(3, GameManager.Instance.currentLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("trackcounter"));
		// FinalSceneAds asks ConsoliAds for scene 2's interstitial when the remove-ads pref is
		// unset, and the stub prints this line.
		Assert.Contains("ConsoliAds: interstitial for scene 2", log.ToString());
	}

	[Fact]
	public void ReachingTheThiefBustsHimAndANewInstallOpensTrackTwo()
	{
		Level(1, 1);
		// The pref is set after the level has loaded, yet still before the end dialog appears, so
		// FinalSceneAds finds it set and asks for no ad, as the last assert checks.
		PlayerPrefs.SetInt("sms_unlock_remove_ads", 1);
		Type("move Player -600 0 0", "frames 1");
		Assert.Equal("walk", Named("boy1").animation.playing);
		Assert.False(GameManager.Instance.isbreakenable);
		// Busted appears between frames 74 and 77 after the thief is reached, about 2.5 s.
		Type("frames 73");
		Assert.False(Named("BustedX1").activeSelf);
		Type("frames 3");
		Assert.True(Named("BustedX1").activeSelf);
		Assert.False(Named("boy1").activeSelf);
		Assert.True(Named("WinText").activeSelf);
		// Winning level 1 on a new install raises the counter to 2.
		Assert.Equal(2, PlayerPrefs.GetInt("trackcounter"));
		Assert.DoesNotContain("interstitial for scene 2", log.ToString());
	}

	[Fact]
	public void TimedModeRunsOutOfFuel()
	{
		Level(2, 2);
		// The 5000 frames are about 167 s, leaving the timer between 1 and 29.
		Type("frames 5000");
		Assert.InRange(GameManager.Instance.timerTime, 1, 29);
		// The fuel gauge's angle equals minus the timer exactly, because the stub keeps negative
		// angles as set.
		Assert.Equal(-GameManager.Instance.timerTime, Named("FuelGuage").transform.localRotation.eulerAngles.z);
		Assert.True(Named("FuelSound").audio.isPlaying);
		// The 420 more frames, 14 s, run the timer out.
		Type("frames 420");
		Assert.True(GameManager.Instance.gameoverStatus);
		Assert.True(Named("GameOverText").activeSelf);
		Assert.False(Named("WinText").activeSelf);
		Assert.True(Named("GameOverSound").audio.isPlaying);
		Assert.Contains("ConsoliAds: interstitial for scene 2", log.ToString());
		// The 1500 frames between pause and resume, 50 s, must not count, so the timer reads 176
		// after them.
		Type("send Controlls replayBtn", "frames 100", "send Controlls pauseButton", "frames 1500", "send Controlls resumeBtn", "frames 1");
		// After 5250 more frames, 175 s, the timer has fallen from 176 to 1, and loadCars then
		// still ends the game.
		Assert.Equal(176, GameManager.Instance.timerTime);
		Type("frames 5250");
		Assert.Equal(1, GameManager.Instance.timerTime);
		Type("send Controlls loadCars 1", "frames 100");
		Assert.True(GameManager.Instance.gameoverStatus);
	}

	[Fact]
	public void PauseResumeAndTheDriveButtonsFlags()
	{
		Level(1, 1);
		Type("send Controlls pauseButton", "frames 20");
		Assert.True(GameManager.Instance.pauseStatus);
		Assert.True(Named("PauseText").activeSelf);
		Assert.False(Named("WinText").activeSelf);
		Assert.Equal(0f, Local("DialogBox").x, 3);
		Type("send Controlls AccelDown");
		// While paused, AccelDown leaves the accelerator flag off.
		Assert.False(Controlls.isAccelEnabled);
		Type("send Controlls resumeBtn", "frames 20");
		Assert.False(GameManager.Instance.pauseStatus);
		Assert.Equal(-10f, Local("DialogBox").x, 3);
		Type("send Controlls BreakDown", "send Controlls AccelDownBack");
		Assert.True(Controlls.isBreakEnabled && Controlls.isAccelEnabled);
		// Holding brake or reverse clears isDriveEnabled, and releasing both sets it again.
		Assert.False(Controlls.isDriveEnabled);
		Type("send Controlls BreakUp", "send Controlls AccelUpBack");
		Assert.False(Controlls.isBreakEnabled || Controlls.isAccelEnabled);
		Assert.True(Controlls.isDriveEnabled);
	}

	[Fact]
	public void CameraHelpEnvironmentAndLuggageButtons()
	{
		Level(1, 1);
		Type("send Controlls SetCurrentCamera");
		Assert.False(Named("Main_Camera").camera.enabled);
		Assert.True(Named("InsideCamera").camera.enabled);
		Assert.Equal(0f, Local("DashBoard").x);
		Type("send Controlls showHelpScreen", "frames 20");
		Assert.Equal(0f, Local("HelpScreen").x, 3);
		Type("send Controlls hideHelpScreen", "frames 20");
		Assert.Equal(-10f, Local("HelpScreen").x, 3);
		Type("send Controlls stopEnvironment");
		Assert.Equal(0f, Time.timeScale);
		// resumeEnvironment comes before any frames, since at timeScale 0 these 20 frames would
		// move nothing.
		Type("send Controlls resumeEnvironment", "send Controlls loadCars 1", "frames 20");
		Assert.False(Named("Luguage").activeSelf);
		Assert.Equal(0f, Local("Loaded").x, 3);
		Assert.True(Named("BoxSound").audio.isPlaying);
	}

	[Fact]
	public void EndDialogButtonsReplayGoOnOrLeave()
	{
		Level(2, 1);
		Type("move Player -100 0 0", "frames 1", "send Controlls resetFinalDialog");
		Assert.True(Named("GameOverText").activeSelf && Named("PauseText").activeSelf && Named("NextButton").activeSelf);
		Type("send Controlls replayBtn", "frames 2");
		Assert.Equal(2, GameManager.Instance.currentLevel);
		// PlayerLoop.Frame prints the scene index on each load, so this count counts scene loads:
		// once from Level and again after replay.
		Assert.Equal(2, Regex.Matches(log.ToString(), "Loaded level 2").Count);
		Type("move Player -100 0 0", "frames 1", "send Controlls NextBtn", "frames 2");
		Assert.Equal(3, GameManager.Instance.currentLevel);
		// Next raises currentLevel to 3 but loads scene 2 once more, so the levels share one
		// scene.
		Assert.Equal(3, Regex.Matches(log.ToString(), "Loaded level 2").Count);
		Type("send Controlls mainMenuBtn", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AfterTheLastLevelTheDonateDialogSlidesIn()
	{
		Level(10, 1);
		Type("move Player -100 0 0", "frames 40");
		// On track 10 the end dialog hides Next and slides the donate dialog in.
		Assert.False(Named("NextButton").activeSelf);
		Assert.Equal(0f, Local("Donate").x, 3);
		Type("send Donate DonateBtnPressed");
		Assert.Contains("OnMarketPurchaseStarted: com.example.uphillbus.donate", log.ToString());
		// The donate item goes through the same BuyItem path, and the market answers unpaid.
		Assert.Contains("Soomla: the market answered unpaid", log.ToString());
		Type("send Donate noThanksBtnPressed");
		Assert.False(Exists("Donate"));
	}

	[Fact]
	public void OnLevelOneTheBankPinZooms()
	{
		Level(1, 1);
		Type("frames 10");
		// Level 1 zooms BankPin while MallPin stays at scale 1.
		Assert.True(Named("BankPin").transform.localScale.x > 1);
		Assert.Equal(1f, Named("MallPin").transform.localScale.x);
	}
}
