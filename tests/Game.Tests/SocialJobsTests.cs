using System.Collections.Generic;
using System.Linq;
using Gree.Unity;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using Xunit;

namespace Game.Tests
{
	// The social platforms, through the Game Center, Facebook and OpenFeint stand-ins.
	public class SocialJobsTests : SceneTest
	{
		[Fact]
		public void LocalPlatformLoadsReportedScoresBestFirstAndCompletesAchievementsAt100()
		{
			XORSocialLocalPlatform social = new XORSocialLocalPlatform();
			bool signedIn = false;
			social.Authenticate(null, ok => signedIn = ok);
			Assert.True(signedIn);
			Assert.True(social.localUser.authenticated);

			foreach (long score in new long[] { 300, 900, 500 })
				social.ReportScore(score, "HighScores", ok => { });
			ILeaderboard board = social.CreateLeaderboard();
			board.id = "HighScores";
			social.LoadScores(board, ok => { });
			// Scores reported as 300, 900, 500 come back sorted high to low, whatever their
			// reporting order.
			Assert.Equal(new long[] { 900, 500, 300 }, board.scores.Select(s => s.value));
			Assert.All(board.scores, s => Assert.Equal(social.localUser.id, s.userID));

			social.ReportProgress("FirstBonus", 100, ok => { });
			social.ReportProgress("Halfway", 50, ok => { });
			IAchievement[] achievements = null;
			social.LoadAchievements(a => achievements = a);
			Assert.True(achievements.Single(a => a.id == "FirstBonus").completed);
			Assert.False(achievements.Single(a => a.id == "Halfway").completed);
		}

		[Fact]
		public void FacebookSignsInOnlyWhenEnabledThenReportsScoresAndPostsAchievements()
		{
			XORFacebookPlatform facebook = new XORFacebookPlatform();
			int dialog = 0;
			bool? authenticated = null;
			facebook.RegisterPreLoginDialogCallBack(d => dialog = d);
			facebook.Authenticate(null, ok => authenticated = ok);
			// Before SetEnableByUser(true), sign-in fails at once.
			Assert.False(authenticated);

			Facebook.instance.users["2"] = "Ann";
			Facebook.instance.scores["2"] = 700;
			Facebook.instance.users["3"] = "Bob";
			Facebook.instance.scores["3"] = 200;
			facebook.SetEnableByUser(true);
			authenticated = null;
			facebook.Authenticate(null, ok => authenticated = ok);
			// Once enabled, Authenticate holds its callback and raises the pre-login dialog with
			// 1; DoLogin then completes the sign-in.
			Assert.Null(authenticated);
			Assert.Equal(1, dialog);

			facebook.DoLogin();
			Assert.True(authenticated);
			Assert.True(facebook.FriendsScoresProccesed);
			// Friends' scores are listed low to high: Bob's 200 before Ann's 700.
			Assert.Equal(new[] { "Bob", "Ann" }, facebook.FriendsScores.Select(s => s.userName));
			authenticated = null;
			// Already signed in, a second Authenticate answers true at once.
			facebook.Authenticate(null, ok => authenticated = ok);
			Assert.True(authenticated);

			// Reaching the graph needs the app token and the user id fetched at sign-in.
			bool reported = false;
			facebook.ReportScore(500, "HighScores", ok => reported = ok);
			Assert.True(reported);
			Assert.Equal(500, Facebook.instance.scores["1"]);
			facebook.RequestFriendsScores();
			// After a refresh the local score of 500 sits among the friends', still ascending.
			Assert.Equal(new[] { "3:200", "1:500", "2:700" }, facebook.FriendsScores.Select(s => s.userID + ":" + s.value));

			reported = false;
			facebook.ReportProgress("FirstBonus", 100, ok => reported = ok);
			Assert.True(reported);
			// The achievement is posted to the wall under its mapped name, first_bonus.
			Assert.Equal(new[] { "first_bonus" }, Facebook.instance.wallPosts);
			facebook.LogOut();
			Assert.False(facebook.isLoggedIn());
		}

		[Fact]
		public void GameCenterSignsInWhenEnabledAndTakesScoresAndProgressUnderTheMappedIds()
		{
			XORGameCenterPlatform gameCenter = new XORGameCenterPlatform();
			bool? authenticated = null;
			gameCenter.Authenticate(null, ok => authenticated = ok);
			// Sign-in fails until SetEnableByUser(true).
			Assert.False(authenticated);
			gameCenter.SetEnableByUser(true);
			gameCenter.Authenticate(null, ok => authenticated = ok);
			Assert.True(authenticated);
			Assert.True(gameCenter.localUser.authenticated);

			gameCenter.ReportScore(1200, "HighScores", ok => { });
			IScore[] scores = null;
			// The score reported under the game's HighScores name is loaded under the Game Center
			// id gc.high_scores, as the achievement below is under gc.first_bonus.
			gameCenter.LoadScores("gc.high_scores", s => scores = s);
			Assert.Equal(1200, scores.Single().value);

			gameCenter.ReportProgress("FirstBonus", 100, ok => { });
			IAchievement[] achievements = null;
			gameCenter.LoadAchievements(a => achievements = a);
			Assert.Equal("gc.first_bonus", achievements.Single().id);
			Assert.True(achievements.Single().completed);

			// The UI calls record which screen was shown in GameCenterPlatform.shownUI.
			gameCenter.ShowLeaderboardUI();
			Assert.Equal("Leaderboard", GameCenterPlatform.shownUI);
			gameCenter.ShowAchievementsUI();
			Assert.Equal("Achievements", GameCenterPlatform.shownUI);
		}

		[Fact]
		public void OpenFeintRefusesUntilInitializedThenTakesScoresAndNumericAchievementIds()
		{
			XOROpenFeintPlatform openFeint = new XOROpenFeintPlatform();
			bool? reported = null;
			// Before initialization a score is refused with a console message and a false
			// callback, progress is refused likewise, and no page opens.
			Assert.Contains("not initialized", Log(() => openFeint.ReportScore(900, "HighScores", ok => reported = ok)));
			Assert.False(reported);
			reported = null;
			openFeint.ReportProgress("FirstBonus", 100, ok => reported = ok);
			Assert.False(reported);
			openFeint.ShowAchievementsUI();
			Assert.Null(OpenFeintFacade.openedPage);

			openFeint.SetEnableByUser(true);
			bool authenticated = false;
			// Sign-in after enabling initializes OpenFeint: the properties customizer is
			// installed, the properties are sent, and the app settings go to the facade along with
			// 3.
			openFeint.Authenticate(null, ok => authenticated = ok);
			Assert.True(authenticated);
			Assert.Same(OFPropertiesCustomization.Instance, Properties.PropertiesCustomizer);
			Assert.NotNull(UnityToNativeProperties.SentToNative);
			Assert.Equal(new object[] { JalleTix_SocialSystem.OpenFeint_APP_NAME, JalleTix_SocialSystem.OpenFeint_APP_KEY,
				JalleTix_SocialSystem.OpenFeint_APP_SECRET_KEY, JalleTix_SocialSystem.OpenFeint_APP_ID, 3 }, OpenFeintFacade.initSettings);

			openFeint.ReportScore(900, "HighScores", ok => reported = ok);
			Assert.True(reported);
			// The leaderboard id stays the string 1 while achievement ids must convert to
			// integers, as the Named case below shows.
			Assert.Equal(new KeyValuePair<string, int>("1", 900), OpenFeintFacade.submittedScores.Single());
			openFeint.ReportProgress("FirstBonus", 100, ok => reported = ok);
			Assert.True(reported);
			Assert.Equal(new[] { 1 }, OpenFeintFacade.unlockedAchievements);

			// A mapping that is not a number logs a conversion error and unlocks nothing; the
			// entry is removed in finally so the shared map is left as it was even if an assertion
			// fails.
			JalleTix_SocialSystem.Instance.AchievementsID_OpenFeint["Named"] = "named_achievement";
			try
			{
				Assert.Contains("Cannot convert Achievement ID: Named", Log(() => openFeint.ReportProgress("Named", 100, ok => { })));
				Assert.Equal(new[] { 1 }, OpenFeintFacade.unlockedAchievements);
			}
			finally
			{
				JalleTix_SocialSystem.Instance.AchievementsID_OpenFeint.Remove("Named");
			}

			openFeint.ShowLeaderboardUI();
			Assert.Equal("Leaderboards", OpenFeintFacade.openedPage);
			openFeint.ShowAchievementsUI();
			Assert.Equal("Achievements", OpenFeintFacade.openedPage);
			openFeint.ShowDashboardUI();
			Assert.Equal("Dashboard", OpenFeintFacade.openedPage);
		}

		[Fact]
		public void RenderLoopInstallsTheCustomizerAndSendsThePropertiesThroughIt()
		{
			// Adding RenderLoop alone installs the customizer and sends the properties.
			new GameObject("RenderLoop").AddComponent<RenderLoop>();
			Assert.Same(OFPropertiesCustomization.Instance, Properties.PropertiesCustomizer);
			Assert.NotNull(UnityToNativeProperties.SentToNative);
		}
	}
}
