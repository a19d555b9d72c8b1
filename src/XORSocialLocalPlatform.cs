/*
 * Defines plain data classes for achievements, leaderboards, users and scores, used by the
 * platform wrappers, plus a platform that needs no network. That platform keeps achievement
 * progress in memory only. It appends each reported score to a PlayerPrefs string keyed by
 * "XORSocialLocal_Scores_" plus the board's mapped ID. XORSocialLocalLeaderboard.LoadScores later
 * reads the same key, splits it into entries and sorts them best first. Both sides must map the
 * same logical board name through LeaderboardsID_XORSocialLocal for the keys to match.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

#region Core Data

public class XORSocialLocalAchievement : IAchievement
{
    #region IAchievement implementation
    public string id
    {
        get;
        set;
    }
	
    public double percentCompleted
    {
        get;
        set;
    }
	
    public bool completed
    {
        get;
        set;
    }
	
    public bool hidden
    {
        get;
        set;
    }
	
    public DateTime lastReportedDate
    {
        get;
        set;
    }
	
    /// <summary>
    /// Derives completed from percentCompleted and caps completed progress at 100: 150 becomes 100
    /// with completed true, while 99.9 stays as it is with completed false. The callback always
    /// gets true.
    /// </summary>
    public void ReportProgress(Action<bool> callback)
    {
        if(percentCompleted >= 100)
        {
            completed = true;
        }
        else
        {
            completed = false;
        }
        
        if(completed)
        {
            percentCompleted = 100.0f;
        }
        callback(true);
    }
	
	//Utilizados en el sistema
	public string id_GameCenter
	{
		get;
		set;
	}
	
	public string id_OpenFeint
	{
		get;
		set;	
	}
	
	public string id_Facebook
	{
		get;
		set;
	}
	
	public string id_Kongregate
	{
		get;
		set;
	}
    #endregion
}

public class XORSocialLocalLeaderboard : ILeaderboard
{
    #region ILeaderboard implementation
    public bool loading
    {
        get;
        set;
    }
	
    public string id
    {
        get;
        set;
    }
	
    public UserScope userScope
    {
        get;
        set;
    }
	
    public Range range
    {
        get;
        set;
    }
	
    public TimeScope timeScope
    {
        get;
        set;
    }
	
    public IScore localUserScore
    {
        get;
        set;
    }
	
    public uint maxRange
    {
        get;
        set;
    }
	
    public IScore[] scores
    {
        get;
        set;
    }
	
    public string title
    {
        get;
        set;
    }
	
    public void SetUserFilter(string[] userIDs)
    {}
	
    public void LoadScores(Action<bool> callback)
    {
		
		// id must be the same logical board name that was passed to
		// XORSocialLocalPlatform.ReportScore, since both map it through
		// LeaderboardsID_XORSocialLocal to build the key.
		string xorSocialLocalID = JalleTix_SocialSystem.Instance.LeaderboardsID_XORSocialLocal[id];
		
		string localMachineScore = PlayerPrefs.GetString(XORSocialLocalPlatform.PlatformName + XORSocialLocalPlatform.SCORES_ID_KEY + xorSocialLocalID, string.Empty );
		
		// Every entry ends with ';', so the split leaves an empty last element:
		// "LocalUser-best-120;LocalUser-best-300;" gives three parts and two scores. An empty
		// store gives one part and so zero scores.
		string[] splittedScores = localMachineScore.Split(';');
		
		int mCurrentPosition = 0;
		
		if(splittedScores.Length <= 1)
		{
			this.scores = new XORSocialLocalScore[0];
			callback(true);
			Debug.Log(XORSocialLocalPlatform.PlatformName + " Loaded Scores from " +  id + " : " + this.scores.Length);
			return;
			
		}
		
		this.scores = new XORSocialLocalScore[splittedScores.Length - 1];
		
		for(int i = 0; i < splittedScores.Length - 1; i++)
		{
			string[] nextScore = splittedScores[i].Split('-');
			
			XORSocialLocalScore score = new XORSocialLocalScore();
			// Entries with fewer than three '-' parts keep a default score (value 0, null IDs). A
			// dash inside a part shifts the fields; for example, a score of -5 is stored as
			// "LocalUser-best--5", whose third part is empty and parses to 0.
			if(nextScore.Length > 2)
			{
				score.userID = nextScore[0];
				score.leaderboardID = nextScore[1];
				
                long val = -1;
                long.TryParse(nextScore[2], out val);
				score.value = val;
			}
			scores[mCurrentPosition] = score;
			mCurrentPosition++;
		}
		
		//Sorting must be from best score to worst
		List<XORSocialLocalScore> scoresList = new List<XORSocialLocalScore>();
		foreach(XORSocialLocalScore score in scores)
		{
			scoresList.Add(score);	
		}
		
		// Sorts best first, so the example above yields 300 then 120; the sorted list is then
		// copied back over the array.
		scoresList.Sort( (x, y) => 
		{ 
		    return y.value.CompareTo(x.value); 
		} );
		
		for(int i = 0; i < scoresList.Count; i++)
		{
			scores[i] = scoresList[i];
		}
		
        callback(true);
    }
	
	//Utilizados en el sistema
	public string id_GameCenter
	{
		get;
		set;
	}
	
	public string id_OpenFeint
	{
		get;
		set;	
	}
	
	public string id_Facebook
	{
		get;
		set;
	}
	
	public string id_Kongregate
	{
		get;
		set;
	}
	
	#endregion
}

/// <summary>
/// Plain holder for profile fields; its Authenticate and LoadFriends do nothing and never call
/// their callbacks.
/// </summary>
public class XORSocialLocalLocalUser : ILocalUser
{
    #region ILocalUser implementation
    public IUserProfile[] friends
    {
        get;
        set;
    }
	
    public bool authenticated
    {
        get;
        set;
    }
	
    public bool underage
    {
        get;
        set;
    }
	
    public void Authenticate(Action<bool> callback)
    {}
	
    public void LoadFriends(Action<bool> callback)
    {}
    #endregion
    #region IUserProfile implementation
    public string userName
    {
        get;
        set;
    }
	
    public string id
    {
        get;
        set;
    }
	
    public bool isFriend
    {
        get;
        set;
    }
	
    public UserState state
    {
        get;
        set;
    }
	
    public Texture2D image
    {
        get;
        set;
    }
    #endregion
}

/// <summary>
/// userName is an extra field beyond IScore, filled by the Facebook friends-score parser.
/// </summary>
public class XORSocialLocalScore : IScore
{
    #region IScore implementation
    public string leaderboardID
    {
        get;
        set;
    }
	
    public long value
    {
        get;
        set;
    }
	
    public string userID
    {
        get;
        set;
    }
    #endregion
	
    public string userName
    {
        get;
        set;
    }
}
#endregion

/// <summary>
/// Keeps this machine's scores in PlayerPrefs, one "userID-board-score;" entry each, as
/// XORSocialLocalLeaderboard reads them.
/// </summary>
public class XORSocialLocalPlatform : ISocialPlatform
{
	public static string PlatformName = "XORSocialLocal";
	
	/// <summary>
	/// Middle part of the PlayerPrefs key shared with XORSocialLocalLeaderboard.LoadScores.
	/// </summary>
	public static string SCORES_ID_KEY = "_Scores_";
	
	private XORSocialLocalLocalUser mUser;
	
	/// <summary>
	/// Progress per achievement ID, held only for this instance's lifetime; nothing here writes it
	/// to PlayerPrefs.
	/// </summary>
	private Dictionary<string, IAchievement> mAchievements;
	
	public XORSocialLocalPlatform()
	{
		mUser = new XORSocialLocalLocalUser();
		// Fixed identity that is written into every stored score entry as its userID.
		mUser.id = "LocalUser";
		mUser.userName = "LocalUser";
		
		mAchievements = new Dictionary<string, IAchievement>();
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
		if(!mAchievements.ContainsKey(achievementID))
		{
			// An unknown ID gets a new achievement on its first report, so later reports update
			// the same object.
			mAchievements[achievementID] = CreateAchievement();
			mAchievements[achievementID].id = achievementID;
		}
		
		mAchievements[achievementID].percentCompleted = progress;
		mAchievements[achievementID].ReportProgress(callback);
	}
	
	public void LoadAchievementDescriptions(System.Action<IAchievementDescription[]> callback)
	{
	}
	
	public void LoadAchievements(System.Action<IAchievement[]> callback)
	{
		// Returns a snapshot array; achievements that were never reported are absent.
		callback(new List<IAchievement>(mAchievements.Values).ToArray());
	}
	
	public IAchievement CreateAchievement()
	{
		IAchievement achievement = new XORSocialLocalAchievement();
		return achievement;
	}
	
	public void ReportScore( long score, string board, System.Action<bool> callback )
	{
		string key = PlatformName + SCORES_ID_KEY + JalleTix_SocialSystem.Instance.LeaderboardsID_XORSocialLocal[board];
		
		Debug.Log(PlatformName + " Reporting score " + score + " on Board: " + board);
		
		// Appends rather than replaces, so every report adds an entry, including lower or repeated
		// scores. The entry stores the logical board name, not the mapped ID, for example
		// "LocalUser-best-120;".
		PlayerPrefs.SetString(key, PlayerPrefs.GetString(key, string.Empty) + mUser.id + "-" + board + "-" + score + ";");
		
		callback(true);
	}
	
	public void LoadScores(string leaderboardID, System.Action<IScore[]> callback)
	{
	}
	
	public void LoadScores( ILeaderboard board, System.Action<bool> callback )
	{
		// Delegates to the board, which reads the PlayerPrefs store when it is an
		// XORSocialLocalLeaderboard.
		board.LoadScores(callback);
	}
	
	public ILeaderboard CreateLeaderboard()
	{
		ILeaderboard leaderboard = new XORSocialLocalLeaderboard();
		return leaderboard;
	}
	
	public void ShowAchievementsUI()
	{
	}
	
	public void ShowLeaderboardUI()
	{
	}
	
	/// <summary>
	/// Always succeeds and exposes the fixed local user; the user argument is not used.
	/// </summary>
	public void Authenticate (ILocalUser user, System.Action<bool> callback)
	{
		mUser.authenticated = true;
		localUser = mUser;
		callback(true);
	}
	
	public void LoadFriends (ILocalUser user, System.Action<bool> callback)
	{
	}
	
	public bool GetLoading (ILeaderboard board)
	{
		return false;
	}
	#endregion
}
