/*
 * Wraps Unity's built-in GameCenterPlatform so it can sit beside the other ISocialPlatform
 * implementations. Achievement and leaderboard names are translated through
 * JalleTix_SocialSystem's Game Center ID tables before being passed on. Authenticate proceeds only
 * when the user's PlayerPrefs opt-in flag is set.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class XORGameCenterPlatform : ISocialPlatform
{
	private UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform mGameCenter = null;
	
	public static string PlatformName = "XORGameCenter";
	
	/// <summary>
	/// Cached copy of the PlayerPrefs key PlatformName + "mIsEnableByUser"; Authenticate and
	/// IsEnableByUser refresh it, and SetEnableByUser writes both.
	/// </summary>
	private bool mIsEnableByUser = false;
	
	public XORGameCenterPlatform()
	{
		mGameCenter = new UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform();
	}
    #region ISocialPlatform
    public ILocalUser localUser
    {
        get;
        set;
    }
	
	public void LoadUsers(string[] userIDs, System.Action<IUserProfile[]> callback)
    {
        mGameCenter.LoadUsers(userIDs, callback);
    }
	
    public void ReportProgress(string achievementID, double progress, System.Action<bool> callback)
    {
		// The game's achievement name is mapped to its Game Center ID; progress passes through
		// unchanged.
		string platformAchievementID = JalleTix_SocialSystem.Instance.AchievementsID_GameCenter[achievementID];
        mGameCenter.ReportProgress(platformAchievementID, progress, callback);
    }
	
	public void LoadAchievementDescriptions(System.Action<IAchievementDescription[]> callback)
    {
        mGameCenter.LoadAchievementDescriptions(callback);
    }

	public void LoadAchievements(System.Action<IAchievement[]> callback)
    {
        mGameCenter.LoadAchievements(callback);
    }
	
	public IAchievement CreateAchievement()
    {
        IAchievement achievement = new XORSocialLocalAchievement();
        return achievement;
    }
	
	public void ReportScore( long score, string board, System.Action<bool> callback )
	{
		// The game's board name is mapped to its Game Center leaderboard ID before the score is
		// forwarded.
		string platformScoreID = JalleTix_SocialSystem.Instance.LeaderboardsID_GameCenter[board];
		Debug.Log(PlatformName + " Reporting score " + score + " on Board: " + platformScoreID);
		mGameCenter.ReportScore(score, platformScoreID, callback);
	}
	
    public void LoadScores(string leaderboardID, System.Action<IScore[]> callback)
    {
        mGameCenter.LoadScores(leaderboardID, callback);
    }

	/// <summary>
	/// Delegates to the board itself. A board from CreateLeaderboard is an
	/// XORSocialLocalLeaderboard, which loads scores from the PlayerPrefs store rather than from
	/// Game Center.
	/// </summary>
	public void LoadScores( ILeaderboard board, System.Action<bool> callback )
	{
        board.LoadScores(callback);
	}

    public ILeaderboard CreateLeaderboard()
    {
        ILeaderboard leaderboard = new XORSocialLocalLeaderboard();
        return leaderboard;
    }
	
    public void ShowAchievementsUI()
    {
        mGameCenter.ShowAchievementsUI();
    }
	
    public void ShowLeaderboardUI()
    {
        mGameCenter.ShowLeaderboardUI();
    }
	
	public void Authenticate (ILocalUser user, System.Action<bool> callback)
    {
		
		if(RunOnThisPlatform())
		{
			// The flag defaults to 0, so without an earlier SetEnableByUser(true) callback gets
			// false and no authentication starts.
			mIsEnableByUser = PlayerPrefs.GetInt(PlatformName + "mIsEnableByUser", 0) == 1 ? true : false;
   	 	   Debug.Log(PlatformName + " is EnableByUser: " + mIsEnableByUser);
   	 	   if(mIsEnableByUser)
   	 	   {
               mGameCenter.localUser.Authenticate(callback);
               // localUser is assigned as soon as authentication starts, before callback reports
               // its result, so its authenticated state, not its presence, shows success.
               localUser = mGameCenter.localUser;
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
}
