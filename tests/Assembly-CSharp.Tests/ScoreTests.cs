/*
 * Each test starts from Scenes.Reset, builds or loads scene objects through Scenes.Run command
 * strings, then checks what the score code left in PlayerPrefs, in Game Center state, in Facebook
 * events or in on-screen text. Game.Instance and the Facebook and Game Center instances are
 * static, so tests set or clear them before use.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ScoreTests
{
	const string Board = "sixpackhighscores", Cache = "com.sixpack.gamecenter.cache";

	static string Text(string __name) { return Scenes.Get(__name).GetComponent<BitmapText>().Text; }

	[Fact]
	public void LocalScoresKeepTheHighestAndAddUp()
	{
		Scenes.Reset();
		Game.Instance.currentScore = 0;
		// Each report adds these 3 coins, so the two reports below leave 6.
		Game.Instance.coinsCatched = 3;
		Scenes.Run("object Scores ScoreManager", "wait 0.1", "call ScoreManager.ReportScore 120", "call ScoreManager.ReportScore 80");
		// Game.Instance is shared, so the coin count is put back before the checks.
		Game.Instance.coinsCatched = 0;
		Assert.Equal(120, PlayerPrefs.GetInt(Constants.HIGHEST_SCORE_KEY));
		Assert.Equal(2, PlayerPrefs.GetInt(Constants.MATCHES_PLAYED_KEY));
		// The current-score key sums the reports, 120 + 80 = 200, while the highest stays 120.
		Assert.Equal(200, PlayerPrefs.GetInt(Constants.CURRENT_SCORE_KEY));
		Assert.Equal(6, PlayerPrefs.GetInt(Constants.COINS_KEY));
		// The highest score is also written to the prefs file.
		Assert.Contains("HighestScore\tint\t120", File.ReadAllText(PlayerPrefs.path));
		Assert.DoesNotContain(Scenes.log, l => l.StartsWith("GameCenter"));
	}

	[Fact]
	public void GameCenterSyncsReportsAndResetsOnLogOut()
	{
		// On the iPhone platform the Game Center path runs, and the 300 loaded below is copied
		// into the cache on authentication.
		Scenes.Reset(RuntimePlatform.IPhonePlayer);
		GameCenter gc = GameCenter.instance = new GameCenter();
		gc.leaderboards[Board] = 300;
		Scenes.Run("object Scores ScoreManager", "wait 0.1");
		Assert.True(gc.isPlayerAuthenticated);
		Assert.Equal(300, PlayerPrefs.GetInt(Cache));

		// a lower loaded score keeps the higher one
		gc.leaderboards[Board] = 200;
		gc.StartAuthenticateLocalPlayer();
		Assert.Equal(300, PlayerPrefs.GetInt(Cache));

		Scenes.Run("call ScoreManager.ReportScore 250");
		Assert.Equal(250, gc.leaderboards[Board]);
		// The report also sits in the per-player queue key.
		Assert.Equal(250, PlayerPrefs.GetInt("com.sixpack.gamecenter.queue.G:local"));

		GameCenter.LogOut();
		// The -1 default shows that log-out writes 0 rather than deleting the key, so the 100
		// loaded next is taken.
		Assert.Equal(0, PlayerPrefs.GetInt(Cache, -1));
		gc.leaderboards[Board] = 100;
		gc.StartAuthenticateLocalPlayer();
		Assert.Equal(100, PlayerPrefs.GetInt(Cache));

		Scenes.Run("call MainMenuLogic.GameCenterAchievements");
		Assert.Equal(1, gc.achievementsShown);
	}

	[Fact]
	public void FacebookSessionTakesHigherScores()
	{
		Scenes.Reset();
		// Clears the private static instance so that a fresh FacebookScoreManager is made for this
		// menu.
		typeof(FacebookScoreManager).GetField("_instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Scenes.Run("load MainMenu", "wait 0.1");
		List<string> sent = new List<string>();
		GlobalEventManager.instance.SubscribeEvent("FACEBOOK_LOGGEDIN", (e, p) => sent.Add(e));
		GlobalEventManager.instance.SubscribeEvent("FACEBOOK_SCORE_UPDATED", (e, p) => sent.Add(e + " " + p));
		FacebookScoreManager fb = FacebookScoreManager.instance;
		Assert.False(fb.sessionAuthenticated);

		Scenes.Run("call MainMenuLogic.FacebookLogin", "wait 3");
		Assert.True(fb.sessionAuthenticated);
		Assert.False(fb.sessionSucks);
		Assert.Equal("Log out of Facebook", Text("FacebookButton"));
		Assert.InRange(fb.GetUserScore(), 50, 500);

		// Only the higher 900 is taken and announced; the 100 sends no update.
		Scenes.Run("call ScoreManager.ReportScore 900", "call ScoreManager.ReportScore 100");
		Assert.Equal(900, fb.GetUserScore());
		Assert.Equal(new[] { "FACEBOOK_LOGGEDIN", "FACEBOOK_SCORE_UPDATED 900" }, sent);
	}

	[Fact]
	public void ScorePodShowsItsScoreInItsFirstText()
	{
		Scenes.Reset();
		// Score holds x before start; afterwards the first BitmapText shows 0 and the second is
		// left empty.
		Scenes.Run("object Pod ScorePod", "object Pod/Score BitmapText", "object Pod/Name BitmapText", "set Pod/Score.BitmapText.Text x", "wait 0.1");
		Assert.Equal("0", Text("Score"));
		Assert.Equal("", Text("Name"));
	}
}
