/*
 * Maps the game's own keys for leaderboards and achievements to each platform's ids, one table per
 * platform and kind, all filled in the constructor. The same game key is used in every table, so
 * code can look up "HighScores" in whichever platform's table it needs. XORSocialLocal has a
 * leaderboard table but no achievement table. One shared instance is built when the type is first
 * used.
 */
using System.Collections.Generic;

/// <summary>
/// The game's social settings: each platform's ids for the game's leaderboard and achievement keys.
/// </summary>
public class JalleTix_SocialSystem
{
	// Placeholders: no real keys exist here.
	public static string Facebook_APP_ID = "FACEBOOK_APP_ID";
	public static string Facebook_APP_SECRET = "FACEBOOK_APP_SECRET";
	public static string OpenFeint_APP_NAME = "OPENFEINT_APP_NAME";
	public static string OpenFeint_APP_KEY = "OPENFEINT_APP_KEY";
	public static string OpenFeint_APP_SECRET_KEY = "OPENFEINT_APP_SECRET_KEY";
	public static string OpenFeint_APP_ID = "OPENFEINT_APP_ID";
	public static int OpenFeint_APP_UI_ORIENTATION = 3;
	
	public Dictionary<string, string> AchievementsID_Facebook = new Dictionary<string, string>();
	public Dictionary<string, string> AchievementsID_GameCenter = new Dictionary<string, string>();
	public Dictionary<string, string> AchievementsID_OpenFeint = new Dictionary<string, string>();
	
	public Dictionary<string, string> LeaderboardsID_Facebook = new Dictionary<string, string>();
	public Dictionary<string, string> LeaderboardsID_GameCenter = new Dictionary<string, string>();
	public Dictionary<string, string> LeaderboardsID_OpenFeint = new Dictionary<string, string>();
	public Dictionary<string, string> LeaderboardsID_XORSocialLocal = new Dictionary<string, string>();
	
	/// <summary>
	/// The constructor is public, so other instances can still be made, and each one fills its own
	/// tables again.
	/// </summary>
	private static JalleTix_SocialSystem _instance = new JalleTix_SocialSystem();
	public static JalleTix_SocialSystem Instance
	{
		get {return _instance;}
	}
	
	/// <summary>
	/// Dictionary.Add throws on a key that is already present, so each game key can appear only
	/// once per table. Looking up a key that was never added, such as "FirstBonus" in a leaderboard
	/// table, throws with the indexer.
	/// </summary>
	public JalleTix_SocialSystem()
	{
		// OpenFeint achievement ids are numbers; an XORSocialLocal id must hold no '-'.
		AchievementsID_Facebook.Add("FirstBonus", "first_bonus");
		AchievementsID_GameCenter.Add("FirstBonus", "gc.first_bonus");
		AchievementsID_OpenFeint.Add("FirstBonus", "1");
		
		LeaderboardsID_Facebook.Add("HighScores", "high_scores");
		LeaderboardsID_GameCenter.Add("HighScores", "gc.high_scores");
		LeaderboardsID_OpenFeint.Add("HighScores", "1");
		LeaderboardsID_XORSocialLocal.Add("HighScores", "high_scores");
	}
}
