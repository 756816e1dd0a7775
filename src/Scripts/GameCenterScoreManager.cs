/*
 * Mirrors the local player's best Game Center leaderboard score into PlayerPrefs. Init starts
 * authentication, subscribes six GameCenter events once and requests the player's top leaderboard
 * entry; loaded scores pass through GameCenterSync, which keeps the higher of the loaded and
 * in-memory score and writes it to the cache key. ReportScore stores the score under a per-player
 * queue key before sending it, and a successful report clears that key and copies the per-player
 * sync value into the cache. The public methods return early when the platform is not using Game
 * Center.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class GameCenterScoreManager : ScoreInterface {
	private const string LEADERBOARD_ID = "sixpackhighscores";

    private string _syncingPID = null;
	private bool _initialized = false;

    private void SetGameCenterSyncingScore(string __PID, int __score) {
        PlayerPrefs.SetInt("com.sixpack.gamecenter.sync." + __PID, __score);
    }

    private void UpdateGameCenterQueuedScore(string __PID, int __score) {
        PlayerPrefs.SetInt("com.sixpack.gamecenter.queue." + __PID, __score);
    }

    private void ClearGameCenterQueuedScore(string __PID) {
        PlayerPrefs.DeleteKey("com.sixpack.gamecenter.queue." + __PID);
    }

    /// <summary>
    /// Only ever raises the cached score: with 150 cached, 120 is ignored and 200 replaces it.
    /// </summary>
    private void UpdateGameCenterStoredScore(int __score) {
        if (!PlatformManager.instance.IsUsingGameCenter()) return;

		if (__score > PlayerPrefs.GetInt("com.sixpack.gamecenter.cache", 0)) {
            PlayerPrefs.SetInt("com.sixpack.gamecenter.cache", __score);
		}
    }

	/// <summary>
	/// Overwrites the cache unconditionally, so it can lower it; logout uses this to reset it to 0.
	/// </summary>
	private void SetGameCenterStoredScore(int __score) {
        if (!PlatformManager.instance.IsUsingGameCenter()) return;

		PlayerPrefs.SetInt("com.sixpack.gamecenter.cache", __score);
	}

	private void OnPlayerAuthenticated() {
        if (!enabled) return;

        GameCenter.instance.LoadScoresForPlayerId(local_PID, LEADERBOARD_ID, 1, 0);
	}

	private void OnPlayerAuthenticateFailed(string __error) {
        if (!enabled) return;

        Debug.LogWarning("Player authenticate failed : " + __error);
	}

	private void OnPlayerLoggedOut() {
        if (!enabled) return;

        _currentScore = 0;
		SetGameCenterStoredScore(0);
	}

	private void OnScoresForPlayerIdLoaded(List<GameCenterScore> __scores) {
		// Each loaded entry goes through GameCenterSync, so after the loop the cache holds the
		// highest of those values and the earlier in-memory best.
		if (__scores.Count > 0) {
			foreach (var score in __scores)
			{
				GameCenterSync(score.value);
			}
		}
	}

	private void OnScoreFinished(string __message) {
        if (!enabled) return;

        // Runs only while a syncing player ID is set; the queued key for that player is removed
        // once the report succeeds.
        if (_syncingPID != null) {
            ClearGameCenterQueuedScore(_syncingPID);
            SetGameCenterStoredScore(GetGameCenterSyncingScore(_syncingPID));
        }
	}

	private void OnScoreFailed(string __error) {
        if (!enabled) return;

        Debug.LogWarning("OnScoreFailed " + __error);
	}

    private void GameCenterSync(int __score) {
        if (!PlatformManager.instance.IsUsingGameCenter()) return;

		// Example: with _currentScore 120, a loaded 90 leaves 120 and a loaded 300 makes it 300;
		// either way the cache is then set to that value.
		if (__score > _currentScore) {
			_currentScore = __score;
        }		
		SetGameCenterStoredScore(_currentScore);

        Debug.LogWarning("SYNC : current best score : " + _currentScore);
	}

	public void ReportScore(int __score) {
        if (!PlatformManager.instance.IsUsingGameCenter()) return;

        UpdateGameCenterQueuedScore(local_PID, __score);
		GameCenter.instance.ReportScore(__score, LEADERBOARD_ID);
	}

	public void Init() {
        if (!PlatformManager.instance.IsUsingGameCenter()) return;

		if (!_initialized) {
			GameCenter.instance.StartAuthenticateLocalPlayer();
			GameCenter.instance.PlayerAuthenticatedEvent += OnPlayerAuthenticated;
			GameCenter.instance.PlayerAuthenticateFailedEvent += OnPlayerAuthenticateFailed;
			GameCenter.instance.PlayerLoggedOutEvent += OnPlayerLoggedOut;
			GameCenter.instance.ScoresForPlayerIdLoadedEvent += OnScoresForPlayerIdLoaded;
			GameCenter.instance.ScoreReportedEvent += OnScoreFinished;
			GameCenter.instance.ScoreReportFailedEvent += OnScoreFailed;
            _initialized = true;
		}

        // Runs on every Init call, not only the first, so calling Init again re-requests the
        // player's single top entry.
        GameCenter.instance.LoadScoresForPlayerId(local_PID, LEADERBOARD_ID, 1, 0);
	}

	public void Shutdown() {
        if (!PlatformManager.instance.IsUsingGameCenter()) return;

        if (_initialized) {
			GameCenter.instance.PlayerAuthenticatedEvent -= OnPlayerAuthenticated;
			GameCenter.instance.PlayerAuthenticateFailedEvent -= OnPlayerAuthenticateFailed;
			GameCenter.instance.PlayerLoggedOutEvent -= OnPlayerLoggedOut;
			GameCenter.instance.ScoresForPlayerIdLoadedEvent -= OnScoresForPlayerIdLoaded;
			GameCenter.instance.ScoreReportedEvent -= OnScoreFinished;
			GameCenter.instance.ScoreReportFailedEvent -= OnScoreFailed;
			_initialized = false;
		}
	}
}
