/*
 * Tests of a level scene, played through GameTest's helpers: each test seeds PlayerPrefs, enters a
 * level by mode and ID with Play, drives it with text commands ("move", "touch", "frames",
 * "LevelManager.X"), then checks which objects are active, HUD texts, time scale and stored keys.
 * The game state carries over within a test, so later Play calls see what earlier runs stored.
 * Social.Active is a fresh platform per test, and no achievements are reported until SignIn is
 * called.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

// Scene 1: a level.
public class LevelTests : GameTest
{
	[Fact]
	public void SetUpActivatesTheChosenCarOnTheLevelsSpawnPoint()
	{
		// CarID 1 should spawn Car1 instead of Car0, and controll 1 selects arrow steering, which
		// turns off wheel steering in RCC_Settings.
		PlayerPrefs.SetInt("CarID", 1);
		PlayerPrefs.SetInt("controll", 1);
		Play(1, 3);
		Assert.True(Shown("Car1") && !Shown("Car0") && Shown("ArrivalLevels3") && Shown("roadblocks0") && Shown("ArrivalHelp"));
		Assert.Equal(Obj("PlayerPosArrival3").transform.position, Obj("Car1").transform.position);
		// The car takes the spawn point's yaw of 30 degrees as well as its position.
		Assert.Equal(30, Obj("Car1").transform.eulerAngles.y);
		Assert.True(Obj("ArrowSteerON").activeSelf);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void RoadblockPerArrivalLevelAndHelpScreenPerMode()
	{
		Play(1, 2);
		// Arrival level 2 has no roadblock, while level 9 activates roadblocks[6], so roadblocks
		// are chosen per level, not per mode.
		Assert.DoesNotContain(Level.roadblocks, r => r.activeSelf);
		Play(1, 9);
		Assert.True(Level.roadblocks[6].activeSelf);
		Play(3, 5);
		// Parking level 5 uses the checkpoint help and parking checkpoint manager, but level 4
		// uses the arrival help and no manager.
		Assert.True(Shown("CheckPTHelp") && !Shown("ArrivalHelp") && Shown("checkPTManagerObjParking"));
		Play(3, 4);
		Assert.True(Shown("ArrivalHelp") && !Shown("CheckPTHelp") && !Shown("checkPTManagerObjParking"));
		Play(2, 0);
		Assert.True(Shown("CheckPTHelp") && Shown("checkPTManagerObj"));
		Play(4);
		// Free mode needs no help screen: it is ready at once, with a timer and no best time.
		Assert.True(Level.isReadytoGo && Shown("FreemodeTimer") && !Shown("besttimeUI"));
	}

	[Fact]
	public void HelpScreenStartsAndDontShowAgainIsStored()
	{
		Play(1);
		// OFFReminder stores ArrivalHelp = 1, so the second launch skips the help screen and
		// starts ready.
		Run("LevelManager.OFFReminder", "LevelManager.ReadytoStartMenu");
		Assert.True(Level.isReadytoGo && !Shown("ArrivalHelp") && Int("ArrivalHelp") == 1);
		Play(1);
		Assert.True(Level.isReadytoGo && !Shown("ArrivalHelp"));
	}

	[Fact]
	public void HudShowsDistanceSpeedAndBestTime()
	{
		PlayerPrefs.SetFloat("ArrivalMinutes0", 1);
		PlayerPrefs.SetFloat("ArrivalSeconds0", 5);
		PlayerPrefs.SetInt("CarID", 2);
		Play(1);
		// Car2 is chosen so the HUD reads its speed, and the stored best of 1 minute 5 seconds is
		// shown as 01:05.
		Run("move Car2 0 0 260");
		Assert.Equal(("25 km", "45000 km/h", "01:05"), (Text("destanccetxt"), Text("speedtxt"), Text("finishTXT1")));
	}

	[Fact]
	public void PauseStopsTimeAndSoundUntilResumed()
	{
		Play(1);
		// Pausing before the level is started has no effect, so the menu stays hidden.
		Run("LevelManager.PauseMenu1");
		Assert.False(Shown("pauseMenuObj"));
		Run("LevelManager.ReadytoStartMenu", "LevelManager.PauseMenu1");
		Assert.True(Shown("pauseMenuObj") && !Shown("Controller0") && Time.timeScale == 0 && AudioListener.pause);
		Run("LevelManager.ResumeMenu");
		Assert.True(!Shown("pauseMenuObj") && Shown("Controller0") && Time.timeScale == 1 && !AudioListener.pause);
	}

	[Fact]
	public void LevelSettingsToggleSoundVibrationAndSteering()
	{
		Play(1);
		Run("LevelManager.OptionMenu", "LevelManager.vehicleSoundToOFF", "LevelManager.gameSoundToOFF", "LevelManager.VibrationToOFF", "LevelManager.ControllMenu");
		Assert.True(Shown("SettingMenuObj") && Shown("vehicleOFF") && Shown("MusicOFF") && Shown("ArrowSteerON"));
		// Each switch stores 1 for off, and ControllMenu stores 1 for arrow steering.
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "VSound", "GMusic", "vibration", "controll" }.Select(Int));
		Assert.True(Obj("Car0").GetComponent<AudioSource>().mute);
		Assert.False(RCC_Settings.Instance.useSteeringWheelForSteering);
		Run("LevelManager.vehicleSoundToON", "LevelManager.gameSoundToON", "LevelManager.VibrationToON", "LevelManager.ControllMenu", "LevelManager.toHideControllMenu");
		// Turning back on stores 0, and a second ControllMenu call moves controll from 1 to 2
		// (wheel).
		Assert.Equal(new[] { 0, 0, 0, 2 }, new[] { "VSound", "GMusic", "vibration", "controll" }.Select(Int));
		Assert.False(Obj("Car0").GetComponent<AudioSource>().mute || Shown("Controller0"));
		// Showing the hidden controls applies the stored wheel choice to RCC_Settings.
		Run("LevelManager.toShowHideenControllMenu");
		Assert.True(Shown("Controller0") && RCC_Settings.Instance.useSteeringWheelForSteering);
	}

	[Fact]
	public void FinishingShowsTheCompleteScreenAndStoresTheResult()
	{
		Play(1);
		// Touching Finish completes the level: 3260 frames give the 01:05 time shown.
		Run("frames 3260", "touch Car0 Finish");
		Assert.True(Shown("levcomptObj") && Level.isLevelComplete && Time.timeScale == 0 && !Shown("Controller0"));
		Assert.True(Shown("AllStars2") && Shown("Jobsdone2"));
		Assert.Equal(("01:05", "01:05", "$ 1700"), (Text("finishTXT0"), Text("finishTXT1"), Text("finishTXT2")));
		// 1900 coins are the first launch's 200 plus the $ 1700 reward, 3 stars go to level 0, and
		// the arrival unlock count moves from 1 to 2.
		Assert.Equal((1900, 3, 2), (Int("Tcoins"), Int("LevelStarAR0"), Int("ArrivalLevelNum")));
		Run("touch Car0 Finish");
		// A second Finish touch on the complete screen pays nothing more.
		Assert.Equal(1900, Int("Tcoins"));
		Run("LevelManager.ToLevelPage", "frames 1");
		// Back on the grid, level 1 shows as unlocked and level 0 shows its stars and best time.
		Assert.True(Obj("ArrivalLevels1").transform.GetChild(1).gameObject.activeSelf && Obj("ArrivalLevels0").transform.GetChild(5).gameObject.activeSelf);
		Assert.Equal("01:05", Text("ArrivalbestTime0"));
	}

	[Fact]
	public void BestTimeStarsAndUnlockOnlyImprove()
	{
		PlayerPrefs.SetFloat("CkPointMinutes9", 0);
		PlayerPrefs.SetFloat("CkPointSeconds9", 30);
		PlayerPrefs.SetInt("LevelStarCK9", 3);
		PlayerPrefs.SetInt("CkPointLevelNum", 10);
		Play(2, 9);
		// The crash and resume make this run slower (00:40) and cost a star.
		Run("move Car0 600 0 70", "touch Car0 AICar2", "LevelManager.ResumeCrashedMenu", "frames 1999", "touch Car0 Finish");
		// The stored 00:30, 3 stars and unlock count of 10 are all kept, because the new run is
		// worse.
		Assert.Equal((0f, 30f, 3, 10), (PlayerPrefs.GetFloat("CkPointMinutes9"), PlayerPrefs.GetFloat("CkPointSeconds9"), Int("LevelStarCK9"), Int("CkPointLevelNum")));
		Assert.Equal("00:40", Text("finishTXT0"));
	}

	[Fact]
	public void DoubleRewardPaysAgainOncePerScreen()
	{
		Play(3);
		Run("touch Car0 Finish", "LevelManager.DoubleRewardShow");
		// Parking pays 1500, and the double reward pays it once more on top of the starting 200.
		Assert.Equal(200 + 1500 * 2, Int("Tcoins"));
		Assert.True(!Shown("dbrewardBtn") && Shown("dbrewardDullBtn"));
	}

	[Fact]
	public void CrashShowsTheFailedScreenAndEachResumeCostsAStar()
	{
		Play(1);
		Run("touch Car0 AICar0");
		Assert.True(Shown("levFailedObj") && Level.isLevelFailed && Time.timeScale == 0 && Shown("crashResumeBtn"));
		Run("LevelManager.ResumeCrashedMenu");
		Assert.True(!Shown("levFailedObj") && Time.timeScale == 1 && Level.resumercounter == 1);
		Run("touch Car0 Finish");
		// One resume lowers the finish stars from 3 to 2.
		Assert.Equal(2, Object.FindObjectOfType<FinishLine>().StarCounter);
	}

	[Fact]
	public void TheFourthCrashDullsTheResumeButton()
	{
		Play(1);
		// Three crashes with resumes, then a fourth crash, after which the resume button is
		// swapped for its dull copy.
		Run("touch Car0 AICar0", "LevelManager.ResumeCrashedMenu", "touch Car0 AICar0", "LevelManager.ResumeCrashedMenu", "touch Car0 AICar0",
			"LevelManager.ResumeCrashedMenu", "touch Car0 AICar0");
		Assert.True(!Shown("crashResumeBtn") && Shown("crashResumeBtnDull"));
		Run("LevelManager.ResumeCrashedMenu", "touch Car0 Finish");
		// After the fourth resume no stars are left at the finish.
		Assert.Equal(0, Object.FindObjectOfType<FinishLine>().StarCounter);
	}

	[Fact]
	public void NextRetryAndRightTheCar()
	{
		Play(1, 8);
		Run("LevelManager.RePositionPlayer");
		// Righting the car zeroes pitch and roll but keeps the yaw of 82.
		Assert.Equal(new Vector3(0, 82, 0), Obj("Car0").transform.eulerAngles);
		Run("LevelManager.NextLev", "frames 1");
		Assert.True(Shown("ArrivalLevels9") && Int("ArrivalLevelID") == 9);
		// NextLev past level 9 stays on level 9, and RetryLev reloads it with time running.
		Run("LevelManager.NextLev", "frames 1", "LevelManager.RetryLev", "frames 1");
		Assert.True(Shown("ArrivalLevels9") && Time.timeScale == 1);
	}

	[Fact]
	public void LeavingAddsTotalsOnlyFromTheCompleteOrFailedScreen()
	{
		Play(1);
		Run("move Car0 0 0 110", "LevelManager.BacktoHome", "frames 1");
		// Going home mid-level stores no distance at all.
		Assert.False(PlayerPrefs.HasKey("TravelledDistance"));
		Play(1);
		Run("move Car0 0 0 110", "touch Car0 AICar0", "LevelManager.LevComptBacktoHome");
		// From the failed screen the run adds 100 to TravelledDistance, and a finished run adds
		// another 100, giving 200.
		Assert.Equal(100, Int("TravelledDistance"));
		Play(1);
		Run("move Car0 0 0 110", "touch Car0 Finish", "LevelManager.BacktoHome");
		Assert.Equal(200, Int("TravelledDistance"));
		Assert.True(PlayerPrefs.GetFloat("TimeSpend") > 0);
		Play(1);
		Run("LevelManager.ReadytoStartMenu", "LevelManager.PauseMenu1", "LevelManager.PausetoHome", "frames 1");
		// PausetoHome goes back to scene 0 at the level page and restores normal time.
		Assert.True(EngineLoop.Scene == 0 && Shown("LevelPageObj") && Time.timeScale == 1);
	}

	[Fact]
	public void AICarsAreCulledByDistanceAndShownOrHiddenAsAGroup()
	{
		Play(1);
		Assert.True(Shown("AICar1") && !Shown("AICar2"));
		// AICar1 hides when the car moves away and AICar0 shows when it comes near: -329 is in
		// range and -330 is not.
		Run("move Car0 0 0 -329");
		Assert.True(Shown("AICar0") && !Shown("AICar1"));
		Run("move Car0 0 0 -330");
		Assert.False(Shown("AICar0"));
		// HideAICars and ShowAICars switch a whole zone's list at once.
		Level.HideAICars(Level.carAIZone1);
		Assert.DoesNotContain(Level.carAIZone1, c => c.activeSelf);
		Level.ShowAICars(Level.carAIZone1);
		Assert.All(Level.carAIZone1, c => Assert.True(c.activeSelf));
	}

	[Fact]
	public void TouchingAnAICarsTopSendsItBackAlongItsRoute()
	{
		Play(1);
		// A touch on the top sends AICar0 back to its current route node, node 0.
		Run("touch AICar0Top Car0");
		Assert.Equal(Obj("Node0").transform.position, Obj("AICar0").transform.position);
		Assert.True(PathScripts.isreadytospawn);
		// isreadytospawn stays true through 240 frames and is cleared by frame 260.
		Run("frames 240");
		Assert.True(PathScripts.isreadytospawn);
		Run("frames 20");
		Assert.False(PathScripts.isreadytospawn);
		Obj("AICar0").GetComponent<AICarScript>().currentPathObj = 3;
		Run("touch AICar0Top Car0");
		Assert.Equal(Obj("Node3").transform.position, Obj("AICar0").transform.position);
		// From node 3 the car also takes that node's yaw of 270.
		Assert.Equal(270, Obj("AICar0").transform.eulerAngles.y);
	}

	[Fact]
	public void MinimapFollowsAndTurnsWithTheCar()
	{
		Play(1);
		Run("move Car0 20 0 30", "LevelManager.RePositionPlayer", "frames 1");
		// The minimap camera follows the car with a fixed height of 100, and the map turns with
		// the car's yaw.
		Assert.Equal(new Vector3(70, 100, 80), Obj("MinimapCamera0").transform.position);
		Assert.Equal(2, Obj("MinimapObj").transform.eulerAngles.z);
	}

	[Fact]
	public void GizmosJoinTheRouteNodes()
	{
		Play(1);
		var output = Output("gizmos");
		Assert.Contains("gizmo red line (0, 0, 50) -> (100, 0, 50)", output);
		// Three red lines are drawn between consecutive route nodes.
		Assert.Equal(3, output.Split("line").Length - 1);
	}

	[Fact]
	public void AchievementsAreReportedOnlyWhenSignedIn()
	{
		foreach (var i in new[] { 0, 2, 4, 6, 8 }) PlayerPrefs.SetInt("LevelStarPK" + i, 3);
		PlayerPrefs.SetInt("ParkingLevelNum", 10);
		PlayerPrefs.SetInt("TravelledDistance", 5000);
		PlayerPrefs.SetInt("Tcoins", 5000);
		Play(3, 1);
		// Before sign-in no achievement is reported, even though every condition is met.
		Assert.Empty(Social.Active.achievements);
		Social.Active.SignIn();
		Play(3, 1);
		// After sign-in the four achievements are reported in this order.
		Assert.Equal(new[] { "ACHIEVEMENT_ID_FIRST_LEVEL", "ACHIEVEMENT_ID_5_STARS", "ACHIEVEMENT_ID_5000_DISTANCE", "ACHIEVEMENT_ID_5000_COINS" }, Social.Active.achievements);
	}

	[Fact]
	public void ParkingStreakCountsTheLastThreeLevels()
	{
		// Three-star results on the last three parking levels give the streak achievement.
		foreach (var i in new[] { 0, 1, 2 }) PlayerPrefs.SetInt("LevelStarPK" + i, 3);
		PlayerPrefs.SetInt("ParkingLevelNum", 3);
		Social.Active.SignIn();
		Play(3);
		Assert.Equal(new[] { "ACHIEVEMENT_ID_PARKING_STREAK" }, Social.Active.achievements);
	}

	[Fact]
	public void OwnedPurchasesHideThePromptsInTheLevel()
	{
		PlayerPrefs.SetInt("UnlockFull", 1);
		PlayerPrefs.SetInt("UnlockAll", 1);
		Play(1);
		// With both purchases owned, the unlock and free-earn buttons are hidden.
		Assert.False(Shown("UnlockAll") || Shown("EarnFreeObj") || Shown("UnlockAllLevels"));
		Assert.True(Shown("successPromptUnlockObj"));
		Run("LevelManager.OkPromptUnlock");
		// Acknowledging the prompt moves UnlockAll from 1 to 2, so the prompt is not shown again.
		Assert.True(!Shown("successPromptUnlockObj") && Int("UnlockAll") == 2);
	}
}
