/*
 * Gives one persistent score manager, created on first access. It reads the Game Center player id
 * and a stored sync score for each player, which defaults to 0, and opens the achievements screen.
 */
using UnityEngine;

public partial class GameCenterScoreManager : MonoBehaviour {
	private static GameCenterScoreManager _instance = null;

	private int _currentScore = 0;

	public static GameCenterScoreManager instance {
		get {
			if (_instance == null) {
				_instance = new GameObject("GameCenterScoreManager").AddComponent<GameCenterScoreManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	private string local_PID {
		get { return GameCenter.instance.playerId; }
	}

	private int GetGameCenterSyncingScore(string __PID) {
		// The key joins a fixed prefix with the player id, so each player has a separate value.
		return PlayerPrefs.GetInt("com.sixpack.gamecenter.sync." + __PID, 0);
	}

	public void ShowAchievements() {
		GameCenter.instance.ShowAchievements();
	}
}
