using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the player afresh, as a first launch, with its PlayerPrefs in a new temporary file.
public abstract class GameTest
{
	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs"));
		EngineLoop.Rethrow = true;
		LevelManager.isFromPlayMenu = false;
		LevelManager.adscounter = 0;
		Social.Active = new GameCenterPlatform();
		Scenes.Start();
	}

	protected static void Run(params string[] lines)
	{
		foreach (var line in lines) Commands.Run(line);
	}

	protected static string Output(params string[] lines)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { Run(lines); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}

	// Launches again and starts a level of the mode (1 Arrival, 2 Checkpoint, 3 Parking, 4 Free) from the menu.
	protected static void Play(int mode, int id = 0)
	{
		PlayerPrefs.SetInt("Mode", mode);
		PlayerPrefs.SetInt(new[] { "", "ArrivalLevelID", "CkPointLevelID", "ParkingLevelID", "ParkingLevelID" }[mode], id);
		Scenes.Start();
		Run("MainMenu.LoadLevel 1", "frames 1");
	}

	protected static GameObject Obj(string name) => EngineLoop.Objects.First(o => o.name == name);
	protected static bool Shown(string name) => Obj(name).activeInHierarchy;
	protected static string Text(string name) => Obj(name).GetComponent<Text>().text;
	protected static int Int(string key) => PlayerPrefs.GetInt(key);
	protected static LevelManager Level => LevelManager.StaticInstance;
}
