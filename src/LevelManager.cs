/*
 * Runs one driving level: on load it reads the saved mode, level index and car choice from
 * PlayerPrefs, turns on the matching level, roadblocks and car, and moves the car to that level's
 * start point. Each frame it refreshes the distance, speed and best-time text and shows or hides
 * nearby AI cars by their distance to the player. UI buttons call its public methods to pause,
 * resume, change sound and steering, retry or go to the next level (both reload the active scene)
 * or return to the scene at build index 0. Start depends on playmode and playerCar, which Awake
 * sets first. Finishing a level shows stars and adds coins to the saved total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

/// <summary>
/// Most level state lives in PlayerPrefs keys, so every scene reload starts again from the saved
/// values.
/// </summary>
public class LevelManager : MonoBehaviour {

    /// <summary>
    /// Stays false while a help panel is showing; PauseMenu1 does nothing until it is true.
    /// </summary>
    public bool isReadytoGo;
    /// <summary>
    /// Awake maps saved Mode 1 to 4 to these values in order; any other value leaves the value set
    /// in the inspector.
    /// </summary>
    public enum PlayMode {
        Arrivial,
        Checkpoint,
        Parking,
        FreeMode
    };

    /// <summary>
    /// Awake sets this only when it is empty, so the first LevelManager to wake keeps it.
    /// </summary>
    public static LevelManager StaticInstance;
    public GameObject levcomptObj;
    public GameObject pauseMenuObj;
    public GameObject levFailedObj;
    /// <summary>
    /// On-screen control objects: PauseMenu1 hides them and ResumeMenu shows them again.
    /// </summary>
    public GameObject[] Controller;
    public GameObject loadingObj;
    public Transform playerCar;
    [HideInInspector] public bool isPauseMenu;
    [HideInInspector] public bool isLevelComplete;
    [HideInInspector] public bool isLevelFailed;
    [HideInInspector] public RCC_CarControllerV3 PlayerSrObj;
    public GameObject SettingMenuObj;
    public DOTweenAnimation[] pauseAnim;
    public DOTweenAnimation[] SettingAnim;
    /// <summary>
    /// AICarShow shows or hides each of these every frame, based on its distance from the player
    /// car.
    /// </summary>
    public GameObject[] carAIZone1;
    /// <summary>
    /// Time.time at Awake. The home-return methods add the time since then to the saved TimeSpend
    /// total.
    /// </summary>
    float startTime;
    public GameObject MusicON, MusicOFF, vehicleON, vehicleOFF, wheelSteerON, wheelSteerOFF, ArrowSteerON, ArrowSteerOFF;
    public GameObject[] AllCars;
    public PlayMode playmode;
    /// <summary>
    /// Each array is indexed by that mode's saved level ID, and the active level's position becomes
    /// targetPosition.
    /// </summary>
    public GameObject[] ArrivalLevels, CheckPTLevels, ParkingLevels;
    public GameObject checkPTManagerObj, checkPTManagerObjParking;
    /// <summary>
    /// Start points, indexed by the same saved level ID as the level arrays.
    /// </summary>
    public Transform[] PlayerPosArrival, PlayerPosCheckPT, PlayerPosParking;
    public Text destanccetxt, speedtxt;
    public GameObject[] AllStars;
    public Text[] finishTXT;
    public Text[] jobdoneTXTObj;
    public GameObject[] Jobsdone;
    public FinishLine finishlineObj;
    /// <summary>
    /// Added on top of the level coins in both LevelCompleteMenu and DoubleRewardShow.
    /// </summary>
    [HideInInspector] public int Bonusvalue;
    public GameObject[] roadblocks;
    public GameObject besttimeUI, FreemodeTimer;
    public GameObject MinimapObj;
    [HideInInspector] public Vector3 targetPosition;
    /// <summary>
    /// Counts levels that have a saved 3-star rating, not stars in total.
    /// </summary>
    int StarCtr;
    [HideInInspector] public float LevelDist;
    [HideInInspector] public FinishLine gameFinishedObj;
    /// <summary>
    /// Goes up by one on each ResumeCrashedMenu call. As an instance field it starts again at 0
    /// after each scene load.
    /// </summary>
    [HideInInspector] public int resumercounter;
    public GameObject crashResumeBtn, crashResumeBtnDull;
    public GameObject ArrivalHelp, CheckPTHelp;
    public GameObject ArrowObjARR, ArrowObjCK;
    public bool isAdsOpened;
    public GameObject dbrewardBtn, dbrewardDullBtn;
    public GameObject UnlockAll;//premium
    public GameObject successPromptUnlockObj;
    public GameObject UnlockAllLevels;
    /// <summary>
    /// Set only by LoadAsynchronously, which polls it until the load finishes.
    /// </summary>
    AsyncOperation ao;
    public static bool isFromPlayMenu;
    public Image levelBtnImg;
    public Sprite modeSP;
    public GameObject EarnFreeObj;
    /// <summary>
    /// Static, so its count carries over scene reloads. RetryLev increments it and both RetryLev
    /// and Update wrap it back to 0 at 3.
    /// </summary>
    public static int adscounter;

    private void Awake()
    {
        if (StaticInstance == null)
        {
            StaticInstance = this;
        }

        isReadytoGo = false;
           

        // Parking also swaps the level button sprite, and FreeMode replaces the best-time UI with
        // a timer.
        if (PlayerPrefs.GetInt("Mode") == 1)
        {
            playmode = PlayMode.Arrivial;

        }
        else if(PlayerPrefs.GetInt("Mode") == 2)
        {
            playmode = PlayMode.Checkpoint;
        }
        else if (PlayerPrefs.GetInt("Mode") == 3)
        {
            playmode = PlayMode.Parking;
            levelBtnImg.sprite = modeSP;
        }
        else if (PlayerPrefs.GetInt("Mode") == 4)
        {
            playmode = PlayMode.FreeMode;
            besttimeUI.SetActive(false);
            FreemodeTimer.SetActive(true);

        }

        // Starting point for the time-spent figure added to the saved total when leaving the
        // level.
        startTime = Time.time;

        // Every car is hidden first so that only the saved CarID stays active. CarID must be a
        // valid index into AllCars, or the access throws.
        for (int i = 0; i < AllCars.Length; i++)
        {
            AllCars[i].SetActive(false);
        }

        AllCars[PlayerPrefs.GetInt("CarID")].SetActive(true);
        playerCar = StaticInstance.AllCars[PlayerPrefs.GetInt("CarID")].transform;


        //arrivial

        if(playmode == PlayMode.Arrivial)
		{
            // A saved help flag of 1 skips the help panel and makes the level ready at once.
            // Otherwise the panel stays up and isReadytoGo stays false until ReadytoStartMenu.
            if (PlayerPrefs.GetInt("ArrivalHelp") == 1)
            {
                ArrivalHelp.SetActive(false);
                isReadytoGo = true;
            }
            else
            {
                ArrivalHelp.SetActive(true);
            }
        }

        //checkpt

        if(playmode == PlayMode.Checkpoint)
		{
            if (PlayerPrefs.GetInt("CheckPTHelp") == 1)
            {
                CheckPTHelp.SetActive(false);
                isReadytoGo = true;
            }
            else
            {
                CheckPTHelp.SetActive(true);
            }
        }

        //Parking
        if (playmode == PlayMode.Parking)
        {
            // Parking levels above index 4 use the checkpoint help and levels 0 to 4 use the
            // arrival help. OFFReminder uses the same split. For example, ParkingLevelID 5 shows
            // CheckPTHelp.
            if (PlayerPrefs.GetInt("ParkingLevelID") > 4)
            {
                if (PlayerPrefs.GetInt("CheckPTHelp") == 1)
                {
                    CheckPTHelp.SetActive(false);
                    isReadytoGo = true;
                }
                else
                {
                    CheckPTHelp.SetActive(true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("ArrivalHelp") == 1)
                {
                    ArrivalHelp.SetActive(false);
                    isReadytoGo = true;
                }
                else
                {
                    ArrivalHelp.SetActive(true);
                }
            }
        }

        //freemode

        if (playmode == PlayMode.FreeMode)
        {
           // FreeMode has no help panel, so it is ready at once. It also turns on no level object
           // below, so targetPosition stays at its default.
           isReadytoGo = true;
         
        }



        // Only the saved level for the current mode is turned on, and its root position becomes
        // the target.
        if (playmode == PlayMode.Arrivial)
        {
            ArrivalLevels[PlayerPrefs.GetInt("ArrivalLevelID")].SetActive(true);
            targetPosition = ArrivalLevels[PlayerPrefs.GetInt("ArrivalLevelID")].transform.position;

            // Arrival levels 3 to 9 each turn on one roadblock, roadblocks[ID - 3]. For example,
            // level 5 turns on roadblocks[2]. Levels 0 to 2 turn on none.
            if (PlayerPrefs.GetInt("ArrivalLevelID") == 3)
            {
                roadblocks[0].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 4)
            {
                roadblocks[1].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 5)
            {
                roadblocks[2].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 6)
            {
                roadblocks[3].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 7)
            {
                roadblocks[4].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 8)
            {
                roadblocks[5].SetActive(true);
            }
            else if (PlayerPrefs.GetInt("ArrivalLevelID") == 9)
            {
                roadblocks[6].SetActive(true);
            }

        }
        else if (playmode == PlayMode.Checkpoint)
        {
            CheckPTLevels[PlayerPrefs.GetInt("CkPointLevelID")].SetActive(true);
            targetPosition = CheckPTLevels[PlayerPrefs.GetInt("CkPointLevelID")].transform.position;

            // Checkpoint levels need the checkpoint manager object active to run.
            checkPTManagerObj.SetActive(true);
        }
        else if (playmode == PlayMode.Parking)
        {
            ParkingLevels[PlayerPrefs.GetInt("ParkingLevelID")].SetActive(true);
            targetPosition = ParkingLevels[PlayerPrefs.GetInt("ParkingLevelID")].transform.position;

            // Parking levels above index 4 also use the parking checkpoint manager, matching the
            // checkpoint help chosen for them above.
            if (PlayerPrefs.GetInt("ParkingLevelID") > 4)
            {
                checkPTManagerObjParking.SetActive(true);
            }
        }



        // GMusic 1 means music off, and only the icons change here. VSound 1 means vehicle sound
        // off and mutes the whole AudioListener. Any other value sets the volume back to 1.
        if (PlayerPrefs.GetInt("GMusic") == 1)
        {
            MusicON.SetActive(false); MusicOFF.SetActive(true);
        }
        if (PlayerPrefs.GetInt("VSound") == 1)
        {
            vehicleON.SetActive(false); vehicleOFF.SetActive(true);
            AudioListener.volume = 0;
        }
        else
            AudioListener.volume = 1;

        Debug.Log("Mode and LevelNo" + PlayerPrefs.GetInt("Mode") + ":" + PlayerPrefs.GetInt("ParkingLevelID")+""+ PlayerPrefs.GetInt("CkPointLevelID") +""+ PlayerPrefs.GetInt("ArrivalLevelID"));
    }
    // Use this for initialization
    void Start ()
    {
         // A full unlock hides all three purchase offers.
         if(PlayerPrefs.GetInt("UnlockFull") >= 1)
		{
            UnlockAll.SetActive(false);
            EarnFreeObj.SetActive(false);
            UnlockAllLevels.SetActive(false);
        }

        // The earn-free offer is hidden if any one of these three saved flags is set.
        if(PlayerPrefs.GetInt("UnlockFull") >= 1 || PlayerPrefs.GetInt("RemoveAds") >= 1 || PlayerPrefs.GetInt("Spacial") >= 1)
        {
            EarnFreeObj.SetActive(false);
        }

        // UnlockAll values 1 and 2 both count as unlocked. OkPromptUnlock writes 2 once the
        // success prompt is dismissed.
        if (PlayerPrefs.GetInt("UnlockAll") == 1 || PlayerPrefs.GetInt("UnlockAll") == 2)
        {
            UnlockAll.SetActive(false);
        }

        // The unlock-levels offer is hidden only when both arrival and checkpoint levels are
        // unlocked.
        if(PlayerPrefs.GetInt("UnlockAllArrival") == 1 || PlayerPrefs.GetInt("UnlockAllArrival") == 2)
        {
            if (PlayerPrefs.GetInt("UnlockAllCheckpoint") == 1 || PlayerPrefs.GetInt("UnlockAllCheckpoint") == 2)
            {
                UnlockAllLevels.SetActive(false);
            }
        }

        isFromPlayMenu = true;

        // Saved controll 1 selects arrow steering and 2 selects the steering wheel. The
        // accelerometer is off in both cases. Any other value leaves the RCC settings and icons as
        // they are.
        if (PlayerPrefs.GetInt("controll") == 1)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
            wheelSteerON.SetActive(false);
            wheelSteerOFF.SetActive(true);

            ArrowSteerON.SetActive(true);
            ArrowSteerOFF.SetActive(false);
        }
        else if (PlayerPrefs.GetInt("controll") == 2)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;

            wheelSteerON.SetActive(true);
            wheelSteerOFF.SetActive(false);
            ArrowSteerON.SetActive(false);
            ArrowSteerOFF.SetActive(true);
        }

        // Update reads distance and speed from this controller, and the sound toggles call into
        // it.
        PlayerSrObj = playerCar.GetComponent<RCC_CarControllerV3>();
        // gameFinishedObj and finishlineObj are both the FinishLine that FindObjectOfType finds.
        // gameFinishedObj is used for crash resume, and finishlineObj is used for times and stars.
        gameFinishedObj = FindObjectOfType<FinishLine>();

        // The car gets the start point's position and rotation for the current mode. FreeMode has
        // no start point, so the car keeps its scene placement.
        if (playerCar != null)
        {
            if (playmode == PlayMode.Arrivial)
            {
                playerCar.position = PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].position;
                playerCar.rotation = Quaternion.Euler(PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].eulerAngles.x,
                PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].eulerAngles.y, PlayerPosArrival[PlayerPrefs.GetInt("ArrivalLevelID")].eulerAngles.z);
            }
            else if (playmode == PlayMode.Checkpoint)
            {
                playerCar.position = PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].position;
                playerCar.rotation = Quaternion.Euler(PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].eulerAngles.x,
                PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].eulerAngles.y, PlayerPosCheckPT[PlayerPrefs.GetInt("CkPointLevelID")].eulerAngles.z);
            }
            else if (playmode == PlayMode.Parking)
            {
                playerCar.position = PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].position;
                playerCar.rotation = Quaternion.Euler(PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].eulerAngles.x,
                PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].eulerAngles.y, PlayerPosParking[PlayerPrefs.GetInt("ParkingLevelID")].eulerAngles.z);
            }
        }

        finishlineObj = FindObjectOfType<FinishLine>();

        //GameCenter code
        if(PlayerPrefs.GetInt("ArrivalLevelID") > 0 || PlayerPrefs.GetInt("CkPointLevelID") > 0 || PlayerPrefs.GetInt("ParkingLevelID") > 0 )
		{
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_FIRST_LEVEL", 100f, success => { });
            }
        }

        // These saved counts set how far the star loops look. Star keys at or beyond a count are
        // not checked.
        int arrivalnum = PlayerPrefs.GetInt("ArrivalLevelNum");
        int ckptnum = PlayerPrefs.GetInt("CkPointLevelNum");
        int parkingnum = PlayerPrefs.GetInt("ParkingLevelNum");
        // Worked example: arrival ratings 3, 2, 3 and one parking rating of 3 give StarCtr 4. That
        // is below both star achievement thresholds.
        StarCtr = 0;

        for (int i = 0; i < arrivalnum; i++)//arrival
        {
            if (PlayerPrefs.GetInt("LevelStarAR" + i) == 3)
            {
                StarCtr = StarCtr + 1;
            }
        }

        for (int i = 0; i < ckptnum; i++)//checkpt
        {
            if (PlayerPrefs.GetInt("LevelStarCK" + i) == 3)
            {
                StarCtr = StarCtr + 1;
            }
        }

        for (int i = 0; i < parkingnum; i++)//parking
        {
            if (PlayerPrefs.GetInt("LevelStarPK" + i) == 3)
            {
                StarCtr = StarCtr + 1;
            }
        }

        // Looks for three consecutive 3-star parking levels. The limit parkingnum - 2 keeps i + 2
        // within the parking levels. For example, with 10 levels it checks starts 0 to 7. break
        // stops after the first streak found.
        for (int i = 0; i < parkingnum - 2; i++)//parking warriors
        {
            if (PlayerPrefs.GetInt("LevelStarPK" + i) == 3)
            {
                if (PlayerPrefs.GetInt("LevelStarPK" + (i+1)) == 3)
                {
                    if (PlayerPrefs.GetInt("LevelStarPK" + (i + 2)) == 3)
                    {
                        if (Social.localUser.authenticated)
                        {
                            Social.ReportProgress("ACHIEVEMENT_ID_PARKING_STREAK", 100f, success => { });
                        }
                        break;
                    }
                }
            }
        }

        // The two thresholds are checked separately, so a count of 10 or more reports both star
        // achievements.
        if (StarCtr >= 5)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_5_STARS", 100f, success => { });
            }
        }

        if(StarCtr >= 10)
		{
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_10_STARS", 100f, success => { });
            }
        }
        //distance based
        if(PlayerPrefs.GetInt("TravelledDistance") >= 5000)
		{
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_5000_DISTANCE", 100f, success => { });
            }
        }

        if (PlayerPrefs.GetInt("TravelledDistance") >= 10000)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_10000_DISTANCE", 100f, success => { });
            }
        }

        //coins
        if (PlayerPrefs.GetInt("Tcoins") >= 5000)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_5000_COINS", 100f, success => { });
            }
        }

        if (PlayerPrefs.GetInt("Tcoins") >= 10000)
        {
            if (Social.localUser.authenticated)
            {
                Social.ReportProgress("ACHIEVEMENT_ID_10000_COINS", 100f, success => { });
            }
        }
    }
	
	// Update is called once per frame
	void Update () {



        // The distance is cut to an int before the integer division. For example, 1234.7 becomes
        // 1234, then 123, and shows as "123 km".
        destanccetxt.text = (int)PlayerSrObj.distanceTravelled / 10 + " km";
        speedtxt.text = (int)PlayerSrObj.speed + " km/h";

        if (finishlineObj != null)
		{
            // Shows two-digit minutes and seconds, for example 3 and 7 display as 03:07.
            finishTXT[1].text = string.Format("{0:00}:{1:00}", finishlineObj.bestMin, finishlineObj.bestSec);
        }

        // Runs every frame, so AI cars appear or disappear as the player moves.
        AICarShow();

        if(adscounter >= 3)
		{
            adscounter = 0;
		}

        // While UnlockAll is 1 the success prompt is turned on again every frame. Setting it to 2
        // in OkPromptUnlock stops this.
        if(PlayerPrefs.GetInt("UnlockAll") == 1)
		{
            UnlockAll.SetActive(false);
            successPromptUnlockObj.SetActive(true);
        }

        // A value of 1 is used once: the offer is hidden and the flag moves to 2, so this branch
        // runs on only one frame.
        if (PlayerPrefs.GetInt("UnlockAllLevels") == 1)
        {
            UnlockAllLevels.SetActive(false);
            PlayerPrefs.SetInt("UnlockAllLevels",2);
        }
    }

    /// <summary>
    /// Dismissing the prompt writes 2, which stops Update from reopening it and still counts as
    /// unlocked in Start.
    /// </summary>
    public void OkPromptUnlock()
	{
        PlayerPrefs.SetInt("UnlockAll", 2);
        successPromptUnlockObj.SetActive(false);
    }

    /// <summary>
    /// Moves the saved level ID forward, then reloads the current scene so Awake builds the new
    /// level from it.
    /// </summary>
    public void NextLev()
	{
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();

        if(playmode == PlayMode.Arrivial)
		{
            // Arrival and checkpoint IDs stop at 9, so level 9 loads again. Parking picks a random
            // ID from 0 to 9, since the int Range excludes its upper bound.
            if (PlayerPrefs.GetInt("ArrivalLevelID") < 9)
            {
                PlayerPrefs.SetInt("ArrivalLevelID", PlayerPrefs.GetInt("ArrivalLevelID") + 1);
            }
        }
        else if (playmode == PlayMode.Checkpoint)
        {
           if (PlayerPrefs.GetInt("CkPointLevelID") < 9)
            {
                PlayerPrefs.SetInt("CkPointLevelID", PlayerPrefs.GetInt("CkPointLevelID") + 1);
            }
        }
        else if (playmode == PlayMode.Parking)
        {
            PlayerPrefs.SetInt("ParkingLevelID", UnityEngine.Random.Range(0,10));

        }


        // timeScale is global and survives the scene load. Without this reset, a level reached
        // from a paused or ended state would load frozen.
        Time.timeScale = 1;
        if (levcomptObj != null)
        {
            levcomptObj.SetActive(false);
        }

        loadingObj.SetActive(true);
        SoundController.Static.playBackSound();
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
    }

    /// <summary>
    /// Sets pitch and roll to zero and turns the yaw 2 degrees. For example, yaw 90 becomes 92. The
    /// position does not change.
    /// </summary>
    public void RePositionPlayer()
	{
        playerCar.rotation = Quaternion.Euler(0, playerCar.eulerAngles.y+2f, 0);
    }

    /// <summary>
    /// Reloads the current scene with the same saved IDs, except in parking mode.
    /// </summary>
    public void RetryLev()
    {
        Time.timeScale = 1;
        if (levcomptObj != null)
        {
            levcomptObj.SetActive(false);
        }

        loadingObj.SetActive(true);
        SoundController.Static.playBackSound();
        // AudioListener.pause is global and PauseMenu1 sets it, so it is cleared before the
        // reload.
        AudioListener.pause = false;

        // Parking gets a new random level, so retrying in parking may load a different layout. The
        // key is written in every mode.
        PlayerPrefs.SetInt("ParkingLevelID", UnityEngine.Random.Range(0, 10));
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex);
        // The counter goes 1, 2, then at 3 wraps back to 0.
        adscounter++;
      chart_Ads.chart_AdsInstance.ShowAds();
        if (adscounter >= 3)
        {
            adscounter = 0;
        }
    }

    /// <summary>
    /// Player distance decides each object's state every frame.
    /// </summary>
    public void AICarShow()
	{
        for(int i = 0; i< carAIZone1.Length; i++)
		{
            float dist = Vector3.Distance(playerCar.position, carAIZone1[i].transform.position);
            // Objects 400 units or more from the player are hidden. For example, one at 399.9 is
            // shown and one at 400 is hidden.
            if (dist >= 400)
            {
                carAIZone1[i].SetActive(false);
            }
            else
            {
                carAIZone1[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// A coroutine: it starts the load, shows the loading panel, and yields one frame at a time
    /// until the operation reports done.
    /// </summary>
    IEnumerator LoadAsynchronously(string levelName)
	{
        ao = SceneManager.LoadSceneAsync(levelName);
        loadingObj.SetActive(true);
        while (!ao.isDone)
        {
            yield return null;
        }
    }

    /// <summary>
    /// Saves play statistics, then loads scene 0 synchronously.
    /// </summary>
    public void BacktoHome()
    {

        Time.timeScale = 1;
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
        SoundController.Static.playBackSound();
        // Distance and time are added to the saved totals only when the complete or failed panel
        // is showing. Distance is cut to an int first. Leaving mid-level adds nothing.
        if (levcomptObj.activeSelf)
		{
            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));
        }

        if (levFailedObj.activeSelf)
        {
            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));
        }

        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Uses the same steps as BacktoHome: play statistics are added only when an end panel is
    /// showing, then scene 0 loads.
    /// </summary>
    public void LevComptBacktoHome()
    {

        Time.timeScale = 1;
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
        SoundController.Static.playBackSound();
        if (levcomptObj.activeSelf)
        {
            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));
        }

        if (levFailedObj.activeSelf)
        {
            PlayerPrefs.SetInt("TravelledDistance", PlayerPrefs.GetInt("TravelledDistance") + (int)PlayerSrObj.distanceTravelled);
            PlayerPrefs.SetFloat("TimeSpend", PlayerPrefs.GetFloat("TimeSpend") + (Time.time - startTime));
        }

        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// In FreeMode this goes through BacktoHome and sets pauseback to 0. Other modes set pauseback
    /// to 1 and load scene 0 without adding to the saved totals.
    /// </summary>
    public void PausetoHome()
    {
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
        if (playmode == PlayMode.FreeMode)
        {
            BacktoHome();
            PlayerPrefs.SetInt("pauseback", 0);
        }
        else
        {
            Time.timeScale = 1;
            SoundController.Static.playBackSound();
            PlayerPrefs.SetInt("pauseback", 1);
            SceneManager.LoadScene(0);
        }
    }

    /// <summary>
    /// Writes the same pauseback value as the non-FreeMode pause exit before loading scene 0.
    /// </summary>
    public void ToLevelPage()
    {
        Time.timeScale = 1;
   
        SoundController.Static.playBackSound();
        PlayerPrefs.SetInt("pauseback", 1);
        ShowInterstitialScript.instance.ShowInterstitialButtonClicked();
         SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Undoes PauseMenu1 in reverse: time, volume, panel, controls, minimap, tweens and listener
    /// pause.
    /// </summary>
    public void ResumeMenu()
    {
        Time.timeScale = 1;
        // The volume comes back only when vehicle sound is on (VSound 0). With VSound 1 it stays
        // at 0, as Awake set it.
        if (PlayerPrefs.GetInt("VSound") == 0)
            AudioListener.volume = 1;
        pauseMenuObj.SetActive(false);

        for (int i = 0; i < Controller.Length; i++)
        {
            Controller[i].SetActive(true);
        }
        MinimapObj.SetActive(true);

        for (int i=0; i<pauseAnim.Length; i++)
        {
          // Plays the tweens backwards, reversing the DORestart that PauseMenu1 ran on the same
          // list.
          pauseAnim[i].DOPlayBackwards();
        }

        AudioListener.pause = false;

       SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Dismisses both help panels and makes the level ready, which PauseMenu1 needs before it will
    /// open.
    /// </summary>
    public void ReadytoStartMenu()
    {
        ArrivalHelp.SetActive(false);
        CheckPTHelp.SetActive(false);
        isReadytoGo = true;
    }

    /// <summary>
    /// The help toggle both saves the skip flag and shows the arrow. An arrow that is showing means
    /// the help will be skipped on the next load. A parking level uses the flag of the help screen
    /// it shows: arrival up to level 4, checkpoint above.
    /// </summary>
    public void OFFReminder()
    {
        // The two conditions cannot both hold for one mode and level, so each call flips at most
        // one flag. FreeMode flips neither.
        if (playmode == PlayMode.Arrivial || (playmode == PlayMode.Parking && PlayerPrefs.GetInt("ParkingLevelID") <= 4))
        {
            if (!ArrowObjARR.activeSelf)
            {
                PlayerPrefs.SetInt("ArrivalHelp", 1);
                ArrowObjARR.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("ArrivalHelp", 0);
                ArrowObjARR.SetActive(false);
            }
        }

        if (playmode == PlayMode.Checkpoint || (playmode == PlayMode.Parking && PlayerPrefs.GetInt("ParkingLevelID") > 4))
        {
            if (!ArrowObjCK.activeSelf)
            {
                PlayerPrefs.SetInt("CheckPTHelp", 1);
                ArrowObjCK.SetActive(true);
            }
            else
            {
                PlayerPrefs.SetInt("CheckPTHelp", 0);
                ArrowObjCK.SetActive(false);
            }
        }


    }

    /// <summary>
    /// Resuming is passed to the FinishLine found in Start. This class only counts how many times
    /// it happens.
    /// </summary>
    public void ResumeCrashedMenu()
    {
        gameFinishedObj.ResumeMenu();
        resumercounter = resumercounter +1;
    }

    /// <summary>
    /// Opens only when the level is ready, so the pause menu cannot stack on top of a help panel.
    /// </summary>
    public void PauseMenu1()
    {
        if (StaticInstance.isReadytoGo)
		{
            toHideControllMenu();
            pauseMenuObj.SetActive(true);

            for (int i = 0; i < pauseAnim.Length; i++)
            {
                pauseAnim[i].DORestart();
            }

            SoundController.Static.PlayButtonClickSound();

            MinimapObj.SetActive(false);

            // A timeScale of 0 stops time-scaled movement. Muting the volume and pausing the
            // listener silence audio until ResumeMenu restores them.
            Time.timeScale = 0;
            AudioListener.volume = 0;
            AudioListener.pause = true;
        }


    }

    public void toHideControllMenu()
    {
        for(int i =0; i < Controller.Length; i++)
		{
            Controller[i].SetActive(false);
        }
    }

    public void toShowHideenControllMenu()
    {
        for (int i = 0; i < Controller.Length; i++)
        {
            Controller[i].SetActive(true);
        }
    }

    /// <summary>
    /// GMusic 1 means music off and 0 means on, the same meaning Awake uses for the icons. The flag
    /// is saved before the car controller's SoundSettingMenu runs.
    /// </summary>
    public void gameSoundToOFF()
    {
        MusicON.SetActive(false);
        MusicOFF.SetActive(true);
        PlayerPrefs.SetInt("GMusic", 1);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }

    public void gameSoundToON()
    {
        MusicON.SetActive(true);
        MusicOFF.SetActive(false);
        PlayerPrefs.SetInt("GMusic", 0);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// VSound 1 means vehicle sound off. Awake and ResumeMenu read this flag to decide the listener
    /// volume.
    /// </summary>
    public void vehicleSoundToOFF()
    {
        vehicleON.SetActive(false);
        vehicleOFF.SetActive(true);
        PlayerPrefs.SetInt("VSound", 1);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
        Debug.Log("sound change");
    }

    public void vehicleSoundToON()
    {
        vehicleON.SetActive(true);
        vehicleOFF.SetActive(false);
        PlayerPrefs.SetInt("VSound", 0);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// A saved vibration value of 1 means off and 0 means on.
    /// </summary>
    public void VibrationToOFF()
    {
        PlayerPrefs.SetInt("vibration",1);
        PlayerSrObj.SoundSettingMenu();
        SoundController.Static.PlayButtonClickSound();
    }

    public void VibrationToON()
    {
        PlayerPrefs.SetInt("vibration", 0);
        SoundController.Static.PlayButtonClickSound();
    }
    
    /// <summary>
    /// Shows or hides the settings panel, playing its tweens forward on open and backwards on
    /// close. The click sound plays even when SettingMenuObj is null.
    /// </summary>
    public void OptionMenu()
    {
        if (SettingMenuObj != null)
        {
            if (SettingMenuObj.activeSelf)
            {
                SettingMenuObj.SetActive(false);

                for (int i = 0; i < SettingAnim.Length; i++)
                {
                    SettingAnim[i].DOPlayBackwards();
                }
            }
            else
            {
                SettingMenuObj.SetActive(true);

                for (int i = 0; i < SettingAnim.Length; i++)
                {
                    SettingAnim[i].DORestart();
                }
            }
        }
        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Swaps the saved controll value between 1 and 2, updating the icons and RCC steering to
    /// match. Any other saved value, such as 0, changes nothing but still plays the click sound.
    /// </summary>
    public void ControllMenu()
    {
        if(PlayerPrefs.GetInt("controll") == 1)
		{
            PlayerPrefs.SetInt("controll", 2);

            wheelSteerON.SetActive(true);
            wheelSteerOFF.SetActive(false);
            ArrowSteerON.SetActive(false);
            ArrowSteerOFF.SetActive(true);

            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
        else if(PlayerPrefs.GetInt("controll") == 2)
		{
            PlayerPrefs.SetInt("controll", 1);
            wheelSteerON.SetActive(false);
            wheelSteerOFF.SetActive(true);
            ArrowSteerON.SetActive(true);
            ArrowSteerOFF.SetActive(false);

            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }

        SoundController.Static.PlayButtonClickSound();
    }

    /// <summary>
    /// Objects also in carAIZone1 will be set again by AICarShow on the next frame.
    /// </summary>
    public void ShowAICars(GameObject[] AICars)
    {
        for(int i=0; i < AICars.Length; i++)
		{
            AICars[i].SetActive(true);
		}
    }

    public void HideAICars(GameObject[] AICars)
    {
        for (int i = 0; i < AICars.Length; i++)
        {
            AICars[i].SetActive(false);
        }
    }

    /// <summary>
    /// Disables the button so the bonus can be claimed once, then adds the same amount as
    /// LevelCompleteMenu again. Together they pay double.
    /// </summary>
    public void DoubleRewardShow()
    {
        dbrewardBtn.SetActive(false);
        dbrewardDullBtn.SetActive(true);

        if (playmode == PlayMode.Arrivial)
        {
            // Worked example: arrival with 2 stars, ArrivalLevelNum 6 and Bonusvalue 200 gives
            // 1000 + 600 = 1600 level coins. The method adds 1800 more coins.
            int arrivalTCoin = finishlineObj.StarCounter * 500;
            arrivalTCoin = arrivalTCoin + (PlayerPrefs.GetInt("ArrivalLevelNum") * 100);
            finishTXT[2].text = "$" + arrivalTCoin + " X 2";
            finishTXT[3].text = "$ " + Bonusvalue + " X 2";
            finishTXT[4].text = "$ " + (arrivalTCoin + Bonusvalue) + " X 2";
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (arrivalTCoin + Bonusvalue));
        }
        else if (playmode == PlayMode.Checkpoint)
        {
            int CheckptTCoin = finishlineObj.StarCounter * 500;
            CheckptTCoin = CheckptTCoin + (PlayerPrefs.GetInt("CkPointLevelNum") * 100);
            finishTXT[2].text = "$ " + CheckptTCoin + " X 2";
            finishTXT[3].text = "$ " + Bonusvalue + " X 2";
            finishTXT[4].text = "$ " + (CheckptTCoin + Bonusvalue) + " X 2";
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (CheckptTCoin + Bonusvalue));
        }
        else if (playmode == PlayMode.Parking)
        {
            // Parking pays a flat 1500 regardless of stars.
            int parkingTCoin = 1500;
            finishTXT[2].text = "$ " + parkingTCoin + " X 2";
            finishTXT[3].text = "$ " + Bonusvalue + " X 2";
            finishTXT[4].text = "$ " + (parkingTCoin + Bonusvalue) + " X 2";
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (parkingTCoin + Bonusvalue));
        }
    }

    /// <summary>
    /// Shows the star and job-done objects for the FinishLine star count, writes the times, and
    /// adds the level coins to the saved total.
    /// </summary>
    public void LevelCompleteMenu()
    {
        chart_Ads.chart_AdsInstance.ShowAds();

        // Star counts 1 to 3 turn on that many stars and the job-done text and object at index
        // count - 1. A count of 0 hides all stars. Any other value leaves them as they were.
        if (finishlineObj.StarCounter == 3)
        {
            AllStars[0].SetActive(true);
            AllStars[1].SetActive(true);
            AllStars[2].SetActive(true);
            jobdoneTXTObj[2].gameObject.SetActive(true);
            Jobsdone[2].SetActive(true);
        }
        else if(finishlineObj.StarCounter == 2)
		{
            AllStars[0].SetActive(true);
            AllStars[1].SetActive(true);
            AllStars[2].SetActive(false);
            jobdoneTXTObj[1].gameObject.SetActive(true);
            Jobsdone[1].SetActive(true);
        }
        else if (finishlineObj.StarCounter == 1)
        {
            AllStars[0].SetActive(true);
            AllStars[1].SetActive(false);
            AllStars[2].SetActive(false);
            jobdoneTXTObj[0].gameObject.SetActive(true);
            Jobsdone[0].SetActive(true);
        }
        else if (finishlineObj.StarCounter == 0)
        {
            AllStars[0].SetActive(false);
            AllStars[1].SetActive(false);
            AllStars[2].SetActive(false);
        }

        
        finishTXT[0].text = string.Format("{0:00}:{1:00}", finishlineObj.YourTimeMin, finishlineObj.YourTimeSec);
        finishTXT[1].text = string.Format("{0:00}:{1:00}", finishlineObj.bestMin, finishlineObj.bestSec);

        // Coins are 500 per star plus 100 times the saved level-count value for the mode. The
        // bonus is added to both the display and the saved Tcoins total.
        if (playmode == PlayMode.Arrivial)
        {
            int arrivalTCoin = finishlineObj.StarCounter * 500;
            arrivalTCoin = arrivalTCoin + (PlayerPrefs.GetInt("ArrivalLevelNum") * 100);
            finishTXT[2].text = "$ " + arrivalTCoin;
            finishTXT[3].text = "$ " + Bonusvalue ;
            finishTXT[4].text = "$ " + (arrivalTCoin + Bonusvalue);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (arrivalTCoin + Bonusvalue));
        }
        else if (playmode == PlayMode.Checkpoint)
        {
            int CheckptTCoin = finishlineObj.StarCounter * 500;
            CheckptTCoin = CheckptTCoin + (PlayerPrefs.GetInt("CkPointLevelNum") * 100);
            finishTXT[2].text = "$ " + CheckptTCoin;
            finishTXT[3].text = "$ " + Bonusvalue;
            finishTXT[4].text = "$ " + (CheckptTCoin + Bonusvalue);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (CheckptTCoin + Bonusvalue));
        }
        else if (playmode == PlayMode.Parking)
        {
            int parkingTCoin = 1500;
            finishTXT[2].text = "$ " + parkingTCoin;
            finishTXT[3].text = "$ " + Bonusvalue;
            finishTXT[4].text = "$ " + (parkingTCoin + Bonusvalue);
            PlayerPrefs.SetInt("Tcoins", PlayerPrefs.GetInt("Tcoins") + (parkingTCoin + Bonusvalue));
        }

        Debug.Log("Level Completed Call");
    }
}
