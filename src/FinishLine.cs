using UnityEngine;

/// <summary>
/// Sits on each car: times the level from Start, and on the level's "Finish" trigger stores the
/// result and shows the complete screen; touching an AI car shows the failed screen instead.
/// </summary>
public class FinishLine : MonoBehaviour
{
	[HideInInspector] public int StarCounter;
	[HideInInspector] public float YourTimeMin, YourTimeSec, bestMin, bestSec;
	float startTime;

	// Each mode's PlayerPrefs prefix, as in "ArrivalMinutes" + id, and its star key; Free mode has none.
	static readonly string[] Prefixes = { "Arrival", "CkPoint", "Parking" };
	static readonly string[] StarKeys = { "LevelStarAR", "LevelStarCK", "LevelStarPK" };

	void Start()
	{
		startTime = Time.time;
		if (LevelManager.StaticInstance.playmode != LevelManager.PlayMode.FreeMode)
		{
			string prefix = Prefixes[(int)LevelManager.StaticInstance.playmode];
			int id = PlayerPrefs.GetInt(prefix + "LevelID");
			bestMin = PlayerPrefs.GetFloat(prefix + "Minutes" + id);
			bestSec = PlayerPrefs.GetFloat(prefix + "Seconds" + id);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		LevelManager manager = LevelManager.StaticInstance;
		if (manager.isLevelComplete || manager.isLevelFailed)
		{
			return;
		}

		if (other.tag == "Finish" && manager.playmode != LevelManager.PlayMode.FreeMode)
		{
			Finish(manager);
		}
		else if (other.tag == "AI")
		{
			manager.levFailedObj.SetActive(true);
			manager.isLevelFailed = true;
			manager.toHideControllMenu();
			Time.timeScale = 0;
			// Three crash resumes are allowed; after that only the dull button shows.
			manager.crashResumeBtn.SetActive(manager.resumercounter < 3);
			manager.crashResumeBtnDull.SetActive(manager.resumercounter >= 3);
		}
	}

	void Finish(LevelManager manager)
	{
		float elapsed = Time.time - startTime;
		YourTimeMin = Mathf.Floor(elapsed / 60);
		YourTimeSec = Mathf.Floor(elapsed - YourTimeMin * 60);
		// One star is lost for each crash resume.
		StarCounter = 3 - manager.resumercounter;
		if (StarCounter < 0)
		{
			StarCounter = 0;
		}

		string prefix = Prefixes[(int)manager.playmode];
		string starKey = StarKeys[(int)manager.playmode];
		int id = PlayerPrefs.GetInt(prefix + "LevelID");
		if (!PlayerPrefs.HasKey(prefix + "Minutes" + id) || YourTimeMin * 60 + YourTimeSec < bestMin * 60 + bestSec)
		{
			bestMin = YourTimeMin;
			bestSec = YourTimeSec;
			PlayerPrefs.SetFloat(prefix + "Minutes" + id, bestMin);
			PlayerPrefs.SetFloat(prefix + "Seconds" + id, bestSec);
		}

		if (StarCounter > PlayerPrefs.GetInt(starKey + id))
		{
			PlayerPrefs.SetInt(starKey + id, StarCounter);
		}

		// The next level unlocks; there are 10 levels per mode.
		int unlocked = Mathf.Min(id + 2, 10);
		if (PlayerPrefs.GetInt(prefix + "LevelNum") < unlocked)
		{
			PlayerPrefs.SetInt(prefix + "LevelNum", unlocked);
		}

		manager.levcomptObj.SetActive(true);
		manager.isLevelComplete = true;
		manager.toHideControllMenu();
		Time.timeScale = 0;
		manager.LevelCompleteMenu();
	}

	public void ResumeMenu()
	{
		LevelManager manager = LevelManager.StaticInstance;
		manager.levFailedObj.SetActive(false);
		manager.isLevelFailed = false;
		manager.toShowHideenControllMenu();
		Time.timeScale = 1;
	}
}
