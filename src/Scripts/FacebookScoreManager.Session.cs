/*
 * Tracks the Facebook session through one lazily made shared instance: log-in results set whether
 * the session is authorized or failed, every change notifies StatusUpdatedEvent subscribers, and
 * log-in, log-out and score changes are broadcast through the global event manager. Scores are
 * read from and written to the user entry marked as the player.
 */
using System;
using UnityEngine;

public partial class FacebookScoreManager {
	private static FacebookScoreManager _instance = null;

	private bool _sessionAuthenticated = false;
	private bool _sessionSucks = false;

	public event Action StatusUpdatedEvent;

	public static FacebookScoreManager instance {
		get {
			if (_instance == null) _instance = new FacebookScoreManager();
			return _instance;
		}
	}

	// The platform's Facebook session is authorized
	public bool sessionAuthenticated {
		get { return _sessionAuthenticated; }
	}

	// The last log-in failed
	public bool sessionSucks {
		get { return _sessionSucks; }
	}

	public void OnLoginComplete() {
		bool __authenticated = PlatformHelper.Facebook.IsAuthorized();
		// A failed authorization marks the session as failed; a success clears that mark.
		SetStatus(__authenticated, !__authenticated);

		if (__authenticated) GlobalEventManager.instance.SendEvent("FACEBOOK_LOGGEDIN", null);
	}

	public void LogOut() {
		PlatformHelper.Facebook.LogOut();
		SetStatus(false, false);
		GlobalEventManager.instance.SendEvent("FACEBOOK_LOGGEDOUT", null);
	}

	private void SetStatus(bool __authenticated, bool __sucks) {
		_sessionAuthenticated = __authenticated;
		_sessionSucks = __sucks;
		if (StatusUpdatedEvent != null) StatusUpdatedEvent();
	}

	private FacebookBase.User Self() {
		foreach (FacebookBase.User __user in PlatformHelper.Facebook.users) {
			if (__user.isMe) return __user;
		}
		return null;
	}

	public int GetUserScore() {
		FacebookBase.User __self = Self();
		// With no entry of its own in the list, the last known score is returned.
		if (__self != null) _currentScore = __self.score;

		return _currentScore;
	}

	public void SetUserScore(int __score) {
		FacebookBase.User __self = Self();
		// Only a higher score is stored and announced; with no entry of its own, nothing happens.
		if (__self == null || __score <= __self.score) return;

		__self.score = __score;
		GlobalEventManager.instance.SendEvent("FACEBOOK_SCORE_UPDATED", __score);
	}

	public void ShowFacebookHighscore() {
		FacebookHighscore __highscore = UnityEngine.Object.FindObjectOfType<FacebookHighscore>();
		if (__highscore != null) __highscore.GetComponent<Hideable>().Show();
	}
}
