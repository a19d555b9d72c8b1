// Stand-in for the OpenFeint/GREE SDK (OpenFeintFacade, Gree.Unity properties, eNavScreen): not the SDK
// nor its service. Like the one SDK of a device, it keeps how it was initialized, the scores submitted,
// the achievements unlocked, which dashboard page was opened and the properties sent to native code;
// Host.Reset empties it.
using System.Collections;
using System.Collections.Generic;

public class OpenFeintFacade
{
	static bool sInitialized;

	// The app name, key, secret, id and orientation given to Init.
	public static object[] initSettings;
	public static List<KeyValuePair<string, int>> submittedScores = new List<KeyValuePair<string, int>>();
	public static List<int> unlockedAchievements = new List<int>();
	public static string openedPage;

	internal static void Reset()
	{
		sInitialized = false;
		initSettings = null;
		submittedScores.Clear();
		unlockedAchievements.Clear();
		openedPage = null;
	}

	// The device's player is signed in once the SDK is initialized.
	public void Init(string appName, string key, string secret, string id, int orientation)
	{
		initSettings = new object[] { appName, key, secret, id, orientation };
		sInitialized = true;
	}

	public bool isInitialized()
	{
		return sInitialized;
	}

	public bool isUserLoggedIn()
	{
		return sInitialized;
	}

	public void SubmitScore(string leaderboardId, int score)
	{
		submittedScores.Add(new KeyValuePair<string, int>(leaderboardId, score));
	}

	public void UnlockAchievement(int achievementId)
	{
		unlockedAchievements.Add(achievementId);
	}

	public void LaunchAchievements()
	{
		openedPage = "Achievements";
	}

	public void LaunchLeaderboards()
	{
		openedPage = "Leaderboards";
	}

	public void OpenDashboard()
	{
		openedPage = "Dashboard";
	}
}

public enum eNavScreen
{
}

namespace Gree.Unity
{
	public interface IPropertiesCustomization
	{
		string PropertiesDirectory { get; }
		Hashtable CustomizeProperties(Hashtable properties);
	}

	public static class Properties
	{
		public static IPropertiesCustomization PropertiesCustomizer;
	}

	public static class UnityToNativeProperties
	{
		// What the last call would have sent to native code.
		public static Hashtable SentToNative;

		/// <summary>
		/// Runs the installed customizer over the property table (the given one, or an empty one) and
		/// keeps what would go to native code.
		/// </summary>
		public static void LoadAndSendPropertiesToNative(Hashtable properties)
		{
			Hashtable table = properties == null ? new Hashtable() : properties;
			SentToNative = Properties.PropertiesCustomizer == null ? table : Properties.PropertiesCustomizer.CustomizeProperties(table);
		}
	}
}
