// Stand-in for Prime31's Apple Game Center plug-in: the local player signs in at once, the best score per leaderboard is kept.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31 {
	public class GameCenterLeaderboards : Dictionary<string, int> {
		public void Report(string __board, int __score) {
			int __best;
			if (!TryGetValue(__board, out __best) || __score > __best)
				this[__board] = __score;
		}
	}
}

public class GameCenterScore {
	public int value;
}

public class GameCenterAchievement {
}

public class GameCenter {
	public static GameCenter instance = new GameCenter();

	public bool isPlayerAuthenticated;
	public string playerId;
	public Prime31.GameCenterLeaderboards leaderboards = new Prime31.GameCenterLeaderboards();
	public int achievementsShown;

	public event Action PlayerAuthenticatedEvent;
	public event Action<string> PlayerAuthenticateFailedEvent;
	public event Action PlayerLoggedOutEvent;
	public event Action<List<GameCenterScore>> ScoresForPlayerIdLoadedEvent;
	public event Action<string> ScoreReportedEvent;
	public event Action<string> ScoreReportFailedEvent;

	/// <summary>
	/// Succeeds at once with a fixed id and never raises the failure event; the real sign-in waits
	/// on the device's Game Center.
	/// </summary>
	public void StartAuthenticateLocalPlayer() {
		isPlayerAuthenticated = true;
		playerId = "G:local";
		Debug.Log("GameCenter: player " + playerId + " authenticated");
		if (PlayerAuthenticatedEvent != null)
			PlayerAuthenticatedEvent();
	}

	public static void LogOut() {
		instance.isPlayerAuthenticated = false;
		Debug.Log("GameCenter: player " + instance.playerId + " logged out");
		if (instance.PlayerLoggedOutEvent != null)
			instance.PlayerLoggedOutEvent();
	}

	public void ReportScore(int __score, string __board) {
		leaderboards.Report(__board, __score);
		Debug.Log("GameCenter: " + __board + " best " + leaderboards[__board]);
		if (ScoreReportedEvent != null)
			ScoreReportedEvent(__board);
	}

	/// <summary>
	/// Ignores the player id, start and count, and answers from the local best only.
	/// </summary>
	public void LoadScoresForPlayerId(string __playerId, string __board, int __start, int __count) {
		List<GameCenterScore> __scores = new List<GameCenterScore>();
		if (leaderboards.ContainsKey(__board))
			__scores.Add(new GameCenterScore { value = leaderboards[__board] });
		if (ScoresForPlayerIdLoadedEvent != null)
			ScoresForPlayerIdLoadedEvent(__scores);
	}

	public void ShowAchievements() {
		achievementsShown++;
		Debug.Log("GameCenter: achievements shown (" + achievementsShown + ")");
	}
}
