/*
 * Checks the screen size every frame and raises PresetChanged with the new width and height
 * whenever the size differs from the last one seen.
 */
using UnityEngine;

public class GameViewPreset : MonoBehaviour {

	public delegate void PresetChangedDelegate(GameViewPreset __sender, int __width, int __height);

	public event PresetChangedDelegate PresetChanged;

	private static GameViewPreset _instance = null;

	private int _width;
	private int _height;

	public static GameViewPreset instance {
		get {
			if (_instance == null) {
				_instance = new GameObject("GameViewPreset").AddComponent<GameViewPreset>();
				// The size at creation is recorded, so no event fires for it; only a later change
				// fires one.
				_instance._width = Screen.width;
				_instance._height = Screen.height;
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	protected void Update() {
		if (Screen.width == _width && Screen.height == _height) return;

		_width = Screen.width;
		_height = Screen.height;
		if (PresetChanged != null) PresetChanged(this, _width, _height);
	}
}
