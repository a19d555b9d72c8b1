// Stand-in for the Facebook plug-in (FacebookAndroid, FacebookManager, Facebook, Prime31.HTTPVerb,
// ResultLogger): not the plug-in, and behind graphRequest not the graph server, but a plain one that
// keeps what is posted and answers from it. The host may set the signed-in user (me) and other users'
// names and scores; Host.Reset empties it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public enum HTTPVerb
	{
		GET,
		POST
	}
}

public static class FacebookAndroid
{
	public static void init(string appId)
	{
		Facebook.instance.mAppId = appId;
	}

	public static void loginWithRequestedPermissions(string[] permissions)
	{
		Facebook.instance.mSession = true;
		Facebook.instance.mPermissions = new List<string>(permissions);
		FacebookManager.OnLoginSucceeded();
	}

	public static void logout()
	{
		Facebook.instance.mSession = false;
	}

	public static bool isSessionValid()
	{
		return Facebook.instance.mSession;
	}

	// The user accepts the dialog, so the post goes to the wall.
	public static void showPostMessageDialogWithOptions(string link, string caption, string picture, string description)
	{
		Facebook.instance.wallPosts.Add(description + " " + link);
	}
}

public static class FacebookManager
{
	public static event Action loginSucceededEvent;

	internal static void OnLoginSucceeded()
	{
		if (loginSucceededEvent != null)
			loginSucceededEvent();
	}

	internal static void Reset()
	{
		loginSucceededEvent = null;
	}
}

public class Facebook
{
	public static Facebook instance = new Facebook();

	// The signed-in user's id, and every user's name by id.
	public string me = "1";
	public Dictionary<string, string> users = new Dictionary<string, string> { { "1", "Player" } };

	// This app's score of each user by id, and the signed-in user's wall.
	public Dictionary<string, long> scores = new Dictionary<string, long>();
	public List<string> wallPosts = new List<string>();

	internal string mAppId;
	internal bool mSession;
	internal List<string> mPermissions = new List<string>();

	internal static void Reset()
	{
		instance = new Facebook();
		FacebookManager.Reset();
	}

	/// <summary>
	/// Answers "me", "APPID/scores" and "USERID/scores", and takes posts to "me/feed", in the shapes the
	/// plug-in hands on; without a session, or a post without the publish_actions permission, it
	/// answers with an error.
	/// </summary>
	public void graphRequest(string graphPath, Prime31.HTTPVerb httpMethod, Dictionary<string, object> parameters, Action<string, object> completionHandler)
	{
		string[] path = graphPath.Trim('/').Split('/');
		if (!mSession)
		{
			completionHandler("An active access token must be used to query information about the current user.", null);
		}
		else if (httpMethod == Prime31.HTTPVerb.POST && !mPermissions.Contains("publish_actions"))
		{
			completionHandler("(#200) The user hasn't authorized the application to perform this action", null);
		}
		else if (httpMethod == Prime31.HTTPVerb.GET && path.Length == 1 && path[0] == "me")
		{
			completionHandler(null, User(me));
		}
		else if (httpMethod == Prime31.HTTPVerb.POST && path.Length == 2 && path[0] == "me" && path[1] == "feed")
		{
			wallPosts.Add((string)parameters["message"]);
			completionHandler(null, new Hashtable { { "id", me + "_" + wallPosts.Count } });
		}
		else if (httpMethod == Prime31.HTTPVerb.GET && path.Length == 2 && path[0] == mAppId && path[1] == "scores")
		{
			ArrayList data = new ArrayList();
			foreach (KeyValuePair<string, long> score in scores)
				data.Add(new Hashtable { { "score", score.Value }, { "user", User(score.Key) } });
			completionHandler(null, new Hashtable { { "data", data } });
		}
		else if (httpMethod == Prime31.HTTPVerb.POST && path.Length == 2 && users.ContainsKey(path[0]) && path[1] == "scores")
		{
			scores[path[0]] = long.Parse((string)parameters["score"]);
			completionHandler(null, true);
		}
		else
		{
			completionHandler("Unknown path components: /" + graphPath.Trim('/'), null);
		}
	}

	Hashtable User(string id)
	{
		string name;
		return new Hashtable { { "name", users.TryGetValue(id, out name) ? name : id }, { "id", id } };
	}
}

public static class ResultLogger
{
	public static void logObject(object result)
	{
		Debug.Log(result);
	}
}
