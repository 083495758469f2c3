/*
 * Tests of the menu scene: defaults written on first launch, moving between panels, settings,
 * buying vehicles, purchase prompts, the level grid and choosing a mode. Most tests call MainMenu
 * and LevelSelect handlers through Run and then check active objects, texts and stored keys.
 * Scenes.Start or "frames 1" re-reads prefs that were changed after launch. Loading a level is
 * seen as EngineLoop.Scene becoming 1.
 */
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

// Scene 0: the menu.
public class MenuTests : GameTest
{
	/// <summary>
	/// FindObjectOfType is called on every use, so after a relaunch it finds the new scene's menu.
	/// </summary>
	MainMenu Menu => Object.FindObjectOfType<MainMenu>();

	[Fact]
	public void FirstLaunchStoresTheDefaultsAndGreetsAGuest()
	{
		// A first launch stores FirstRun 3, one unlocked level per mode, wheel steering (2), 200
		// coins and every sound and vibration switch on (0).
		Assert.Equal(new[] { 3, 1, 1, 1, 2, 200, 0, 0, 0 }, new[] { "FirstRun", "ArrivalLevelNum", "CkPointLevelNum", "ParkingLevelNum",
			"controll", "Tcoins", "GMusic", "VSound", "vibration" }.Select(Int));
		Assert.Equal("Welcome Guest", Text("HomeusernameTxt"));
	}

	[Fact]
	public void LaterLaunchKeepsWhatWasStoredAndMusicOffMutes()
	{
		PlayerPrefs.SetInt("Tcoins", 500);
		PlayerPrefs.SetInt("GMusic", 1);
		PlayerPrefs.SetString("name", "Ann");
		Scenes.Start();
		Assert.Equal(500, Int("Tcoins"));
		Assert.Equal("Ann", Text("HomeusernameTxt"));
		Assert.False(Menu.musicSource.isPlaying);
		// GMusic 1 stops the music and also mutes all audio through the listener volume.
		Assert.Equal(0, AudioListener.volume);
		Assert.True(Obj("MusicOFF").activeSelf);
	}

	[Fact]
	public void NavigatesHomeToSelectionToLevelPageAndBack()
	{
		Run("MainMenu.HometoSelMenu");
		Assert.True(Shown("SelectionMenuObj") && !Shown("MainMenuObj"));
		Run("MainMenu.SeltoLevelMenu");
		Assert.True(Shown("LevelPageObj") && !Shown("SelectionMenuObj"));
		Run("MainMenu.LeveltoSelMenu");
		Assert.True(Shown("SelectionMenuObj") && !Shown("LevelPageObj"));
		Run("MainMenu.SeltoHomeMenu");
		Assert.True(Shown("MainMenuObj") && !Shown("SelectionMenuObj"));
	}

	[Fact]
	public void EscapeClosesTheTopmostPanelThenOpensTheExitPrompt()
	{
		Run("MainMenu.HometoSelMenu", "MainMenu.SettingMenu", "MainMenu.CashStoreShow", "MainMenu.InfoMenu");
		// Escape closes the panels in reverse order of opening: Info, then cash store, then
		// settings, then selection.
		foreach (var panel in new[] { "InfomenuObj", "CashStoreObj", "SettingMenuObj", "SelectionMenuObj" })
		{
			Run("key Escape");
			Assert.False(Obj(panel).activeSelf);
		}
		// From the level page, Escape goes back one step to the selection panel.
		Run("MainMenu.SeltoLevelMenu", "key Escape");
		Assert.True(Shown("SelectionMenuObj") && !Shown("LevelPageObj"));
		// With no panel left open, Escape opens the exit prompt.
		Run("key Escape", "key Escape");
		Assert.True(Shown("ExitMenuObj"));
	}

	[Fact]
	public void ExitPromptOpensCancelsAndQuits()
	{
		Run("MainMenu.ExitMenu");
		Assert.True(Shown("ExitMenuObj") && !Shown("MainMenuObj"));
		Run("MainMenu.cancelMenu");
		Assert.True(!Shown("ExitMenuObj") && Shown("MainMenuObj"));
		Run("MainMenu.quietgame");
		Assert.True(EngineLoop.Quit);
	}

	[Fact]
	public void SettingsStoreEachChoiceAtOnce()
	{
		Run("MainMenu.SettingMenu", "MainMenu.gameSoundToOFF", "MainMenu.vehicleSoundToOFF", "MainMenu.VibrationToOFF", "MainMenu.ControllMenu");
		Assert.Equal(new[] { 1, 1, 1, 1 }, new[] { "GMusic", "VSound", "vibration", "controll" }.Select(Int));
		Assert.True(!Menu.musicSource.isPlaying && AudioListener.volume == 0 && Shown("ArrowSteerON"));
		Run("MainMenu.gameSoundToON", "MainMenu.vehicleSoundToON", "MainMenu.VibrationToON", "MainMenu.ControllMenu");
		Assert.Equal(new[] { 0, 0, 0, 2 }, new[] { "GMusic", "VSound", "vibration", "controll" }.Select(Int));
		Assert.True(Menu.musicSource.isPlaying && AudioListener.volume == 1 && Shown("wheelSteerON"));
	}

	[Fact]
	public void VehiclesArePaidOnceAndTooFewCoinsOpenTheCashStore()
	{
		// 200 coins cannot pay for car 2, so the cash store opens and CarID stays 0.
		Run("MainMenu.VehicleSel 2");
		Assert.True(Shown("CashStoreObj"));
		Assert.Equal(0, Int("CarID"));
		PlayerPrefs.SetInt("Tcoins", 130000);
		Run("MainMenu.VehicleSel 1", "MainMenu.VehicleSel 2");
		// Buying cars 1 and 2 costs 120000 together, leaving 10000.
		Assert.Equal(10000, Int("Tcoins"));
		Run("MainMenu.VehicleSel 1", "MainMenu.VehicleSel 0");
		// Car 0 is selected without cost.
		Assert.Equal(0, Int("CarID"));
		Run("MainMenu.VehicleSel 1");
		// Reselecting an owned car changes CarID but charges nothing.
		Assert.Equal((1, 10000), (Int("CarID"), Int("Tcoins")));
	}

	[Fact]
	public void InfoPanelAndColourListToggle()
	{
		Run("MainMenu.InfoMenu", "MainMenu.CustomizationMenu");
		Assert.True(Shown("InfomenuObj") && Shown("colorListObj"));
		// A second call to each handler hides again what the first showed.
		Run("MainMenu.InfoMenu", "MainMenu.CustomizationMenu");
		Assert.False(Shown("InfomenuObj") || Shown("colorListObj"));
	}

	[Fact]
	public void OwnedPurchasesHideTheirButtonsAndPromptsAreAcknowledged()
	{
		PlayerPrefs.SetInt("UnlockFull", 1);
		Scenes.Start();
		// Shown is passed as a predicate, so no listed button may be active.
		Assert.DoesNotContain(new[] { "UnlockAll", "spacialofferBtn", "UnlockAllArrival", "UnlockAllCheckpoint", "UnlockRemoveAds" }, Shown);
		PlayerPrefs.SetInt("Spacial", 1);
		PlayerPrefs.SetInt("UnlockAll", 1);
		Run("frames 1");
		Assert.True(Shown("spacialofferSuccess") && Shown("successPromptUnlockObj"));
		Run("MainMenu.OkPromptOffer", "MainMenu.OkPromptUnlock");
		Assert.False(Shown("spacialofferSuccess") || Shown("successPromptUnlockObj"));
		// Acknowledging each prompt stores 2 in its key, and UnlockFull also reads 2.
		Assert.Equal((2, 2, 2), (Int("Spacial"), Int("UnlockAll"), Int("UnlockFull")));
	}

	[Fact]
	public void LevelLabelNamesTheLevelForArrivalAndCheckpointOnly()
	{
		Run("MainMenu.HometoSelMenu", "MainMenu.SeltoLevelMenu", "LevelSelect.ModeSelection Arrival");
		// The label shows the stored ID plus one with two digits: ID 0 gives "Level 01", ID 9
		// gives "Level 10".
		Assert.Equal("Level 01", Text("LevelnumberTxt"));
		PlayerPrefs.SetInt("ArrivalLevelID", 9);
		Run("frames 1");
		Assert.Equal("Level 10", Text("LevelnumberTxt"));
		Run("LevelSelect.ModeSelection CheckPoint");
		Assert.Equal("Level 01", Text("LevelnumberTxt"));
		PlayerPrefs.SetInt("Mode", 3);
		Scenes.Start();
		// Mode 3 (Parking) leaves the label empty.
		Assert.Equal("", Text("LevelnumberTxt"));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		var output = Output("MainMenu.showPrivacyMenu", "MainMenu.MoreApp", "MainMenu.GameAds1", "MainMenu.GameAds2");
		// Each of the four handlers prints one "open http" line.
		Assert.Equal(4, output.Split("open http").Length - 1);
	}

	[Fact]
	public void AchievementsListIsShown()
	{
		Assert.Contains("achievements: none", Output("MainMenu.showMyAchievement"));
	}

	[Fact]
	public void LoadLevelLoadsTheSceneByIndex()
	{
		Run("MainMenu.LoadLevel 1");
		Assert.Equal(1, EngineLoop.Scene);
	}

	[Fact]
	public void LevelGridShowsUnlockedLevelsStarsAndBestTimes()
	{
		PlayerPrefs.SetInt("ArrivalLevelNum", 3);
		PlayerPrefs.SetInt("LevelStarAR0", 3);
		PlayerPrefs.SetInt("LevelStarAR1", 1);
		PlayerPrefs.SetFloat("ArrivalMinutes1", 2);
		PlayerPrefs.SetFloat("ArrivalSeconds1", 7.8f);
		Scenes.Start();
		var buttons = Object.FindObjectOfType<LevelSelect>().ArrivalLevels;
		// Children 1 to 5 of a grid button are compared for each level.
		bool[] Parts(int i) => Enumerable.Range(1, 5).Select(c => buttons[i].transform.GetChild(c).gameObject.activeSelf).ToArray();
		// Level 0, unlocked with 3 stars, shows parts 1, 3, 4 and 5, and level 1 with one star
		// shows only parts 1 and 3.
		Assert.Equal(new[] { true, false, true, true, true }, Parts(0));
		Assert.Equal(new[] { true, false, true, false, false }, Parts(1));
		Assert.Equal(new[] { true, false, false, false, false }, Parts(2));
		// Level 3 lies beyond ArrivalLevelNum 3, so only part 2 shows.
		Assert.Equal(new[] { false, true, false, false, false }, Parts(3));
		Assert.Equal("02:07", Text("ArrivalbestTime1"));
		PlayerPrefs.SetInt("ArrivalLevelNum", 10);
		PlayerPrefs.SetInt("UnlockAllArrival", 1);
		Run("frames 1");
		// Raising the unlock count to 10 opens level 9 with no stars.
		Assert.Equal(new[] { true, false, false, false, false }, Parts(9));
	}

	[Fact]
	public void ModeChoiceShowsAGridOrGoesStraightIntoALevel()
	{
		Run("LevelSelect.ModeSelection CheckPoint");
		Assert.True(Obj("CheckPointLevel").activeSelf && !Obj("ArrivalLevel").activeSelf);
		Scenes.Start();
		// After a relaunch the home mode remembers Checkpoint, and AutoModeSelection reopens its
		// grid.
		Assert.Equal(MainMenu.MenuMode.Checkpoint, Menu.HomeMode);
		Run("LevelSelect.AutoModeSelection");
		Assert.True(Obj("CheckPointLevel").activeSelf);
		Run("LevelSelect.ModeSelection Parking");
		// Parking has no grid: choosing it loads scene 1 straight away with an ID from 0 to 9.
		Assert.Equal(1, EngineLoop.Scene);
		Assert.InRange(Int("ParkingLevelID"), 0, 9);
		Run("frames 1", "LevelManager.ToLevelPage", "frames 1");
		Assert.True(Shown("LevelPageObj") && !Shown("MainMenuObj"));
	}

	[Fact]
	public void StartingALevelFromTheGrid()
	{
		Run("LevelSelect.ModeSelection Arrival", "LevelSelect.LoadLevel 1");
		// Level 1 is still locked with one arrival level open, so the menu stays on scene 0.
		Assert.Equal(0, EngineLoop.Scene);
		Run("LevelSelect.ModeSelection CheckPoint", "LevelSelect.LoadLevel 0");
		// Checkpoint level 0 first asks about a free gift, and Yes requests rewarded video 4.
		Assert.True(Shown("freegiftpromptObj") && EngineLoop.Scene == 0);
		Assert.Contains("rewardedVideo 4", Output("LevelSelect.Yes"));
		Run("LevelSelect.ContinueMenu");
		// ContinueMenu then loads the level.
		Assert.Equal(1, EngineLoop.Scene);
	}
}
