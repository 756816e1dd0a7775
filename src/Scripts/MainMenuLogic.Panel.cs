/*
 * Hides the menu through its parent's Hideable and labels the Twitter and Facebook buttons
 * according to login state.
 */
using UnityEngine;

public partial class MainMenuLogic {
	public void Hide() {
		GetComponentInParent<Hideable>().Hide();
	}

	public void CheckLoginState() {
		_twitterStatusText.UpdateString("yaps", TwitterManager.TwitterUsername() == null ? "net_twtlogin" : "net_twtlogout");
		_facebookStatusText.UpdateString("yaps", FacebookScoreManager.instance.sessionAuthenticated ? "net_fbklogout" : "net_fbklogin");
	}
}
