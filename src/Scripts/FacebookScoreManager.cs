/*
 * Keeps a Facebook score in step with global login and score events. Init subscribes four events
 * once, guarded by _initialized so a second Init adds no duplicate handlers, and Shutdown removes
 * the same handlers. Login resets the local score and requests the user's score, logout only
 * resets it, and score-registered or score-updated events request a fresh copy.
 */
using UnityEngine;

public partial class FacebookScoreManager : ScoreInterface {
	private int _currentScore = 0;
	private bool _initialized = false;

	private void OnFacebookLoggedIn(string __event, object __param) {
	    _currentScore = 0;
        FacebookScoreManager.instance.GetUserScore();
	}

	private void OnFacebookLoggedOut(string __event, object __param) {
	    _currentScore = 0;
	}

	private void OnFacebookScoreRegistered(string __event, object __param) {
        FacebookScoreManager.instance.GetUserScore();
	}

	private void OnFacebookScoreUpdated(string __event, object __param) {
        FacebookScoreManager.instance.GetUserScore();
	}
	
	public void ReportScore(int __score) {
        // Scores reported while the session is not authenticated are dropped, not queued.
        if (FacebookScoreManager.instance.sessionAuthenticated == true)
            FacebookScoreManager.instance.SetUserScore(__score);
	}
	
	public void Init() {
		if (!_initialized) {
			GlobalEventManager.instance.SubscribeEvent("FACEBOOK_LOGGEDIN", OnFacebookLoggedIn);
			GlobalEventManager.instance.SubscribeEvent("FACEBOOK_LOGGEDOUT", OnFacebookLoggedOut);
			GlobalEventManager.instance.SubscribeEvent("FACEBOOK_SCORE_REGISTERED", OnFacebookScoreRegistered);
			GlobalEventManager.instance.SubscribeEvent("FACEBOOK_SCORE_UPDATED", OnFacebookScoreUpdated);

			_initialized = true;
		}
	}
	
	public void Shutdown() {
		if (_initialized) {
			GlobalEventManager.instance.UnsubscribeEvent("FACEBOOK_LOGGEDIN", OnFacebookLoggedIn);
			GlobalEventManager.instance.UnsubscribeEvent("FACEBOOK_LOGGEDOUT", OnFacebookLoggedOut);
			GlobalEventManager.instance.UnsubscribeEvent("FACEBOOK_SCORE_REGISTERED", OnFacebookScoreRegistered);
			GlobalEventManager.instance.UnsubscribeEvent("FACEBOOK_SCORE_UPDATED", OnFacebookScoreUpdated);

			_initialized = false;
		}
	}
}
