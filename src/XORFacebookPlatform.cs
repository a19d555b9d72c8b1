/*
 * Connects the game's social layer to Facebook through the Prime31 FacebookAndroid and Facebook
 * graph calls, mapping the game's achievement and leaderboard names through JalleTix_SocialSystem.
 * Authenticate stores the callback and reads the user's opt-in flag from PlayerPrefs. When the
 * flag is set, it initializes the SDK. A valid session then reports success at once. Otherwise the
 * registered pre-login dialog is shown, and success arrives later through loginSucceededEvent
 * after DoLogin. Either way GetUserInfo builds the app token, requests the user ID and fetches
 * friends' scores, and ReportScore and the FriendsScores list depend on these. Most other
 * interface methods do nothing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;


public class XORFacebookPlatform : ISocialPlatform
{
	/// <summary>
	/// Filled by RegisterParameters on each Authenticate; m_id is both the SDK init ID and the
	/// graph path used for friends' scores.
	/// </summary>
	private string m_secret = string.Empty;
	private string m_id = string.Empty;
	
	/// <summary>
	/// Invoked with 1 by CheckLoggedIn when the user opted in but has no valid session, so it must
	/// be registered before that happens.
	/// </summary>
	private System.Action<int> ShowDialogBeforeLogin = null;
	private bool misInitialized = false;
	/// <summary>
	/// Stored by Authenticate and invoked with true either from Initialize, when a session already
	/// exists, or from the login-succeeded handler.
	/// </summary>
	System.Action<bool> callback_OnAuthenticate = null;
	
	/// <summary>
	/// Stays empty until RequestAppToken runs with a valid session; ReportScore refuses to post
	/// while it is empty.
	/// </summary>
	private string mAppToken = string.Empty;
	
	/// <summary>
	/// Cleared and refilled in place by ProccesFriendsScore, so read it only while
	/// FriendsScoresProccesed is true.
	/// </summary>
	public List<XORSocialLocalScore> FriendsScores = null;
	public bool FriendsScoresProccesed = false;
	
	private XORSocialLocalLocalUser mUser;
	
	public static string PlatformName = "XORFacebook";
	
	/// <summary>
	/// Cached copy of the PlayerPrefs key PlatformName + "mIsEnableByUser" (1 or 0); Authenticate
	/// and IsEnableByUser refresh it, and SetEnableByUser writes both.
	/// </summary>
	private bool mIsEnableByUser = false;

	
	public XORFacebookPlatform()
	{
		FriendsScores = new List<XORSocialLocalScore>();
		misInitialized = false;
		FriendsScoresProccesed = false;
		
		mUser = new XORSocialLocalLocalUser();
		
		// Subscribes to the static login event once per instance; a successful DoLogin completes
		// the pending Authenticate and then loads the token, user ID and friends' scores.
		FacebookManager.loginSucceededEvent += ( ) =>
		{
			callback_OnAuthenticate(true);
			GetUserInfo();
		};
	}
	
	#region Callbacks
	
	private void completionHandler_GetFriendsScores( string error, object result )
	{
        if( error != null )
        {
            Debug.LogError( error );
        }
        else
		{
			Debug.Log(PlatformName + " Friends score recevied will be processed: " + result);
			// The result is cast to Hashtable before parsing; ProccesFriendsScore handles a null
			// table itself by logging and leaving the list empty.
			ProccesFriendsScore((Hashtable)result);
		}
	}
	
	private void completionHandler_GetAppToken(string token)
	{
		// An empty token is only logged, and mAppToken keeps its previous value.
		if(token != string.Empty)
		{
			Debug.Log(PlatformName + " app token received.");
			mAppToken = token;
		}
		else
		{
			Debug.LogError(PlatformName + " invalid app token.");
		}
	}
	
	/// <summary>
	/// Reads the "id" field of the "me" response into mUser.id, which ReportScore uses as the graph
	/// path for posting scores.
	/// </summary>
	private void completionHandler_GetUserID(string error, object result)
	{
		Hashtable h = (Hashtable)result;
		
        if( error != null )
        {
            Debug.LogError( error );
        }
        else
		{
   			mUser.id = (string)h["id"];
			
			Debug.Log(PlatformName + " User ID: " + mUser.id);
			
		}

	}	
	#endregion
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
		// The progress value is not used; the Facebook-specific string mapped to the achievement
		// name is posted to the user's wall as message text.
		string id = JalleTix_SocialSystem.Instance.AchievementsID_Facebook[achievementID];
		
		PostToWall(id, callback);
    }
	
	/// <summary>
    /// Nothing to do, it's not suported
    /// </summary>
    /// <param name="callback"></param>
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
		
		string leaderBoardID = JalleTix_SocialSystem.Instance.LeaderboardsID_Facebook[board];
		
		// The mapped board ID only appears in this log; every board posts to the same per-user
		// scores path.
		Debug.Log(PlatformName + " Reporting score " + score + " on Board: " + leaderBoardID  + " FB does not support multiple leaderboards");
		
		// Both a valid session and the app token set by GetUserInfo are required; if either is
		// missing, callback receives false at once and no request is sent.
		if(isLoggedIn())
		{
			if(mAppToken != string.Empty)
			{
				Dictionary<string, object> parms = new Dictionary<string, object>();
	    
				parms.Add( "score", score.ToString() );
				parms.Add("access_token", mAppToken );
				// Posts to "<user id>/scores" with the app token; callback gets true exactly when
				// the graph call returned no error.
				Facebook.instance.graphRequest( mUser.id + "/scores", Prime31.HTTPVerb.POST, parms, (error, result) =>
				{
					completionHandler(error, result);
					callback(error == null);
				} );
			}
			else
			{
				Debug.LogError(PlatformName + " score could not be reported, because  AppToken is invalid   , in the sync with local will be sended");
				callback(false);
			}
		}
		else
		{
			Debug.LogError(PlatformName + " score could not be reported, because is not loggedIn, in the sync with local will be sended");
			callback(false);
		}
	}
	
    public void LoadScores( string leaderboardID, System.Action<IScore[]> callback )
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
    }	
	
    public void ShowLeaderboardUI()
    {
    }
	
    public void ShowDashboardUI()
    {
    }
	
	public void Authenticate (ILocalUser user, System.Action<bool> callback)
    {
		// Credentials are registered first so that Initialize and RequestAppToken see them.
		RegisterParameters(JalleTix_SocialSystem.Facebook_APP_ID,
			JalleTix_SocialSystem.Facebook_APP_SECRET);

		callback_OnAuthenticate = callback;
	
		if(RunOnThisPlatform())
		{
			// The flag defaults to 0, so a user who never called SetEnableByUser(true) is not
			// authenticated and callback gets false.
			mIsEnableByUser = PlayerPrefs.GetInt(PlatformName + "mIsEnableByUser", 0) == 1 ? true : false;
   	 	   Debug.Log(PlatformName + " is EnableByUser: " + mIsEnableByUser);
   	 	   if(mIsEnableByUser)
   	 	   {
			   // When no session exists, Initialize does not call callback; it fires only after a
			   // later DoLogin succeeds.
			   Initialize();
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

    public bool GetLoading ( ILeaderboard board )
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
		#region FacebookImplementation
		
    public void RegisterParameters( string id, string secret)
	{
		m_secret = secret;
		m_id = id;
	}
	
	public void RegisterPreLoginDialogCallBack( System.Action<int> tShowDialogBeforeLogin)
	{
		ShowDialogBeforeLogin = tShowDialogBeforeLogin;
	}
	
	
	private void Initialize()
	{
		// Set here so that DoLogin, which checks this flag, can run after the pre-login dialog.
		misInitialized = true;
		Debug.Log(PlatformName + "Will do Init with appID: " + m_id);
			
				    	FacebookAndroid.init(m_id);
		

		// CheckLoggedIn shows the pre-login dialog when there is no session; with a session, the
		// stored callback gets true and user data is loaded.
		if(CheckLoggedIn())
		{
			callback_OnAuthenticate(true);
			GetUserInfo();
		}
	}
	
	private void GetUserInfo()
	{
		// The token is built synchronously first so it is ready for ReportScore; the user ID and
		// scores requests complete later through their handlers.
		RequestAppToken();
		RequestUserID();
		RequestFriendsScores();
	}
		
	/// <summary>
	/// Does nothing unless the user opted in, and logs an error unless Initialize already ran
	/// through Authenticate. It requests publish and game-activity permissions, and the outcome
	/// returns through loginSucceededEvent.
	/// </summary>
	public void DoLogin()
	{
		if(mIsEnableByUser)
		{
			if(RunOnThisPlatform())
			{
				if(misInitialized)
				{
					FacebookAndroid.loginWithRequestedPermissions( new string[] { "publish_actions", "user_games_activity", "friends_games_activity" } );
				}
				else
				{
					Debug.LogError(PlatformName + " you must call Initialize before call DoLogin");
				}
			}
		}
	}
	
	/// <summary>
	/// Returns true only when the user opted in and the SDK session is valid; with opt-in but no
	/// session it also calls ShowDialogBeforeLogin(1) before returning false.
	/// </summary>
	public bool CheckLoggedIn()
	{
		
		if(mIsEnableByUser)
		{
			if(RunOnThisPlatform())
			{
				if(!isLoggedIn())
				{
					ShowDialogBeforeLogin(1);
					return false;
				}
				else
				{
					return true;
				}
			}
		}
		return false;
	}

	public void LogOut()
	{
		FacebookAndroid.logout();
	}
	
	public bool isLoggedIn()
	{
		return FacebookAndroid.isSessionValid();
	}
	
	private void completionHandler(string error, object result)
	{
		if(error != null)
        {
		    Debug.LogError(error);
		}
		else
		{
			ResultLogger.logObject( result );
		}
	}
	
	/// <summary>
	/// The callback is optional; when given, it receives true exactly when the graph call returned
	/// no error.
	/// </summary>
	public void PostToWall( string message, System.Action<bool> callback = null )
	{
		Dictionary<string,object> postFeedData = new Dictionary<string,object>();
		
		postFeedData.Add("message", message); 
		
		Facebook.instance.graphRequest( "/me/feed", Prime31.HTTPVerb.POST, postFeedData, (error, result) =>
		{
			completionHandler(error, result);
			if(callback != null) callback(error == null);
		} );
	}
	
	public void RequestUserID()
	{
		// The result of this check does not gate the request, but the call may show the pre-login
		// dialog.
		CheckLoggedIn();
		
		Debug.Log(PlatformName + " Will request user info me ID");
		Facebook.instance.graphRequest( "me", Prime31.HTTPVerb.GET, new Dictionary<string,object>(), completionHandler_GetUserID );
		
	}
	
	/// <summary>
	/// Expects a table whose "data" entry is a list of tables, each with a "score" value and a
	/// "user" table holding "name" and "id". FriendsScoresProccesed becomes true only after every
	/// entry is read. Any exception, such as a non-table entry, is swallowed, leaving the list
	/// partly filled and the flag false.
	/// </summary>
	void ProccesFriendsScore(Hashtable mresult)
	{
		FriendsScoresProccesed = false;
		FriendsScores.Clear();
		
		try
		{
			if(!System.Object.ReferenceEquals(mresult, null))
			{
				if(mresult.Count > 0)
				{
					Debug.Log("ProccessFriends scores: ");
				
					ArrayList data = (ArrayList) mresult["data"];
					
					if(System.Object.ReferenceEquals(data, null))
					{
						Debug.Log(PlatformName + " Friends scores could not be processed because arrylist is null");
						return;
					}
					
					if(data.Count == 0)
					{
						Debug.Log(PlatformName + " Friends scores could not be processed because arrylist is empty");
						return;
					
					}
					
					foreach(Hashtable setOfScore in data)
					{
						XORSocialLocalScore newScore = new XORSocialLocalScore();
						
						string userID = "noSet";
						string userName = "noSet";
						// These defaults are kept when a field is missing. int.TryParse sets its
						// output to 0 when "score" does not parse, so the -1 below never survives.
						int userScore = 0;
						
						foreach(DictionaryEntry fieldAndvalue  in setOfScore)
						{
							//Get Value for score
							if(fieldAndvalue.Key.ToString() == "score")
							{
								int scoreValue = -1;
								int.TryParse( fieldAndvalue.Value.ToString() ,out scoreValue );
								userScore = scoreValue;
							}
							
							//Get user for score
							if(fieldAndvalue.Value.GetType() == typeof(Hashtable))
							{
								if(fieldAndvalue.Key.ToString() == "user")
								{
									Hashtable userValues = (Hashtable) fieldAndvalue.Value;
									
									foreach(DictionaryEntry userfields in userValues)
									{
										if(userfields.Key.ToString() == "name")
										{
											userName = userfields.Value.ToString();
										}
										if(userfields.Key.ToString() == "id")
										{
											userID = userfields.Value.ToString();
										}
									}
								}
							}
						}
						
						newScore.userID = userID;
						newScore.userName = userName;
						newScore.value = userScore;
						
						FriendsScores.Add(newScore);
						
						Debug.Log(PlatformName + " Agregado: ID: " + userID + " Name: " +  userName + " Score: "  + userScore);
						
						
					}
					
					// Sorts highest first, then Reverse flips the order, so the list ends lowest
					// first: scores 5, 20, 10 become 20, 10, 5 and finally 5, 10, 20.
					FriendsScores.Sort( (x, y) => 
					{ 
					    return y.value.CompareTo(x.value); 
					} );
					
					FriendsScores.Reverse();
					
					FriendsScoresProccesed = true;
				}
				else
				{
					Debug.Log(PlatformName + " Process friends scores failed, array empty.");
				}
				
			}
			else
			{
				Debug.Log(PlatformName + " Process friends scores failed, result is null.");
			}
		}
		catch
		{
			Debug.Log(PlatformName + " Process friends scores failed, unknow error.");
		}
	}
	
	public void RequestAppToken()
	{
		if(isLoggedIn())
		{
			// Built locally in the form "app id|app secret" rather than fetched, and only with a
			// valid session; without one, mAppToken stays as it was.
			mAppToken = m_id + "|" + m_secret;
		}
		
	}
	
	public void RequestFriendsScores()
	{
		// Cleared before the request so readers wait until completionHandler_GetFriendsScores has
		// refilled the list.
		FriendsScoresProccesed = false;
		
		if(isLoggedIn())
		{
			Debug.Log(PlatformName + " Will request scores");
			
			// Reads scores under the app ID path, not the user's; the response reaches
			// ProccesFriendsScore through completionHandler_GetFriendsScores.
			Facebook.instance.graphRequest( m_id + "/scores", Prime31.HTTPVerb.GET, new Dictionary<string,object>(), completionHandler_GetFriendsScores );
		
		}
		else
		{
			Debug.LogError(PlatformName + " RequestFriendsScores could not be done because is not logged in.");
		}
	}
	
	public void PostMessageWithDialog( string link, string picture, string name, string caption, string description)
    {
		FacebookAndroid.showPostMessageDialogWithOptions( link, caption, picture, description );
    }
		#endregion

}
