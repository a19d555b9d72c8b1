// Stand-in for the Unity engine's social API (UnityEngine.SocialPlatforms): the interfaces as the game's
// platform classes implement them, and the types they name.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
		void LoadAchievements(Action<IAchievement[]> callback);
		IAchievement CreateAchievement();
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadScores(string leaderboardID, Action<IScore[]> callback);
		void LoadScores(ILeaderboard board, Action<bool> callback);
		ILeaderboard CreateLeaderboard();
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
		void Authenticate(ILocalUser user, Action<bool> callback);
		void LoadFriends(ILocalUser user, Action<bool> callback);
		bool GetLoading(ILeaderboard board);
	}

	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		bool isFriend { get; }
		UserState state { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		IUserProfile[] friends { get; }
		bool authenticated { get; }
		bool underage { get; }
		void Authenticate(Action<bool> callback);
		void LoadFriends(Action<bool> callback);
	}

	public interface IAchievement
	{
		string id { get; set; }
		double percentCompleted { get; set; }
		bool completed { get; }
		bool hidden { get; }
		DateTime lastReportedDate { get; }
		void ReportProgress(Action<bool> callback);
	}

	/// <summary>
	/// Empty in this stub; Unity's declares the id, title, image, descriptions, hidden flag and
	/// points.
	/// </summary>
	public interface IAchievementDescription
	{
	}

	public interface IScore
	{
		string leaderboardID { get; set; }
		long value { get; set; }
		string userID { get; }
	}

	public interface ILeaderboard
	{
		bool loading { get; }
		string id { get; set; }
		UserScope userScope { get; set; }
		Range range { get; set; }
		TimeScope timeScope { get; set; }
		IScore localUserScore { get; }
		uint maxRange { get; }
		IScore[] scores { get; }
		string title { get; }
		void SetUserFilter(string[] userIDs);
		void LoadScores(Action<bool> callback);
	}

	public enum UserScope
	{
		Global,
		FriendsOnly
	}

	public enum TimeScope
	{
		Today,
		Week,
		AllTime
	}

	public enum UserState
	{
		Online,
		OnlineAndAway,
		OnlineAndBusy,
		Offline,
		Playing
	}

	/// <summary>
	/// Holds nothing in this stub; Unity's Range carries from and count.
	/// </summary>
	public struct Range
	{
	}
}
