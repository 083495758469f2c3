// Stand-ins for the engine's UI, scene-management, ads and social modules that the game's scripts
// import. The ad module and the game service (sign-in and achievements) are plain stand-ins: no ad
// is shown and nobody is signed in unless a test's own call signs in.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	// Loads happen after the frame that asks for them, from the builders the player registers.
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => EngineLoop.RequestLoad(sceneBuildIndex);
		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => EngineLoop.RequestLoad(sceneBuildIndex);
		public static AsyncOperation LoadSceneAsync(string sceneName) => EngineLoop.RequestLoad(EngineLoop.IndexOf(sceneName));
		public static Scene GetActiveScene() => new Scene { buildIndex = EngineLoop.Scene };
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show(string placementId) => Console.WriteLine("ad requested: " + placementId);
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	// What is reported is recorded and printed; ShowAchievementsUI prints the record.
	public class GameCenterPlatform
	{
		public readonly List<string> achievements = new List<string>();
		public bool authenticated { get; private set; }

		// Only a test's own call signs in.
		public void SignIn() => authenticated = true;

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements.Add(achievementID);
			Console.WriteLine($"achievement reported: {achievementID} {progress}");
			callback(authenticated);
		}

		public void ShowAchievementsUI() => Console.WriteLine("achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
	}
}
