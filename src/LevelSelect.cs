using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    public GameObject[] ArrivalLevels, CkPointLevels, ParkingLevels;
    [HideInInspector] public int temp1, temp2, temp3;
    public Text[] ArrivalbestTime, CkPointTime, ParkingbestTime;
    public GameObject ArrivalLevel, CheckPointLevel, ParkingLevel, FreeModeLevel;
    public MainMenu mainmenuSR;
    public Sprite ArrivelLevSP,CheckPtLevSP;
    public DOTweenAnimation[] LevelAnim;
    public GameObject LoadingMenuObj;
    public GameObject promptObj,freegiftpromptObj;
    void Start()
    {
        // A missing "Mode" key counts as Arrival, so a first launch opens in that mode. Stored
        // values outside 1 to 4 leave HomeMode as it was.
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
        temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
        // The loop runs up to temp1 inclusive, but the inner test skips the last pass, so only
        // slots 0 to temp1-1 are shown as unlocked. ArrivalLevels must hold at least temp1 entries
        // or indexing throws. If the key is missing, temp1 is 0 and nothing changes.
        for (int temps = 0; temps <= temp1; temps++)
        {
            if (temp1 > temps)
            {
                // Each level button is expected to have a fixed child layout: child 1 is shown and
                // child 2 hidden once the level is unlocked, and children 3 to 5 are the three
                // stars. Reordering children in the prefab changes what these calls switch.
                ArrivalLevels[temps].transform.GetChild(1).gameObject.SetActive(true);
                ArrivalLevels[temps].transform.GetChild(2).gameObject.SetActive(false);
                ArrivalLevels[temps].transform.GetComponent<Image>().sprite = ArrivelLevSP;
                // A star value of 0 or above 3 matches no branch, so the star children keep
                // whatever state the prefab gave them.
                if (PlayerPrefs.GetInt("LevelStarAR" + temps) == 3)
                {
                    ArrivalLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(5).gameObject.SetActive(true);
                    Debug.Log("show Callaa");
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + temps) == 2)
                {
                    ArrivalLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + temps) == 1)
                {
                    ArrivalLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(4).gameObject.SetActive(false);
                    ArrivalLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        // Best times are shown for every text slot, locked or not. A slot with no saved time shows
        // "00:00", because GetFloat returns 0 for a missing key.
        for (int temps = 0; temps < ArrivalbestTime.Length; temps++)
        {
            var mintemp = PlayerPrefs.GetFloat("ArrivalMinutes" + temps);
            var sectemp = PlayerPrefs.GetFloat("ArrivalSeconds" + temps);

            var tempmins = mintemp.ToString();
            // Seconds are floored before display but minutes are not, so a stored minute value
            // with a fraction would print its decimals. Example: 3 minutes and 7.8 seconds give
            // "03:07".
            var tempsecs = Mathf.Floor(sectemp).ToString();
            if (mintemp < 10)
            {
                tempmins = "0" + mintemp.ToString();
            }
            if (sectemp < 10)
            {
                tempsecs = "0" + (Mathf.Floor(sectemp)).ToString();
            }

            ArrivalbestTime[temps].text = ((tempmins) + ":" + (tempsecs)).ToString();
        }
        temp2 = PlayerPrefs.GetInt("CkPointLevelNum");
        for (int temps = 0; temps <= temp2; temps++)
        {
            if (temp2 > temps)
            {
                CkPointLevels[temps].transform.GetChild(1).gameObject.SetActive(true);
                CkPointLevels[temps].transform.GetChild(2).gameObject.SetActive(false);
                CkPointLevels[temps].transform.GetComponent<Image>().sprite = CheckPtLevSP;
                if (PlayerPrefs.GetInt("LevelStarCK" + temps) == 3)
                {
                    CkPointLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(5).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + temps) == 2)
                {
                    CkPointLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + temps) == 1)
                {
                    CkPointLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(4).gameObject.SetActive(false);
                    CkPointLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        for (int temps = 0; temps < CkPointTime.Length; temps++)
        {
            var mintemp = PlayerPrefs.GetFloat("CkPointMinutes" + temps);
            var sectemp = PlayerPrefs.GetFloat("CkPointSeconds" + temps);

            var tempmins = mintemp.ToString();
            var tempsecs = Mathf.Floor(sectemp).ToString();
            if (mintemp < 10)
            {
                tempmins = "0" + mintemp.ToString();
            }
            if (sectemp < 10)
            {
                tempsecs = "0" + (Mathf.Floor(sectemp)).ToString();
            }

            CkPointTime[temps].text = ((tempmins) + ":" + (tempsecs)).ToString();
        }

        Debug.Log("TimerCheckPT1: " + PlayerPrefs.GetFloat("CkPointMinutes0"));
        Debug.Log("TimerCheckPT2: " + PlayerPrefs.GetFloat("CkPointSeconds0"));
        temp3 = PlayerPrefs.GetInt("ParkingLevelNum");
        for (int temps = 0; temps <= temp3; temps++)
        {
            if (temp3 > temps)
            {
                // Unlike the other two modes, parking buttons keep their sprite; only the children
                // are switched.
                ParkingLevels[temps].transform.GetChild(1).gameObject.SetActive(true);
                ParkingLevels[temps].transform.GetChild(2).gameObject.SetActive(false);
                if (PlayerPrefs.GetInt("LevelStarPK" + temps) == 3)
                {
                    ParkingLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ParkingLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    ParkingLevels[temps].transform.GetChild(5).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LevelStarPK" + temps) == 2)
                {
                    ParkingLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ParkingLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    ParkingLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarPK" + temps) == 1)
                {
                    ParkingLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ParkingLevels[temps].transform.GetChild(4).gameObject.SetActive(false);
                    ParkingLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }

            }
        }
        for (int temps = 0; temps < ParkingbestTime.Length; temps++)
        {
            var mintemp = PlayerPrefs.GetFloat("ParkingMinutes" + temps);
            var sectemp = PlayerPrefs.GetFloat("ParkingSeconds" + temps);

            var tempmins = mintemp.ToString();
            var tempsecs = Mathf.Floor(sectemp).ToString();
            if (mintemp < 10)
            {
                tempmins = "0" + mintemp.ToString();
            }
            if (sectemp < 10)
            {
                tempsecs = "0" + (Mathf.Floor(sectemp)).ToString();
            }

            ParkingbestTime[temps].text = ((tempmins) + ":" + (tempsecs)).ToString();
        }
    }

    /// <summary>
    /// This repeats the Arrival and Checkpoint parts of Start, so the grids can be refreshed after
    /// a purchase without reloading the scene. Parking is not refreshed here, and temp3 keeps the
    /// value it got in Start.
    /// </summary>
    public void CheckLevelsBuy()
    {
        temp1 = PlayerPrefs.GetInt("ArrivalLevelNum");
        for (int temps = 0; temps <= temp1; temps++)
        {
            if (temp1 > temps)
            {
                ArrivalLevels[temps].transform.GetChild(1).gameObject.SetActive(true);
                ArrivalLevels[temps].transform.GetChild(2).gameObject.SetActive(false);
                ArrivalLevels[temps].transform.GetComponent<Image>().sprite = ArrivelLevSP;
                if (PlayerPrefs.GetInt("LevelStarAR" + temps) == 3)
                {
                    ArrivalLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(5).gameObject.SetActive(true);
                    Debug.Log("show Callaa");
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + temps) == 2)
                {
                    ArrivalLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarAR" + temps) == 1)
                {
                    ArrivalLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    ArrivalLevels[temps].transform.GetChild(4).gameObject.SetActive(false);
                    ArrivalLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        for (int temps = 0; temps < ArrivalbestTime.Length; temps++)
        {
            var mintemp = PlayerPrefs.GetFloat("ArrivalMinutes" + temps);
            var sectemp = PlayerPrefs.GetFloat("ArrivalSeconds" + temps);

            var tempmins = mintemp.ToString();
            var tempsecs = Mathf.Floor(sectemp).ToString();
            if (mintemp < 10)
            {
                tempmins = "0" + mintemp.ToString();
            }
            if (sectemp < 10)
            {
                tempsecs = "0" + (Mathf.Floor(sectemp)).ToString();
            }

            ArrivalbestTime[temps].text = ((tempmins) + ":" + (tempsecs)).ToString();
        }
        temp2 = PlayerPrefs.GetInt("CkPointLevelNum");
        for (int temps = 0; temps <= temp2; temps++)
        {
            if (temp2 > temps)
            {
                CkPointLevels[temps].transform.GetChild(1).gameObject.SetActive(true);
                CkPointLevels[temps].transform.GetChild(2).gameObject.SetActive(false);
                CkPointLevels[temps].transform.GetComponent<Image>().sprite = CheckPtLevSP;
                if (PlayerPrefs.GetInt("LevelStarCK" + temps) == 3)
                {
                    CkPointLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(5).gameObject.SetActive(true);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + temps) == 2)
                {
                    CkPointLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(4).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
                else if (PlayerPrefs.GetInt("LevelStarCK" + temps) == 1)
                {
                    CkPointLevels[temps].transform.GetChild(3).gameObject.SetActive(true);
                    CkPointLevels[temps].transform.GetChild(4).gameObject.SetActive(false);
                    CkPointLevels[temps].transform.GetChild(5).gameObject.SetActive(false);
                }
            }
        }
        for (int temps = 0; temps < CkPointTime.Length; temps++)
        {
            var mintemp = PlayerPrefs.GetFloat("CkPointMinutes" + temps);
            var sectemp = PlayerPrefs.GetFloat("CkPointSeconds" + temps);

            var tempmins = mintemp.ToString();
            var tempsecs = Mathf.Floor(sectemp).ToString();
            if (mintemp < 10)
            {
                tempmins = "0" + mintemp.ToString();
            }
            if (sectemp < 10)
            {
                tempsecs = "0" + (Mathf.Floor(sectemp)).ToString();
            }

            CkPointTime[temps].text = ((tempmins) + ":" + (tempsecs)).ToString();
        }
    }

    /// <summary>
    /// This finishes the path that LoadLevel started for checkpoint levels: the level id was
    /// already stored in "CkPointLevelID" before the prompt appeared, so this only hides the prompt
    /// and loads scene 1.
    /// </summary>
    public void ContinueMenu()
    {
        freegiftpromptObj.SetActive(false);
        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync(1);
    }

    public void Yes()
    {
        // The argument 4 is an index passed to the ads helper; its meaning is defined there, not
        // in this file.
        UnityAdsExample.instance.buttonIndexShow(4);
    }

    public void LoadLevel(int id)
    {
        if (mainmenuSR.HomeMode == MainMenu.MenuMode.Arrivial)
        {
            // temp1 is the stored count of unlocked Arrival levels, read in Start or
            // CheckLevelsBuy, so only ids below it load; a click on a locked slot does nothing.
            if (id < temp1)
            {
                PlayerPrefs.SetInt("ArrivalLevelID", id);

                LoadingMenuObj.SetActive(true);
                SceneManager.LoadSceneAsync(1);
            }
        }
        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.Checkpoint)
        {
            if (id < temp2)
            {
                // Players who own any of the three purchase flags go straight in. Everyone else
                // gets the free-gift prompt, and the chosen id is saved first so ContinueMenu can
                // load it later.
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
            if (id < temp3)
            {
                PlayerPrefs.SetInt("ParkingLevelID", id);
                // Parking levels show an ad even for paying players, because no purchase flags are
                // checked here. The scene load starts in the same frame, so it does not wait for
                // the ad.
                UnityAdsExample.instance.buttonIndexShow(20);
                LoadingMenuObj.SetActive(true);
                SceneManager.LoadSceneAsync(1);
            }
        }
        else if (mainmenuSR.HomeMode == MainMenu.MenuMode.FreeMode)
        {
            // FreeMode ignores id and temp limits, and writes no level id; the scene reads
            // whatever was last stored.
            UnityAdsExample.instance.buttonIndexShow(20);
            LoadingMenuObj.SetActive(true);
            SceneManager.LoadSceneAsync(1);
        }
    }

    public void LoadLevelGO()
    {

        // Random.Range with int arguments excludes the upper bound, so this stores an id from 0 to
        // 9. Parking and FreeMode both reach this through ModeSelection, so choosing either mode
        // loads a level right away instead of showing a level grid.
        PlayerPrefs.SetInt("ParkingLevelID", Random.Range(0,10));

        LoadingMenuObj.SetActive(true);
        SceneManager.LoadSceneAsync(1);
    }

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
            // LevelAnim index 4 is restarted on every manual mode change, and the panels for the
            // other modes play backwards. Indices 0 to 3 follow the order Arrival, Checkpoint,
            // Parking, FreeMode, so the array needs at least five entries.
            LevelAnim[4].DORestart(false);
            LevelAnim[1].DOPlayBackwards();
            LevelAnim[2].DOPlayBackwards();
            LevelAnim[3].DOPlayBackwards();
            // The empty branch is intended: an ad is only requested when none of the three
            // purchase flags is set.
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
            // Here the ad check runs before the mode is saved, unlike Arrival, and the parking
            // panel itself is never enabled because LoadLevelGO leaves the menu at once.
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
            LoadLevelGO();
        }
    }

    /// <summary>
    /// This restores the saved mode without showing ads, without restarting LevelAnim[4], and
    /// without loading a level, even for Parking and FreeMode. It writes the mode back, which turns
    /// a missing key into 1.
    /// </summary>
    public void AutoModeSelection()
    {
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
