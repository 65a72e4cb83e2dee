using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test for each job of the game, then the rules the jobs rest on.</summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so each test has its own writer and counts only
	/// its own lines.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	public GameTests()
	{
		// Reset comes first so that prefs, timeScale, held keys and the asked scene from an
		// earlier test don't leak in, and so leftover objects stop running in this test's frames.
		Host.Reset();
		Console.SetOut(log);
	}

	/// <summary>
	/// Lines are compared whole after trimming, which also drops a carriage return; two RateUs
	/// calls give 2.
	/// </summary>
	int Logged(string line) { return log.ToString().Split('\n').Count(l => l.Trim() == line); }

	static void Frames(int count) { for (int i = 0; i < count; i++) Host.Frame(1f); }

	/// <summary>
	/// The stub's SendMessage throws when no script has the method, so a misnamed handler fails the
	/// test rather than passing silently.
	/// </summary>
	static void Enter(MonoBehaviour zone, GameObject collider) { zone.gameObject.SendMessage("OnTriggerEnter", collider.GetComponent<Collider>()); }

	static void Send(MonoBehaviour script, string method) { script.gameObject.SendMessage(method); }

	static float[] Alphas(LevelScene s) { return s.images.Select(i => i.color.a).ToArray(); }

	/// <summary>
	/// One frame of a second runs OnEnable, Start and one Update, so a level's clock has already
	/// lost a second: level 1 shows 01:19 and level 3 shows 01:39.
	/// </summary>
	static LevelScene Started(int current, int unlocked)
	{
		var s = new LevelScene(current, unlocked);
		Host.Frame(1f);
		return s;
	}

	[Fact]
	public void MenuIntro_MovesTitleAndButtonsAndUnpausesAudio()
	{
		var m = new MenuScene();
		// Pause is set before the first frame so that the assertion proves the intro turns the
		// audio back on.
		AudioListener.pause = true;
		Host.Frame(1f);
		Assert.Equal(new Vector3(-1.40439f, 0.75f, 0), m.title.transform.localPosition);
		Assert.Equal(new Vector3(-1.86f, -0.69f, 0), m.play.transform.localPosition);
		Assert.Equal(new Vector3(-1.86f, -1.4f, 0), m.rateUs.transform.localPosition);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ExitConfirmation_HidesButtonsOnceWhileEscapeHeld_NoPutsThemBack_YesQuits()
	{
		var m = new MenuScene();
		Host.keys.Add(KeyCode.Escape);
		Frames(3);
		Assert.False(Mainmenu.buttonsShown);
		Assert.False(m.play.activeSelf || m.rateUs.activeSelf);
		Assert.Equal(new Vector3(-0.99f, 0.42f, 0), m.exitScreen.transform.localPosition);
		Host.keys.Clear();
		Send(m.menu, "noBtn");
		Assert.True(Mainmenu.buttonsShown && m.play.activeSelf && m.rateUs.activeSelf);
		Assert.Equal(new Vector3(-0.99f, 10.7f, 0), m.exitScreen.transform.localPosition);
		Send(m.menu, "yesbtn");
		Assert.True(Host.quit);
	}

	[Fact]
	public void Play_LoadsLevelSelection()
	{
		Send(new MenuScene().menu, "playBtn");
		Assert.Equal("1_levelselection", Host.sceneAsked);
	}

	[Fact]
	public void RateUs_FromMenuAndPauseMenu()
	{
		Send(new MenuScene().menu, "rateus");
		Send(new LevelScene(1, 1).controls, "rateus");
		Assert.Equal(2, Logged("TsAdsManager.RateUs"));
	}

	[Fact]
	public void LevelSetUp_ShowsNumberPlacesCarAndSetsTime()
	{
		var s = Started(3, 3);
		Assert.Equal(new[] { false, false, true, false, false, false, false, false }, s.levelNumbers.Select(o => o.activeSelf));
		Assert.Equal(new Vector3(73.7151f, 142.0245f, 592.3151f), s.car.transform.localPosition);
		Assert.Equal(new Vector3(-3.97131f, -152.811f, -2.08261f), s.car.transform.eulerAngles);
		Assert.Equal("01:39", s.timer.text);
		Assert.Equal(1, Logged("TsAdsManager.HideAdmob"));
		Assert.Equal(1, Logged("TsAdsManager.InitializeAdmobInterstitial"));
	}

	[Fact]
	public void Countdown_ByFrameTimeAsMinutesAndSeconds()
	{
		var s = Started(1, 1);
		Assert.Equal("01:19", s.timer.text);
		// From 79 seconds left, 20.5 more leave 58.5, which the assertion expects shown with the
		// fraction dropped as 00:58.
		Host.Frame(20.5f);
		Assert.Equal("00:58", s.timer.text);
	}

	[Fact]
	public void TimeOver_StopsTheDriveOnce()
	{
		var s = Started(1, 1);
		// This leaves 0.5 of the 79 seconds, and the test expects the time-over state to have been
		// reached already.
		Host.Frame(78.5f);
		Assert.Equal(new[] { 0f, 0f, 0f, 0f, 0f }, Alphas(s));
		Assert.False(s.map.activeSelf || s.time.activeSelf || s.pauseBtn.activeSelf);
		Assert.True(s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(AudioListener.pause);
		Assert.Equal(new Vector3(-0.1f, -0.1f, 0), s.timeOver.transform.localPosition);
		// The screen is moved away by hand, so three more frames must leave it there and log one
		// ad, showing that time over acts only once.
		s.timeOver.transform.localPosition = new Vector3(0, 10, 0);
		Frames(3);
		Assert.Equal(new Vector3(0, 10, 0), s.timeOver.transform.localPosition);
		Assert.Equal(1, Logged("TsAdsManager.ShowUnityAd"));
	}

	[Fact]
	public void LeavingALevel_EscapeOrNextLevelLoadsSceneOne()
	{
		Started(1, 1);
		Host.keys.Add(KeyCode.Escape);
		Host.Frame(1f);
		// Escape asks for scene index 1 as an int, not a scene name.
		Assert.Equal(1, Host.sceneAsked);
		// The Escape load has ended the scene, so the second half starts from a fresh reset.
		Host.Reset();
		var s = new LevelScene(1, 1);
		// timeScale is set to 0 first so that the assertion proves onNextlevel puts it back to 1.
		Time.timeScale = 0;
		s.level.onNextlevel();
		Assert.Equal(1, Host.sceneAsked);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseAndResume()
	{
		var s = Started(1, 1);
		Send(s.controls, "btnPause");
		// While paused, timeScale is 0, so the stub's deltaTime is 5 × 0 = 0 and the timer stays
		// at 01:19.
		Host.Frame(5f);
		Assert.Equal("01:19", s.timer.text);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(s.pauseMenu.activeSelf && AudioListener.pause && s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.False(s.map.activeSelf || s.time.activeSelf || s.pauseBtn.activeSelf);
		Assert.Equal(new[] { 0f, 0f, 0f, 0f, 0f }, Alphas(s));
		Send(s.controls, "btnResume");
		// After resume, one frame counts down a full second again, from 01:19 to 01:18.
		Host.Frame(1f);
		Assert.Equal("01:18", s.timer.text);
		Assert.False(s.pauseMenu.activeSelf || AudioListener.pause || s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(s.map.activeSelf && s.time.activeSelf && s.pauseBtn.activeSelf);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f }, Alphas(s));
	}

	[Fact]
	public void RestartAndMenu_LoadWithTimeScaleOne()
	{
		// Both loads start from timeScale 0 so that each assertion proves the handler restores 1
		// before loading.
		Time.timeScale = 0;
		Send(new LevelScene(1, 1).controls, "btnRestart");
		Assert.Equal("2_levels", Host.sceneAsked);
		Assert.Equal(1f, Time.timeScale);
		Time.timeScale = 0;
		Send(new LevelScene(1, 1).controls, "btnMenu");
		Assert.Equal("0_maimenu", Host.sceneAsked);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(1, Logged("TsAdsManager.ShowAdmobInterstitial"));
		Assert.Equal(1, Logged("TsAdsManager.VisibleAdmob"));
	}

	/// <summary>
	/// Each alpha array follows the image order race, brake, right, left, steering.
	/// </summary>
	[Theory]
	[InlineData("SteeringControl", true, false, new[] { 1f, 1f, 0f, 0f, 1f })]
	[InlineData("TiltControl", false, true, new[] { 1f, 1f, 0f, 0f, 0f })]
	[InlineData("ArrowControl", false, false, new[] { 1f, 1f, 1f, 1f, 0f })]
	public void SteeringMode_SetsFlagsAndImagesAndResumes(string mode, bool wheel, bool tilt, float[] alphas)
	{
		var s = Started(1, 1);
		// Pausing first lets the test show that choosing a mode also undoes the pause.
		Send(s.controls, "btnPause");
		Send(s.controls, mode);
		var car = s.car.GetComponent<RCCCarControllerV2>();
		Assert.Equal((wheel, tilt), (car.steeringWheelControl, car.useAccelerometerForSteer));
		Assert.Equal(alphas, Alphas(s));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(s.pauseMenu.activeSelf || AudioListener.pause || s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(controller.timerRunning);
	}

	[Fact]
	public void MidRouteScene_PlaysThenHandsControlBack()
	{
		var s = Started(4, 4);
		Enter(s.midRoute, s.carCollider);
		Assert.False(controller.timerRunning);
		Assert.True(s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal(new[] { 0f, 0f, 0f, 0f, 0f }, Alphas(s));
		// The scene's position and rotation are checked right after the entry, before any frame
		// has run.
		Assert.Equal(new Vector3(67.5f, 142.1f, 591.3f), s.exitCar.transform.localPosition);
		Assert.Equal(new Vector3(0, -161.1f, 0), s.exitCar.transform.eulerAngles);
		// After four frames the exit scene is still on; the fifth hands the car, timer and
		// controls back.
		Frames(4);
		Assert.True(s.exitCar.activeSelf);
		Host.Frame(1f);
		Assert.False(s.exitCar.activeSelf || s.stop.activeSelf || s.car.GetComponent<Rigidbody>().isKinematic);
		Assert.True(controller.timerRunning && s.time.activeSelf);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f }, Alphas(s));
	}

	[Fact]
	public void LevelFinish_PlaysSceneThenCompletesAndUnlocksNext()
	{
		var s = Started(1, 1);
		Enter(s.finish, s.carCollider);
		Assert.Equal(new Vector3(829.28f, 144.0155f, 462.61f), s.enteringTaxi.transform.localPosition);
		Assert.Equal(new Vector3(0, 26.46f, 0), s.enteringTaxi.transform.eulerAngles);
		// The finish scene takes three frames: level complete is still hidden after two and shown
		// after the third.
		Frames(2);
		Assert.False(s.levelComplete.activeSelf);
		Host.Frame(1f);
		Assert.True(s.levelComplete.activeSelf);
		Assert.False(s.enteringTaxi.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(2, prefs1.GetLevelNumber());
	}

	[Theory]
	[InlineData(2, 5, 5)]
	[InlineData(8, 8, 8)]
	public void Unlocking_OnlyPastTheHighestUnlockedLevelAndNotPastEight(int current, int unlocked, int expected)
	{
		var s = Started(current, unlocked);
		Enter(s.finish, s.carCollider);
		Frames(5);
		Assert.True(s.levelComplete.activeSelf);
		Assert.Equal(expected, prefs1.GetLevelNumber());
	}

	[Fact]
	public void Zones_IgnoreAColliderOfAnotherName()
	{
		var s = Started(4, 4);
		// The collider sits on an object named Wheel rather than Collider, so neither zone should
		// start its scene.
		var wheel = new GameObject("Wheel");
		wheel.AddComponent<Collider>();
		Enter(s.midRoute, wheel);
		Enter(s.finish, wheel);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f }, Alphas(s));
		Assert.True(controller.timerRunning);
		Assert.False(s.exitCar.activeSelf);
	}

	[Fact]
	public void Zones_ASecondEntryAfterTheSceneDoesNothing()
	{
		var s = Started(4, 4);
		Enter(s.midRoute, s.carCollider);
		// Five frames play the mid-route scene out, so the second entry finds the zone already
		// used; ShowChartboost is logged twice over all four entries.
		Frames(5);
		Enter(s.midRoute, s.carCollider);
		Assert.Equal(new[] { 1f, 1f, 1f, 1f, 1f }, Alphas(s));
		Assert.False(s.exitCar.activeSelf);
		Enter(s.finish, s.carCollider);
		Frames(5);
		Enter(s.finish, s.carCollider);
		Assert.False(s.exitCar.activeSelf);
		Assert.Equal(2, Logged("TsAdsManager.ShowChartboost"));
	}

	[Fact]
	public void Zones_TheScenesWaitHoldsWhileTimeScaleIsZero()
	{
		// Level 6's mid-route scene uses EnteringTaxi rather than ExitCar.
		var s = Started(6, 6);
		Enter(s.midRoute, s.carCollider);
		Send(s.controls, "btnPause");
		// With timeScale 0, every frame passes a deltaTime of 0, so the scene's wait never
		// shrinks; after resume, three frames finish it.
		Frames(5);
		Assert.True(s.enteringTaxi.activeSelf);
		Send(s.controls, "btnResume");
		Frames(3);
		Assert.False(s.enteringTaxi.activeSelf);
	}
}
