// Stand-in for the native iOS Facebook binding (FBBinding): keeps the feed dialogs and log-outs it was asked for.
using System.Collections.Generic;
using UnityEngine;

public static class FBBinding {
	public static Dictionary<string, string> lastFeedDialog;
	public static int logoutCount;

	public static void ShowFeedDialog(Dictionary<string, string> __params) {
		lastFeedDialog = __params;
		Debug.Log("FBBinding.ShowFeedDialog " + string.Join(", ", __params));
	}

	public static void logout() {
		logoutCount++;
		Debug.Log("FBBinding.logout");
	}
}
