using UnityEngine;

public static class ABTestManager {

	// The A/B variant, from the player's settings
	public static string stringInstance {
		get { return PlayerPrefs.GetString("ABTest", ""); }
	}
}
