/*
 * One instance, created on first access, reports Game Center as used only when running on iOS.
 */
using UnityEngine;

public class PlatformManager {
	private static PlatformManager _instance = null;

	public static PlatformManager instance {
		get {
			if (_instance == null) _instance = new PlatformManager();
			return _instance;
		}
	}

	public bool IsUsingGameCenter() {
		return Application.platform == RuntimePlatform.IPhonePlayer;
	}
}
