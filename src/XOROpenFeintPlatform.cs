/*
 * Connects the game to OpenFeint on Android through OpenFeintFacade. Authenticate copies the app
 * settings from JalleTix_SocialSystem and reads the user's PlayerPrefs opt-in flag. When the flag
 * is set, it builds and initializes the facade. Achievement and score reports then check that the
 * facade exists, is initialized and has a logged-in user before forwarding. Until Initialize has
 * run, the UI methods do nothing and reports fail with false.
 */
using UnityEngine;
using System;
using UnityEngine.SocialPlatforms;
public class XOROpenFeintPlatform : ISocialPlatform
{
	public static string PlatformName = "XOROpenFeint";
	
	/// <summary>
	/// Null until Initialize runs; each opted-in Authenticate replaces it with a new instance.
	/// </summary>
	private OpenFeintFacade openFeint_Android = null;
	
	private bool mIsEnableByUser = false;
	
	private string m_appName = string.Empty;
	private string m_key = string.Empty;
	private string m_secret = string.Empty;
	private string m_id = string.Empty;
	/// <summary>
	/// Overwritten by RegisterParameters with the configured orientation before Initialize passes
	/// it to Init.
	/// </summary>
	private int m_orientation = 3;
	
	public XOROpenFeintPlatform()
	{
	}
	#region ISocialPlatform	
	    public ILocalUser localUser
    {
        get;
        set;
    }
	
	public void LoadUsers(string[] userIDs, System.Action<IUserProfile[]> callback)
    {
    }
	
    public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
    {
		// The mapped ID must be numeric; a value that does not parse, or that parses to -1, is
		// treated as unconvertible and fails with false.
		string openFeint_AchievementID = JalleTix_SocialSystem.Instance.AchievementsID_OpenFeint[achievementID];
		int converted = -1;
		if(!int.TryParse(openFeint_AchievementID, out converted)) converted = -1;
		if(converted != -1)
		{
			if(openFeint_Android != null && openFeint_Android.isInitialized())
			{
				if(openFeint_Android.isUserLoggedIn())
				{
        			openFeint_Android.UnlockAchievement(converted);
					// callback gets true right after the unlock call, without waiting for any
					// further result.
					callback(true);
				}
				else
				{
					Debug.LogError(PlatformName + " Cannot reportAchievement because user is not loggedIn");
					callback(false);
				}
			}
			else
			{
				Debug.LogError(PlatformName + " Cannot reportAchievement because OpenFeint Android is not initialized");
				callback(false);
			}
		}
		else
		{
			Debug.LogError(PlatformName + " Cannot convert Achievement ID: " + achievementID);
			callback(false);
		}
    }
	
	public void LoadAchievementDescriptions(System.Action<IAchievementDescription[]> callback)
    {
    }

	public void LoadAchievements(System.Action<IAchievement[]> callback)
    {
    }
	
	public IAchievement CreateAchievement()
    {
        IAchievement achievement = new XORSocialLocalAchievement();
        return achievement;
    }
	
	public void ReportScore( long score, string board, System.Action<bool> callback )
	{		
		// Unlike ReportProgress, the mapped leaderboard ID is passed on as a string without
		// parsing.
		string OFScoreID = JalleTix_SocialSystem.Instance.LeaderboardsID_OpenFeint[board];
		Debug.Log(PlatformName + " Reporting score " + score + " on Board: " + OFScoreID);
		if(openFeint_Android != null && openFeint_Android.isInitialized())
		{
			if(openFeint_Android.isUserLoggedIn())
			{
				// The (int) cast keeps only the low 32 bits of the long, so scores above
				// 2147483647 wrap; for example, 2147483648 becomes -2147483648.
				openFeint_Android.SubmitScore(OFScoreID, (int) score);
				callback(true);
			}
			else
			{
				Debug.LogError(PlatformName + " Cannot reportScore because OpenFeint Android is not logged in");
				callback(false);
			}
		}
		else
		{
			Debug.LogError(PlatformName + " Cannot reportScore because OpenFeint Android is not initialized");
			callback(false);
		}
        
	}
	
    public void LoadScores(string leaderboardID, System.Action<IScore[]> callback)
    {
    }

	public void LoadScores( ILeaderboard board, System.Action<bool> callback )
	{
	}

    public ILeaderboard CreateLeaderboard()
    {
        ILeaderboard leaderboard = new XORSocialLocalLeaderboard();
        return leaderboard;
    }
	
    public void ShowAchievementsUI()
    {
        if(openFeint_Android != null) openFeint_Android.LaunchAchievements();
    }
	
    public void ShowLeaderboardUI()
    {
		Debug.Log(PlatformName + " will show Leaderboards.");
        if(openFeint_Android != null) openFeint_Android.LaunchLeaderboards();
    }
	
    public void ShowDashboardUI()
    {
        if(openFeint_Android != null) openFeint_Android.OpenDashboard();
    }
	
	public void Authenticate (ILocalUser user, System.Action<bool> callback)
    {
		RegisterParameters(JalleTix_SocialSystem.OpenFeint_APP_NAME,
							JalleTix_SocialSystem.OpenFeint_APP_KEY,
							JalleTix_SocialSystem.OpenFeint_APP_SECRET_KEY,
							JalleTix_SocialSystem.OpenFeint_APP_ID,
							JalleTix_SocialSystem.OpenFeint_APP_UI_ORIENTATION);
		
		if(RunOnThisPlatform())
		{
			// The flag defaults to 0, so without an earlier SetEnableByUser(true) callback gets
			// false and nothing is initialized.
			mIsEnableByUser = PlayerPrefs.GetInt(PlatformName + "mIsEnableByUser", 0) == 1 ? true : false;
   	 	   Debug.Log(PlatformName + " is EnableByUser: " + mIsEnableByUser);
   	 	   if(mIsEnableByUser)
   	 	   {
					// callback gets true as soon as Init is called, without waiting for an
					// OpenFeint login; later reports still check isUserLoggedIn.
					Initialize();
					callback(true);
   	 	   }
   	 	   else
   	 	   {
				Debug.Log(PlatformName + " is not EnableByUser wont Authenticate ");
				callback(false);
   	 	   }
		}
		else
		{
			Debug.LogWarning(PlatformName + " is not supported on this platform.");
			callback(false);
		}
    }
	
    public void LoadFriends (ILocalUser user, System.Action<bool> callback)
    {
    }

    public bool GetLoading (ILeaderboard board)
    {
        return false;
    }

    public bool RunOnThisPlatform()
    { 
        return true;
    }
	
	public bool IsEnableByUser()
    {
		
		mIsEnableByUser = PlayerPrefs.GetInt(PlatformName + "mIsEnableByUser", 0) == 1 ? true : false;
        return mIsEnableByUser;
    }

    public void SetEnableByUser(bool enable)
    {
		mIsEnableByUser = enable;
		PlayerPrefs.SetInt(PlatformName + "mIsEnableByUser", mIsEnableByUser ? 1:0);
    }


    #endregion
	#region OpenFeint
	
    /// <summary>
    /// Stores the values that Initialize passes to Init. Authenticate calls this each time, so the
    /// JalleTix_SocialSystem settings are reread on every Authenticate.
    /// </summary>
    public void RegisterParameters(string appName, string key, string secret, string id, int orientation )
	{
		m_appName = appName;
		m_key = key;
		m_secret = secret;
		m_id = id;
		m_orientation = orientation;
	}
	
	#region Android
	
	private void Initialize()
	{
		// The properties system is set up and sent to native code before the facade is created.
		// Init then receives the values stored by RegisterParameters.
		Gree.Unity.OFPropertiesCustomization.InitializePropertiesSystem(); 
			
			Gree.Unity.UnityToNativeProperties.LoadAndSendPropertiesToNative(null); 
	
			openFeint_Android = new OpenFeintFacade();
		
			Debug.Log(PlatformName + "Will init on android");
		
	          openFeint_Android.Init(m_appName, m_key, m_secret, m_id, m_orientation);
	}
	#endregion
	#endregion
}
