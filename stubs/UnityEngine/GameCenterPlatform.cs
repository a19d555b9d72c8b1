// Stand-in for Unity's Game Center platform (UnityEngine.SocialPlatforms.GameCenter.GameCenterPlatform):
// not the service. Like the one Game Center of a device, it keeps the scores and progress it is sent,
// answers from them, and notes which UI was opened; Host.Reset empties it.
using System;
using System.Collections.Generic;

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		static List<IScore> sScores = new List<IScore>();
		static Dictionary<string, IAchievement> sAchievements = new Dictionary<string, IAchievement>();
		static Player sPlayer = new Player();

		// "Achievements" or "Leaderboard" once that UI was opened.
		public static string shownUI;

		public ILocalUser localUser
		{
			get { return sPlayer; }
		}

		// Game Center knows only the local player here.
		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			callback(Array.IndexOf(userIDs, sPlayer.id) >= 0 ? new IUserProfile[] { sPlayer } : new IUserProfile[0]);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			IAchievement achievement;
			if (!sAchievements.TryGetValue(achievementID, out achievement))
				sAchievements[achievementID] = achievement = new Achievement { id = achievementID };
			((Achievement)achievement).Set(progress);
			callback(true);
		}

		/// <summary>
		/// This stub always gives an empty array, unlike Game Center, which returns the achievement
		/// descriptions set up for the game.
		/// </summary>
		public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
		{
			callback(new IAchievementDescription[0]);
		}

		public void LoadAchievements(Action<IAchievement[]> callback)
		{
			callback(new List<IAchievement>(sAchievements.Values).ToArray());
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			sScores.Add(new Score { leaderboardID = board, value = score, userID = sPlayer.id });
			callback(true);
		}

		/// <summary>
		/// This stub returns every score reported to that board in the order it was reported,
		/// repeats included, not ranked as Game Center returns them.
		/// </summary>
		public void LoadScores(string leaderboardID, Action<IScore[]> callback)
		{
			callback(sScores.FindAll(s => s.leaderboardID == leaderboardID).ToArray());
		}

		public void ShowAchievementsUI()
		{
			shownUI = "Achievements";
		}

		public void ShowLeaderboardUI()
		{
			shownUI = "Leaderboard";
		}

		internal static void Reset()
		{
			sScores.Clear();
			sAchievements.Clear();
			sPlayer = new Player();
			shownUI = null;
		}

		class Score : IScore
		{
			public string leaderboardID { get; set; }
			public long value { get; set; }
			public string userID { get; set; }
		}

		class Achievement : IAchievement
		{
			public string id { get; set; }
			public double percentCompleted { get; set; }
			public bool completed { get; private set; }
			public bool hidden { get; private set; }
			public DateTime lastReportedDate { get; private set; }

			public void Set(double progress)
			{
				percentCompleted = progress;
				completed = progress >= 100;
				lastReportedDate = DateTime.Now;
			}

			public void ReportProgress(Action<bool> callback)
			{
				new GameCenterPlatform().ReportProgress(id, percentCompleted, callback);
			}
		}

		// The player signed in to Game Center on this device.
		class Player : ILocalUser
		{
			public string userName { get { return "Player"; } }
			public string id { get { return "G:1"; } }
			public bool isFriend { get; private set; }
			public UserState state { get; private set; }
			public Texture2D image { get; private set; }
			public IUserProfile[] friends { get; private set; }
			public bool authenticated { get; private set; }
			public bool underage { get; private set; }

			/// <summary>
			/// This stub always succeeds at once, unlike Game Center, where sign-in can fail or be
			/// cancelled.
			/// </summary>
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}

			public void LoadFriends(Action<bool> callback)
			{
				friends = new IUserProfile[0];
				callback(true);
			}
		}
	}
}
