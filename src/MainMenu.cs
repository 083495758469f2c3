/*
 * Drives the main menu by reading and writing PlayerPrefs keys. Awake seeds default values on
 * first run and applies the saved audio settings. Start turns the saved "Mode" into HomeMode,
 * hides purchase buttons for items already bought, opens either the level page or the home screen,
 * and shows the saved player name. Update treats Escape as a back button and checks purchase flags
 * every frame, where 0 means not bought, 1 means just bought and 2 means acknowledged. The
 * navigation methods swap which panel is active, play DOTween animations forward or backward, and
 * set HomeMode, which later decides the level label and the branch taken in ModetoLevelPage.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

public class MainMenu : MonoBehaviour
{
	/// <summary>
	/// Start maps the PlayerPrefs "Mode" values 1 to 4 to Arrivial, Checkpoint, Parking and
	/// FreeMode. MainMenu, CarSelection and LevelSelection are set only by the navigation methods.
	/// </summary>
	public enum MenuMode
	{
		MainMenu,
		CarSelection,
		LevelSelection,
		Arrivial,
		Checkpoint,
		Parking,
		FreeMode
	}

	/// <summary>
	/// Update's Escape handling tests activeSelf on these panels to decide which one to close.
	/// </summary>
	public GameObject ExitMenuObj , CashStoreObj , SettingMenuObj , MainMenuObj , SelectionMenuObj, LevelPageObj , InfomenuObj;
	/// <summary>
	/// Every show method restarts its animations with DORestart, and every hide method reverses
	/// them with DOPlayBackwards. For the cash store, settings and level page, showing restarts
	/// only some entries, while hiding reverses the whole array.
	/// </summary>
	public DOTweenAnimation[] homeAnim;
	public DOTweenAnimation[] carSelAnim;
	public DOTweenAnimation[] levelAnim;
	public DOTweenAnimation[] cashStoreAnim;
	public DOTweenAnimation exitAnim;
	public DOTweenAnimation[] settingdAnim;
	public DOTweenAnimation infoMenuAnim;

	/// <summary>
	/// Each ON/OFF pair is kept with exactly one object active, mirroring the GMusic, VSound and
	/// controll keys.
	/// </summary>
	public GameObject MusicON , MusicOFF , vehicleON , vehicleOFF , wheelSteerON , wheelSteerOFF , ArrowSteerON , ArrowSteerOFF, colorListObj;

	public int StartingScore = 200;
	public AudioSource musicSource;

	public Text HomeusernameTxt , GaragusernameTxt, MissionusernameTxt, CashStoreTxt;
	public Image profileIMG,profileIMG2,profileIMG3,profileIMG4;
	public Sprite profileSP;
	public string UserName;

	public static bool isFirstTime;

	public GameObject spacialofferBtn, spacialofferMenu, spacialofferSuccess;
	public Text LevelnumberTxt;

	public GameObject basemode, arrivalobj, checkpointobj;

	public GameObject UnlockAll , successPromptUnlockObj , UnlockAllArrival, UnlockAllCheckpoint;

	public LevelSelect levelselectObj;

	public GameObject UnlockFull, UnlockRemoveAds;

	public Image exitBg;
	public Sprite[] exitSp;
	public GameObject logo1, logo2;

	public UnityAdsExample unityadsObj;

	/// <summary>
	/// Update reads this to choose the level label, and ModetoLevelPage reads it to choose which
	/// mode to open.
	/// </summary>
	public MenuMode HomeMode;

	private void Awake()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install has no value of 3.
		// Any value other than 3 rewrites every default below.
		if(PlayerPrefs.GetInt("FirstRun") != 3)
		{
			PlayerPrefs.SetInt("FirstRun",3);

			PlayerPrefs.SetInt("ArrivalLevelNum",1);
			PlayerPrefs.SetInt("CkPointLevelNum",1);
			PlayerPrefs.SetInt("ParkingLevelNum",1);	

			// A controll value of 2 selects wheel steering, as Start's toggles show. The player
			// starts with 200 Tcoins.
			PlayerPrefs.SetInt("controll" , 2 );
			PlayerPrefs.SetInt("Car0" , 3);
            PlayerPrefs.SetInt("Tcoins", 200);
			

			// For GMusic, VSound and vibration, 0 means on and 1 means off, matching the ...ToON
			// and ...ToOFF methods.
			PlayerPrefs.SetInt("GMusic" , 0);
			PlayerPrefs.SetInt("VSound" , 0);
			PlayerPrefs.SetInt("vibration" , 0);

			PlayerPrefs.SetInt("Quality" , 2);

            Debug.Log("First Enter"+ PlayerPrefs.GetInt("ArrivalLevelNum"));

		}

		// Muting sets the global AudioListener.volume, so every sound goes silent, not only the
		// music source.
		AudioListener.pause = false;
		if(PlayerPrefs.GetInt("GMusic") == 1)
		{
			musicSource.Stop();
			MusicON.SetActive(false);
			MusicOFF.SetActive(true);
			AudioListener.volume = 0;
		}
		else
		{
			AudioListener.volume = 1;
		}

		// When VSound is 0 nothing is changed here, so the vehicle toggles keep their state from
		// the scene.
		if(PlayerPrefs.GetInt("VSound") == 1)
		{
			vehicleON.SetActive(false);
			vehicleOFF.SetActive(true);
		}
	}

	private void Start()
	{
		// A "Mode" of 0, or any value outside 1 to 4, leaves HomeMode at the value set in the
		// inspector.
		if(PlayerPrefs.GetInt("Mode") == 1)
		{
			HomeMode = MenuMode.Arrivial;
		}

		else if(PlayerPrefs.GetInt("Mode") == 2)
		{
			HomeMode = MenuMode.Checkpoint;
		}

		else if(PlayerPrefs.GetInt("Mode") == 3)
		{
			HomeMode = MenuMode.Parking;
		}

		else if(PlayerPrefs.GetInt("Mode") == 4)
		{
			HomeMode = MenuMode.FreeMode;
		}

		// A full unlock hides every offer button. If there is no full unlock, the all-levels
		// purchase hides only the two per-mode level unlock buttons and refreshes the level lock
		// state.
		if (PlayerPrefs.GetInt("UnlockFull") >= 1)
        {
			UnlockAll.SetActive(false);
			spacialofferBtn.SetActive(false);
			spacialofferMenu.SetActive(false);
			UnlockAllArrival.SetActive(false);
			UnlockAllCheckpoint.SetActive(false);
			UnlockRemoveAds.SetActive(false);
        }

		else if (PlayerPrefs.GetInt("UnlockAllLevels") >= 1)
        {
			UnlockAllArrival.SetActive(false);
			UnlockAllCheckpoint.SetActive(false);

			levelselectObj.CheckLevelsBuy();
        }

		Debug.Log("mode:" + HomeMode);

		unityadsObj = FindObjectOfType<UnityAdsExample>();

		// Returning from a level through the pause menu needs both pauseback set to 1 and
		// LevelManager.isFromPlayMenu set to true; that case opens the level page directly. Any
		// other entry shows the home screen and clears pauseback.
		if (PlayerPrefs.GetInt("pauseback") == 1 && LevelManager.isFromPlayMenu == true)
		{
			ModetoLevelPage();
		}

		else
		{
			MainMenuObj.SetActive(true);
			PlayerPrefs.SetInt("pauseback" , 0);
		}

		// The flag is cleared here so that a later load of this scene by another route lands on
		// the home screen.
		LevelManager.isFromPlayMenu = false;

		// Both 1 (just bought) and 2 (acknowledged) count as owned.
		if(PlayerPrefs.GetInt("Spacial") == 1 || PlayerPrefs.GetInt("Spacial") == 2)
		{
			spacialofferBtn.SetActive(false);
			spacialofferMenu.SetActive(false);
		}

		if (PlayerPrefs.GetInt("UnlockAll") == 1 || PlayerPrefs.GetInt("UnlockAll") == 2)
		{
			UnlockAll.SetActive(false);
		}

		if (PlayerPrefs.GetInt("UnlockAllArrival") == 1 || PlayerPrefs.GetInt("UnlockAllArrival") == 2)
		{
			UnlockAllArrival.SetActive(false);

			levelselectObj.CheckLevelsBuy();
		}

		if (PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") == 2)
		{
			UnlockAllCheckpoint.SetActive(false);

			levelselectObj.CheckLevelsBuy();
		}

		// When an all-levels purchase exists and either per-mode flag is already set, all three
		// flags are promoted to 2.
		if( PlayerPrefs.GetInt("UnlockAllArrival") >= 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") >= 1)
		{
			if (PlayerPrefs.GetInt("UnlockAllLevels") >= 1)
			{
				PlayerPrefs.SetInt("UnlockAllLevels", 2);

				UnlockAllArrival.SetActive(false);
				PlayerPrefs.SetInt("UnlockAllArrival", 2);

				UnlockAllCheckpoint.SetActive(false);
				PlayerPrefs.SetInt("UnlockAllCheckpoint", 2);

				levelselectObj.CheckLevelsBuy();
			}
		}

		// A controll value of 1 means arrow steering and 2 means wheel steering. Any other value
		// leaves the scene's toggles as they are.
		if(PlayerPrefs.GetInt("controll") == 1)
		{
			wheelSteerON.SetActive(false);
			wheelSteerOFF.SetActive(true);

			ArrowSteerON.SetActive(true);
			ArrowSteerOFF.SetActive(false);
		}

		else if(PlayerPrefs.GetInt("controll") == 2)
		{
			wheelSteerON.SetActive(true);
			wheelSteerOFF.SetActive(false);

			ArrowSteerON.SetActive(false);
			ArrowSteerOFF.SetActive(true);
		}

		// When no name is saved, the guest greeting is stored, so the next launch takes the else
		// branch.
		if (PlayerPrefs.GetString("name") == string.Empty)
		{
			HomeusernameTxt.text = "Welcome Guest";
			MissionusernameTxt.text = "Welcome Guest";
			CashStoreTxt.text = "Welcome Guest";
			GaragusernameTxt.text = "Welcome Guest";
			UserName = "Welcome Guest";
			PlayerPrefs.SetString("name", "Welcome Guest");
		}
		else
		{
			HomeusernameTxt.text = PlayerPrefs.GetString("name");
			MissionusernameTxt.text = PlayerPrefs.GetString("name");
			CashStoreTxt.text = PlayerPrefs.GetString("name");
			GaragusernameTxt.text = PlayerPrefs.GetString("name");
			UserName = PlayerPrefs.GetString("name");
		}

	}


	private void Update()
	{
		// Escape closes the topmost open panel in this order: info, cash store, settings, car
		// selection, level page. When none of these is open, ExitMenu toggles the exit dialog, so
		// a second Escape closes it again.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(InfomenuObj.activeSelf)
			{
				InfoMenu();
			}
			else if(CashStoreObj.activeSelf)
			{
				CashStoreHide();
			}
			else if (SettingMenuObj.activeSelf)
			{
				SettingMenu();
			}
			else if (SelectionMenuObj.activeSelf)
			{
				SeltoHomeMenu();
			}
			else if (LevelPageObj.activeSelf)
			{
				LeveltoSelMenu();
			}
			else
			{
				ExitMenu();
			}
		}

		// Hides every purchase button and refreshes the level locks whenever the full unlock is
		// owned.
		if (PlayerPrefs.GetInt("UnlockFull") >= 1)
		{
			UnlockAll.SetActive(false);
			spacialofferBtn.SetActive(false);
			spacialofferMenu.SetActive(false);
			UnlockAllArrival.SetActive(false);
			UnlockAllCheckpoint.SetActive(false);
			UnlockRemoveAds.SetActive(false);
			PlayerPrefs.SetInt("UnlockFull", 2);

			levelselectObj.CheckLevelsBuy();
		}

		// While Spacial is 1, the success prompt is forced on every frame until OkPromptOffer
		// writes 2.
		if (PlayerPrefs.GetInt("Spacial") == 1)
		{
			spacialofferBtn.SetActive(false);
			spacialofferMenu.SetActive(false);
			spacialofferSuccess.SetActive(true);
		}

		if (PlayerPrefs.GetInt("UnlockAll") == 1)
		{
			UnlockAll.SetActive(false);
			successPromptUnlockObj.SetActive(true);
		}

		// The just-bought value 1 is promoted to 2, so this refresh of the level locks runs only
		// once per purchase.
		if(PlayerPrefs.GetInt("UnlockAllArrival") == 1)
		{
			UnlockAllArrival.SetActive(false);
			PlayerPrefs.SetInt("UnlockAllArrival", 2);

			levelselectObj.CheckLevelsBuy();
		}

		if(PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1)
		{
			UnlockAllCheckpoint.SetActive(false);
			PlayerPrefs.SetInt("UnlockAllCheckpoint" , 2);

			levelselectObj.CheckLevelsBuy();
		}

		if (PlayerPrefs.GetInt("UnlockAllArrival") >= 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") >= 1)
		{
			// This check matches only 1, while Start also accepts 2. Promoting to 2 makes the
			// block run once.
			if (PlayerPrefs.GetInt("UnlockAllLevels") == 1)
			{
				PlayerPrefs.SetInt("UnlockAllLevels", 2);

				UnlockAllArrival.SetActive(false);
				PlayerPrefs.SetInt("UnlockAllArrival", 2);

				UnlockAllCheckpoint.SetActive(false);
				PlayerPrefs.SetInt("UnlockAllCheckpoint", 2);

				levelselectObj.CheckLevelsBuy();
			}
		}

		


		// Level IDs are zero-based and are shown one higher, padded to two digits. For example, an
		// ArrivalLevelID of 4 gives "Level 05", 8 gives "Level 09", and 9 gives "Level 10".
		if (HomeMode == MenuMode.Arrivial)
		{
			if (PlayerPrefs.GetInt("ArrivalLevelID") < 9)
			{
				LevelnumberTxt.text = "Level 0" + (PlayerPrefs.GetInt("ArrivalLevelID") + 1);
			}
			else
			{
				LevelnumberTxt.text = "Level " + (PlayerPrefs.GetInt("ArrivalLevelID") + 1);
			}
		}

		else if (HomeMode == MenuMode.Checkpoint)
		{
			if (PlayerPrefs.GetInt("CkPointLevelID") < 9)
			{
				LevelnumberTxt.text = "Level 0" + (PlayerPrefs.GetInt("CkPointLevelID") + 1);
			}
			else
			{
				LevelnumberTxt.text = "Level " + (PlayerPrefs.GetInt("CkPointLevelID") + 1);
			}
		}

		else if(HomeMode == MenuMode.Parking)
		{
			LevelnumberTxt.text = string.Empty;
		}

		else if(HomeMode == MenuMode.FreeMode)
		{
			LevelnumberTxt.text = string.Empty;

		}
	}

	/// <summary>
	/// Writing 2 stops Update from showing the success prompt again.
	/// </summary>
	public void OkPromptOffer()
	{
		PlayerPrefs.SetInt("Spacial", 2);

		spacialofferSuccess.SetActive(false);
	}

	/// <summary>
	/// Writing 2 stops Update from reopening the unlock success prompt, since Update tests for
	/// exactly 1.
	/// </summary>
	public void OkPromptUnlock()
	{
		PlayerPrefs.SetInt("UnlockAll" , 2);

		successPromptUnlockObj.SetActive(false);
	}

	/// <summary>
	/// Loads a scene by its build index.
	/// </summary>
	public void LoadLevel(int index)
	{
		
		SceneManager.LoadScene(index);
    }
	/// <summary>
	/// Toggles the exit dialog. When opening, it requests an interstitial ad and picks a background
	/// with Random.Range(0, 5), which gives 0 to 4 with the upper bound excluded, so exitSp needs
	/// at least five sprites. Indexes 0 to 2 show logo1 and 3 to 4 show logo2. The click sound
	/// plays even when ExitMenuObj is null.
	/// </summary>
	public void ExitMenu()
	{
		if (ExitMenuObj != null)
		{

			if (!ExitMenuObj.activeSelf)
			{
				if (PlayerPrefs.GetInt("RemoveAds") != 1)
				{
				}
                ShowInterstitialScript.instance.ShowInterstitialButtonClicked();



                int i = Random.Range(0, 5);

				exitBg.sprite = exitSp[i];

				if (i == 0 || i == 1 || i == 2)
				{
					logo1.SetActive(true);
					logo2.SetActive(false);
				}
				else if (i == 3 || i == 4)
				{
					logo2.SetActive(true);
					logo1.SetActive(false);
				}

				ExitMenuObj.SetActive(true);
				exitAnim.DORestart(false);
				MainMenuObj.SetActive(false);
			}
			else
			{
				ExitMenuObj.SetActive(false);
				exitAnim.DOPlayBackwards();
				MainMenuObj.SetActive(true);
			}
		}
		
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Always closes the dialog, unlike ExitMenu, which toggles it.
	/// </summary>
	public void cancelMenu()
	{
		if(ExitMenuObj != null)
		{
			ExitMenuObj.SetActive(false);
			exitAnim.DOPlayBackwards();
			MainMenuObj.SetActive(true);
		}
		
		SoundController.Static.playBackSound();
	}

	/// <summary>
	/// Only the first cash store animation is restarted, while CashStoreHide reverses all of them.
	/// </summary>
	public void CashStoreShow()
	{
		CashStoreObj.SetActive(true);
		cashStoreAnim[0].DORestart(false);

		SoundController.Static.PlayButtonClickSound();
	}

	public void CashStoreHide()
	{
		for(int i =0; i < cashStoreAnim.Length; i++)
		{
			cashStoreAnim[i].DOPlayBackwards();
		}
		CashStoreObj.SetActive(false);

		SoundController.Static.playBackSound();
	}

	/// <summary>
	/// Toggles the settings panel. Opening restarts only settingdAnim[0], while closing reverses
	/// every entry.
	/// </summary>
	public void SettingMenu()
	{
		if (SettingMenuObj != null)
		{
			if (SettingMenuObj.activeSelf)
			{
				SettingMenuObj.SetActive(false);
				for(int i = 0; i < settingdAnim.Length; i++)
				{
					settingdAnim[i].DOPlayBackwards();
				}
			}
			else
			{
				SettingMenuObj.SetActive(true);
				settingdAnim[0].DORestart(false);
			}
		}
		SoundController.Static.PlayButtonClickSound();
	}

	public void CustomizationMenu()
	{
		if(colorListObj != null)
		{
			if (colorListObj.activeSelf)
			{
				colorListObj.SetActive(false);
			}
			else
			{
				colorListObj.SetActive(true);
			}
		}

		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Moves from home to car selection and requests an ad through chart_Ads after the panel swap.
	/// </summary>
	public void HometoSelMenu()
	{
        for (int i = 0; i < homeAnim.Length; i++)
        {
            homeAnim[i].DOPlayBackwards();
        }

		MainMenuObj.SetActive(false);
		SelectionMenuObj.SetActive(true);
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DORestart(false);
		}

		if (PlayerPrefs.GetInt("UnlockAll") < 1)
		{
		}

		HomeMode = MenuMode.CarSelection;

		SoundController.Static.PlayButtonClickSound();
		chart_Ads.chart_AdsInstance.ShowAds();
	}


	/// <summary>
	/// Moves from car selection back to home and replays the home animations.
	/// </summary>
	public void SeltoHomeMenu()
	{
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}

		SelectionMenuObj.SetActive(false);
		MainMenuObj.SetActive(true);


		if (PlayerPrefs.GetInt("UnlockFull") < 1)
		{
		}

		HomeMode = MenuMode.MainMenu;

		for (int i = 0; i < homeAnim.Length; i++)
		{
			homeAnim[i].DORestart(false);
		}
		SoundController.Static.playBackSound();
	}

	/// <summary>
	/// Restarts only levelAnim entries 0 and 2, so the array needs at least three entries.
	/// </summary>
	public void SeltoLevelMenu()
	{
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}

		SelectionMenuObj.SetActive(false);
		LevelPageObj.SetActive(true);
		levelAnim[0].DORestart(false);
		levelAnim[2].DORestart(false);

		if (PlayerPrefs.GetInt("UnlockAllLevels") < 1)
		{
		} 
		
		HomeMode = MenuMode.LevelSelection;

		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Requests an ad before leaving the level page for car selection.
	/// </summary>
	public void LeveltoSelMenu()
	{
		chart_Ads.chart_AdsInstance.ShowAds();
		for (int i = 0; i < levelAnim.Length; i++)
		{
			levelAnim[i].DOPlayBackwards();
		}

		LevelPageObj.SetActive(false);
		SelectionMenuObj.SetActive(true);
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DORestart(false);
		}

		if (PlayerPrefs.GetInt("UnlockAll") < 1)
		{
		}
		SoundController.Static.playBackSound();

		HomeMode = MenuMode.CarSelection;
	}

	/// <summary>
	/// Opens the level page for the mode in HomeMode. Arrivial, Checkpoint and FreeMode hide
	/// basemode and pass a mode name to LevelSelect.ModeSelection. Parking instead plays the page
	/// animations and sets HomeMode to LevelSelection. Any other HomeMode only swaps the panels.
	/// Start calls this when returning from a level.
	/// </summary>
	public void ModetoLevelPage()
	{
		for (int i = 0; i < carSelAnim.Length; i++)
		{
			carSelAnim[i].DOPlayBackwards();
		}

		SelectionMenuObj.SetActive(false);
		LevelPageObj.SetActive(true);

		if (HomeMode == MenuMode.Arrivial)
		{
			basemode.SetActive(false);

			levelselectObj.ModeSelection("Arrival");
		}
		else if (HomeMode == MenuMode.Checkpoint)
		{
			basemode.SetActive(false);

			levelselectObj.ModeSelection("CheckPoint");
		}

		else if (HomeMode == MenuMode.Parking)
		{
			levelAnim[0].DORestart(false);
			levelAnim[2].DORestart(false);
			HomeMode = MenuMode.LevelSelection;
		}
		else if (HomeMode == MenuMode.FreeMode)
		{
			basemode.SetActive(false);
			levelselectObj.ModeSelection("FreeMode");
		}
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Index 0 is free, index 1 costs 40000 Tcoins and index 2 costs 80000. BusBuy and TruckBuy go
	/// from 0 to 1 on purchase. For example, with 50000 Tcoins and the bus unbought, index 1 sets
	/// CarID to 1, sets BusBuy to 1 and leaves 10000 Tcoins. Picking it again takes the owned
	/// branch at no cost. With too few coins, the cash store opens and CarID is left unchanged.
	/// </summary>
	public void VehicleSel(int index)
	{
		SoundController.Static.playBackSound();

		if (index == 0)
		{
			PlayerPrefs.SetInt("CarID" , index);
		}

		else if (index == 1 && PlayerPrefs.GetInt("Tcoins") >= 40000 && PlayerPrefs.GetInt("BusBuy") == 0)
		{
			PlayerPrefs.SetInt("CarID", index);
			PlayerPrefs.SetInt("BusBuy", 1);

			PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 40000);
		}

		else if (index == 1 && PlayerPrefs.GetInt("Tcoins") < 40000 && PlayerPrefs.GetInt("BusBuy") == 0)
		{
			CashStoreShow();
		}

		else if (index == 1 && PlayerPrefs.GetInt("BusBuy") == 1)
		{
			PlayerPrefs.SetInt("CarID", index);
		}

		else if (index == 2 && PlayerPrefs.GetInt("Tcoins") >= 80000 && PlayerPrefs.GetInt("TruckBuy") == 0)
		{
			PlayerPrefs.SetInt("CarID", index);
			PlayerPrefs.SetInt("TruckBuy", 1);

			PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") - 80000);
		}

		else if (index == 2 && PlayerPrefs.GetInt("Tcoins") < 80000 && PlayerPrefs.GetInt("TruckBuy") == 0)
		{
			CashStoreShow();
		}

		else if (index == 2 && PlayerPrefs.GetInt("TruckBuy") == 1)
		{
			PlayerPrefs.SetInt("CarID", index);
		}
	}
	/// <summary>
	/// Matches Awake's muted state: stops the music and sets the global volume to 0.
	/// </summary>
	public void gameSoundToOFF()
	{
		MusicON.SetActive(false);
		MusicOFF.SetActive(true);
		PlayerPrefs.SetInt("GMusic" , 1);
		SoundController.Static.PlayButtonClickSound();
		musicSource.Stop();
		AudioListener.volume = 0;
	}

	public void gameSoundToON()
	{
		MusicON.SetActive(true);
		MusicOFF.SetActive(false);
		PlayerPrefs.SetInt("GMusic", 0);
		SoundController.Static.PlayButtonClickSound();
		musicSource.Play();
		AudioListener.volume = 1;
	}

	/// <summary>
	/// Only stores the flag and updates the toggles; no audio is changed here.
	/// </summary>
	public void vehicleSoundToOFF()
	{
		vehicleON.SetActive(false);
		vehicleOFF.SetActive(true);
		PlayerPrefs.SetInt("VSound", 1);
		SoundController.Static.PlayButtonClickSound();
	}

	public void vehicleSoundToON()
	{
		vehicleON.SetActive(true);
		vehicleOFF.SetActive(false);
		PlayerPrefs.SetInt("VSound", 0);
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Only stores the vibration flag; nothing else reads it in this class.
	/// </summary>
	public void VibrationToOFF()
	{
		PlayerPrefs.SetInt("vibration", 1);
		SoundController.Static.PlayButtonClickSound();
	}

	public void VibrationToON()
	{
		PlayerPrefs.SetInt("vibration", 0);
		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Flips controll between 1 and 2 and updates the toggles. Any other stored value is left
	/// unchanged.
	/// </summary>
	public void ControllMenu()
	{
		if(PlayerPrefs.GetInt("controll") == 1)
		{
			PlayerPrefs.SetInt("controll" , 2 );

			wheelSteerON.SetActive(true);
			wheelSteerOFF.SetActive(false);

			ArrowSteerON.SetActive(false);
			ArrowSteerOFF.SetActive(true);
		}

		else if(PlayerPrefs.GetInt("controll") == 2)
		{
			PlayerPrefs.SetInt("controll", 1);

			wheelSteerON.SetActive(false);
			wheelSteerOFF.SetActive(true);

			ArrowSteerON.SetActive(true);
			ArrowSteerOFF.SetActive(false);
		}

		SoundController.Static.PlayButtonClickSound();
	}

	/// <summary>
	/// Plays the back sound, then asks the application to quit.
	/// </summary>
	public void quietgame()
	{
		SoundController.Static.playBackSound();
		
		Application.Quit();
	}

	/// <summary>
	/// Toggles the info panel without playing a click sound.
	/// </summary>
	public void InfoMenu()
	{
		if(InfomenuObj.activeSelf)
		{
			InfomenuObj.SetActive(false);
			infoMenuAnim.DOPlayBackwards();
		}

		else
		{
			InfomenuObj.SetActive(true);
			infoMenuAnim.DORestart(false);
		}

	}

	/// <summary>
	/// Opens the platform's achievements screen through Unity's Social API.
	/// </summary>
	public void showMyAchievement()
	{
		Social.ShowAchievementsUI();
    }

	/// <summary>
	/// Opens the privacy policy page in the system browser.
	/// </summary>
	public void showPrivacyMenu()
	{
		Application.OpenURL("http://fenmenogamesprivacypolicy.blogspot.com");
	}

	/// <summary>
	/// Opens a store listing in the system browser after the back sound.
	/// </summary>
	public void MoreApp()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Fenmeno+Games+Studio");
	}

	public void GameAds1()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenmenocitrus_schoolbus.transport.driver2019");
	}

	/// <summary>
	/// Opens the same store page as GameAds1.
	/// </summary>
	public void GameAds2()
	{
		SoundController.Static.playBackSound();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.fenmenocitrus_schoolbus.transport.driver2019");
	}
}
