/*
 * Builds a four-mode level-select menu from progress saved in PlayerPrefs. Start restores the
 * saved mode into the shared MainMenu's HomeMode. For Arrival, Checkpoint and Parking it then
 * marks the first N level buttons as unlocked, shows their star counts and fills every best-time
 * label; CheckLevelsBuy repeats the Arrival and Checkpoint parts. ModeSelection and
 * AutoModeSelection switch the visible grid, run the panel tweens and save the mode under "Mode".
 * LoadLevel reads HomeMode to decide whether a clicked id may load, stores it under a per-mode key
 * and loads build index 1 asynchronously behind LoadingMenuObj.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// One button per level, in the same order as the i suffix of the star and time keys. Each
    /// button needs at least six children: children 1 and 2 are swapped on unlock, and children 3
    /// to 5 show one, two or three stars.
    /// </summary>
    public GameObject[] ArrivalLevels, CkPointLevels, ParkingLevels;
    /// <summary>
    /// Counts of unlocked levels per mode, read from PlayerPrefs in Start (and in CheckLevelsBuy
    /// for the first two). LoadLevel only loads ids below these.
    /// </summary>
    [HideInInspector] public int ArrivalLevelNum, CkPointLevelNum, ParkingLevelNum;
    /// <summary>
    /// Best-time labels. Entry i shows the stored minutes and seconds for level i of that mode, and
    /// every entry is written, locked or not.
    /// </summary>
    public Text[] ArrivalbestTime, CkPointTime, ParkingbestTime;
    /// <summary>
    /// Root objects of the four level grids, which the mode selectors show and hide.
    /// </summary>
    public GameObject ArrivalLevel, CheckPointLevel, ParkingLevel, FreeModeLevel;
    /// <summary>
    /// Holds HomeMode, which Start and both selectors set and LoadLevel reads to route a click.
    /// </summary>
    public MainMenu mainmenuSR;
    /// <summary>
    /// Applied to unlocked Arrival and Checkpoint buttons; Parking buttons keep the sprite they
    /// already have.
    /// </summary>
    public Sprite ArrivelLevSP,CheckPtLevSP;
    /// <summary>
    /// Each selector rewinds every index except its own, so the order is 0 Arrival, 1 Checkpoint, 2
    /// Parking, 3 FreeMode. Index 4 is restarted on each ModeSelection call, so the array needs at
    /// least five entries.
    /// </summary>
    public DOTweenAnimation[] LevelAnim;
    public GameObject LoadingMenuObj;
    /// <summary>
    /// LoadLevel opens freegiftpromptObj when a Checkpoint level is picked while none of
    /// UnlockFull, RemoveAds or Spacial is set, and ContinueMenu closes it.
    /// </summary>
    public GameObject promptObj,freegiftpromptObj;
    void Start()
    {
        // Mode 1 or no saved Mode means Arrival, and 2, 3 and 4 pick the others. Any other stored
        // value leaves HomeMode as it was on mainmenuSR.
        if (PlayerPrefs.GetInt("Mode") == 1 || !PlayerPrefs.HasKey("Mode"))
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
        }
        else if (PlayerPrefs.GetInt("Mode") == 3)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
        }
        else if (PlayerPrefs.GetInt("Mode") == 4)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
        }
        ArrivalLevelNum = PlayerPrefs.GetInt("ArrivalLevelNum");
        // The loop runs up to ArrivalLevelNum inclusive, but the inner test skips the last pass, so
        // only slots 0 to ArrivalLevelNum-1 are shown as unlocked. ArrivalLevels must hold at least
        // ArrivalLevelNum entries or indexing throws. If the key is missing, ArrivalLevelNum is 0
        // and nothing changes.
        for (int i = 0; i <= ArrivalLevelNum; i++)
        {
            if (ArrivalLevelNum > i)
            {
                // Each unlocked slot gets child 1 on and child 2 off. Locked slots are not
                // touched, so they keep their state from the scene.
                ArrivalLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                ArrivalLevels[i].transform.GetComponent<Image>().sprite = ArrivelLevSP;
                // A stored rating of 3, 2 or 1 turns on that many of children 3 to 5, from child 3
                // upward, and turns off the rest. A rating of 0 or a missing key leaves all three
                // as they were.
                if (PlayerPrefs.GetInt("LevelStarAR" + i) == 3)
                {
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                    Debug.Log("show Callaa");
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + i) == 2)
                {
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + i) == 1)
                {
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(false);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        // Each label is written as "MM:SS". Example: minutes 3 and seconds 7.8 give "03" and the
        // floored "07", so "03:07". Seconds 9.9 count as below 10 and become "09", while 10.2
        // becomes "10".
        for (int i = 0; i < ArrivalbestTime.Length; i++)
        {
            var minutes = PlayerPrefs.GetFloat("ArrivalMinutes" + i);
            var seconds = PlayerPrefs.GetFloat("ArrivalSeconds" + i);

            var minText = minutes.ToString();
            var secText = Mathf.Floor(seconds).ToString();
            if (minutes < 10)
            {
                minText = "0" + minutes.ToString();
            }
            if (seconds < 10)
            {
                secText = "0" + Mathf.Floor(seconds).ToString();
            }

            // With no stored values both reads return 0 and the label shows "00:00".
            ArrivalbestTime[i].text = minText + ":" + secText;
        }
        // Same unlock pass as Arrival, reading LevelStarCK keys and applying CheckPtLevSP.
        CkPointLevelNum = PlayerPrefs.GetInt("CkPointLevelNum");
        for (int i = 0; i <= CkPointLevelNum; i++)
        {
            if (CkPointLevelNum > i)
            {
                CkPointLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                CkPointLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                CkPointLevels[i].transform.GetComponent<Image>().sprite = CheckPtLevSP;
                if (PlayerPrefs.GetInt("LevelStarCK" + i) == 3)
                {
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + i) == 2)
                {
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + i) == 1)
                {
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(false);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        // Checkpoint times use the same two-digit padding as Arrival, read from the CkPoint keys.
        for (int i = 0; i < CkPointTime.Length; i++)
        {
            var minutes = PlayerPrefs.GetFloat("CkPointMinutes" + i);
            var seconds = PlayerPrefs.GetFloat("CkPointSeconds" + i);

            var minText = minutes.ToString();
            var secText = Mathf.Floor(seconds).ToString();
            if (minutes < 10)
            {
                minText = "0" + minutes.ToString();
            }
            if (seconds < 10)
            {
                secText = "0" + Mathf.Floor(seconds).ToString();
            }

            CkPointTime[i].text = minText + ":" + secText;
        }

        // Writes the raw stored minutes and seconds of Checkpoint level 0 to the console.
        Debug.Log("TimerCheckPT1: " + PlayerPrefs.GetFloat("CkPointMinutes0"));
        Debug.Log("TimerCheckPT2: " + PlayerPrefs.GetFloat("CkPointSeconds0"));
        ParkingLevelNum = PlayerPrefs.GetInt("ParkingLevelNum");
        // Parking unlocks use the same child layout and LevelStarPK ratings, but no sprite is
        // changed.
        for (int i = 0; i <= ParkingLevelNum; i++)
        {
            if (ParkingLevelNum > i)
            {
                ParkingLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                ParkingLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("LevelStarPK" + i) == 3)
                {
                    ParkingLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ParkingLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ParkingLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LevelStarPK" + i) == 2)
                {
                    ParkingLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ParkingLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ParkingLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarPK" + i) == 1)
                {
                    ParkingLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ParkingLevels[i].transform.GetChild(4).gameObject.SetActive(false);
                    ParkingLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }

            }
        }
        // Parking labels are formatted the same way, from the Parking time keys.
        for (int i = 0; i < ParkingbestTime.Length; i++)
        {
            var minutes = PlayerPrefs.GetFloat("ParkingMinutes" + i);
            var seconds = PlayerPrefs.GetFloat("ParkingSeconds" + i);

            var minText = minutes.ToString();
            var secText = Mathf.Floor(seconds).ToString();
            if (minutes < 10)
            {
                minText = "0" + minutes.ToString();
            }
            if (seconds < 10)
            {
                secText = "0" + Mathf.Floor(seconds).ToString();
            }

            ParkingbestTime[i].text = minText + ":" + secText;
        }
    }

    /// <summary>
    /// This repeats the Arrival and Checkpoint parts of Start, so the grids can be refreshed after
    /// a purchase without reloading the scene. Parking is not refreshed here, and ParkingLevelNum
    /// keeps the value it got in Start.
    /// </summary>
    public void CheckLevelsBuy()
    {
        // Re-reading the count also updates the field that LoadLevel checks, so newly unlocked ids
        // can load at once. The pass only switches slots below the count on and never resets slots
        // above it.
        ArrivalLevelNum = PlayerPrefs.GetInt("ArrivalLevelNum");
        for (int i = 0; i <= ArrivalLevelNum; i++)
        {
            if (ArrivalLevelNum > i)
            {
                ArrivalLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                ArrivalLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                ArrivalLevels[i].transform.GetComponent<Image>().sprite = ArrivelLevSP;
                if (PlayerPrefs.GetInt("LevelStarAR" + i) == 3)
                {
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                    Debug.Log("show Callaa");
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + i) == 2)
                {
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + i) == 1)
                {
                    ArrivalLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[i].transform.GetChild(4).gameObject.SetActive(false);
                    ArrivalLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        // Arrival time labels are rewritten as in Start, so any newly saved best time shows too.
        for (int i = 0; i < ArrivalbestTime.Length; i++)
        {
            var minutes = PlayerPrefs.GetFloat("ArrivalMinutes" + i);
            var seconds = PlayerPrefs.GetFloat("ArrivalSeconds" + i);

            var minText = minutes.ToString();
            var secText = Mathf.Floor(seconds).ToString();
            if (minutes < 10)
            {
                minText = "0" + minutes.ToString();
            }
            if (seconds < 10)
            {
                secText = "0" + Mathf.Floor(seconds).ToString();
            }

            ArrivalbestTime[i].text = minText + ":" + secText;
        }
        // The Checkpoint count is refreshed the same way, and LoadLevel uses it for Checkpoint
        // clicks.
        CkPointLevelNum = PlayerPrefs.GetInt("CkPointLevelNum");
        for (int i = 0; i <= CkPointLevelNum; i++)
        {
            if (CkPointLevelNum > i)
            {
                CkPointLevels[i].transform.GetChild(1).gameObject.SetActive(true);
                CkPointLevels[i].transform.GetChild(2).gameObject.SetActive(false);
                CkPointLevels[i].transform.GetComponent<Image>().sprite = CheckPtLevSP;
                if (PlayerPrefs.GetInt("LevelStarCK" + i) == 3)
                {
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + i) == 2)
                {
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + i) == 1)
                {
                    CkPointLevels[i].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[i].transform.GetChild(4).gameObject.SetActive(false);
                    CkPointLevels[i].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        for (int i = 0; i < CkPointTime.Length; i++)
        {
            var minutes = PlayerPrefs.GetFloat("CkPointMinutes" + i);
            var seconds = PlayerPrefs.GetFloat("CkPointSeconds" + i);

            var minText = minutes.ToString();
            var secText = Mathf.Floor(seconds).ToString();
            if (minutes < 10)
            {
                minText = "0" + minutes.ToString();
            }
            if (seconds < 10)
            {
                secText = "0" + Mathf.Floor(seconds).ToString();
            }

            CkPointTime[i].text = minText + ":" + secText;
        }
    }

    /// <summary>
    /// Closes the Checkpoint prompt and loads build index 1. The level id in PlayerPrefs is the
    /// CkPointLevelID that LoadLevel stored before it opened the prompt.
    /// </summary>
    public void ContinueMenu()
    {
        freegiftpromptObj.SetActive(false);
        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync(1);
    }

    /// <summary>
    /// Passes index 4 to UnityAdsExample.instance.buttonIndexShow. Nothing here loads a level or
    /// closes the prompt.
    /// </summary>
    public void Yes()
    {
        UnityAdsExample.instance.buttonIndexShow(4);
    }

    /// <summary>
    /// Button handler. id is the zero-based slot index and must match the key suffixes used in
    /// Start. Except in FreeMode, an id at or above the current mode's count does nothing.
    /// </summary>
    public void LoadLevel(int id)
    {
        if (mainmenuSR.HomeMode == MainMenu.MenuMode.Arrivial)
        {
            // ArrivalLevelNum is the stored count of unlocked Arrival levels, read in Start or
            // CheckLevelsBuy, so only ids below it load; a click on a locked slot does nothing.
            if (id < ArrivalLevelNum)
            {
                PlayerPrefs.SetInt("ArrivalLevelID", id);

                // The id is written before LoadingMenuObj is shown and the asynchronous load of
                // build index 1 begins, so it is already stored when that scene starts loading.
                LoadingMenuObj.SetActive(true);
                SceneManager.LoadSceneAsync(1);
            }
        }
        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.Checkpoint)
        {
            if (id < CkPointLevelNum)
            {
                // If UnlockFull, RemoveAds or Spacial is 1 or more, the level loads at once.
                // Otherwise the id is still stored and the prompt opens, which leaves the load to
                // ContinueMenu.
                if (PlayerPrefs.GetInt("UnlockFull") >= 1 || PlayerPrefs.GetInt("RemoveAds") >= 1||PlayerPrefs.GetInt("Spacial") >= 1)
                {
                    PlayerPrefs.SetInt("CkPointLevelID", id);
                    LoadingMenuObj.SetActive(true);
                    SceneManager.LoadSceneAsync(1);
                }
                else
                {
                    PlayerPrefs.SetInt("CkPointLevelID", id);
                    freegiftpromptObj.SetActive(true);
                }
            }
        }
        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.Parking)
        {
            if (id < ParkingLevelNum)
            {
                PlayerPrefs.SetInt("ParkingLevelID", id);
                // Parking calls buttonIndexShow(20) on every load, without the flag check that
                // ModeSelection uses.
                UnityAdsExample.instance.buttonIndexShow(20);
                LoadingMenuObj.SetActive(true);
                SceneManager.LoadSceneAsync(1);
            }
        }
        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.FreeMode)
        {
            // FreeMode ignores id and the unlock counts, and writes no level id; the scene reads
            // whatever was last stored.
            UnityAdsExample.instance.buttonIndexShow(20);
            LoadingMenuObj.SetActive(true);
            SceneManager.LoadSceneAsync(1);
        }
    }

    /// <summary>
    /// Random.Range with int arguments excludes the upper bound, so the stored ParkingLevelID is 0
    /// to 9. ModeSelection calls this for both Parking and FreeMode, so choosing either mode starts
    /// a scene load at once.
    /// </summary>
    public void LoadLevelGO()
    {

        PlayerPrefs.SetInt("ParkingLevelID", Random.Range(0,10));

        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync(1);
    }

    /// <summary>
    /// Mode buttons pass an exact, case-sensitive name: "Arrival", "CheckPoint", "Parking" or
    /// "FreeMode". Any other string changes nothing. Each branch saves the mode under "Mode", so
    /// Start and AutoModeSelection restore it later.
    /// </summary>
    public void ModeSelection(string name)
    {
        if (name == "Arrival")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
            PlayerPrefs.SetInt("Mode", 1);

            ArrivalLevel.SetActive(true);
            CheckPointLevel.SetActive(false);
            ParkingLevel.SetActive(false);
            FreeModeLevel.SetActive(false);
            // LevelAnim[4] restarts on every choice, and the three panel tweens other than the
            // chosen mode's play backwards.
            LevelAnim[4].DORestart(false);
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
            // The if branch is empty, so the call under else runs only when none of the three
            // flags is 1 or more.
            if (PlayerPrefs.GetInt("UnlockFull") >= 1 || PlayerPrefs.GetInt("RemoveAds") >= 1 || PlayerPrefs.GetInt("Spacial") >= 1)
            {
            }
            else
            {
                UnityAdsExample.instance.buttonIndexShow(20);
            }
        }
        else if (name == "CheckPoint")
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
            PlayerPrefs.SetInt("Mode", 2);

            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(true);
            ParkingLevel.SetActive(false);
            FreeModeLevel.SetActive(false);
            LevelAnim[4].DORestart(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (name == "Parking")
        {
            // Here the flag check comes before the mode is saved, and the LoadLevelGO call at the
            // end starts a scene load with a random parking id.
            if (PlayerPrefs.GetInt("UnlockFull") >= 1 || PlayerPrefs.GetInt("RemoveAds") >= 1 || PlayerPrefs.GetInt("Spacial") >= 1)
            {
            }
            else
            {
                UnityAdsExample.instance.buttonIndexShow(20);
            }
            mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
            PlayerPrefs.SetInt("Mode", 3);

            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            FreeModeLevel.SetActive(false);
            LevelAnim[4].DORestart(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
            LoadLevelGO();
        }
        else if (name == "FreeMode")
        {
            if (PlayerPrefs.GetInt("UnlockFull") >= 1 || PlayerPrefs.GetInt("RemoveAds") >= 1 || PlayerPrefs.GetInt("Spacial") >= 1)
            {
            }
            else
            {
                UnityAdsExample.instance.buttonIndexShow(20);
            }
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
            PlayerPrefs.SetInt("Mode", 4);

            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            ParkingLevel.SetActive(false);
            LevelAnim[4].DORestart(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            // FreeMode also goes through LoadLevelGO, so it too writes a random ParkingLevelID
            // before loading.
            LoadLevelGO();
        }
    }

    /// <summary>
    /// Restores the saved mode with the same mapping as Start, writes the same value back under
    /// "Mode", and switches grids and rewinds tweens as ModeSelection does. It does not restart
    /// LevelAnim[4], call buttonIndexShow or load a level.
    /// </summary>
    public void AutoModeSelection()
    {
        // A missing key selects Arrival and the SetInt below then saves 1. A stored value outside
        // 1 to 4 matches no branch, so nothing changes.
        if (PlayerPrefs.GetInt("Mode") == 1 || !PlayerPrefs.HasKey("Mode"))
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Arrivial;
            PlayerPrefs.SetInt("Mode", 1);

            ArrivalLevel.SetActive(true);
            CheckPointLevel.SetActive(false);
            ParkingLevel.SetActive(false);
            FreeModeLevel.SetActive(false);
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (PlayerPrefs.GetInt("Mode") == 2)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Checkpoint;
            PlayerPrefs.SetInt("Mode", 2);

            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(true);
            ParkingLevel.SetActive(false);
            FreeModeLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (PlayerPrefs.GetInt("Mode") == 3)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.Parking;
            PlayerPrefs.SetInt("Mode", 3);

            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            FreeModeLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
        }
        else if (PlayerPrefs.GetInt("Mode") == 4)
        {
            mainmenuSR.HomeMode = MainMenu.MenuMode.FreeMode;
            PlayerPrefs.SetInt("Mode", 4);

            ArrivalLevel.SetActive(false);
            CheckPointLevel.SetActive(false);
            ParkingLevel.SetActive(false);
            LevelAnim[0].DOPlayBackwards();
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
        }
    }
}
