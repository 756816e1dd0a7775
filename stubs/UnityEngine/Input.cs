// Stand-in for Unity's UnityEngine.Input, Touch and their enums; the host and the tests feed it one frame at a time.
using System.Collections.Generic;

namespace UnityEngine;

public static class Input
{
	static HashSet<KeyCode> _keys = new HashSet<KeyCode>();
	static List<Touch> _touches = new List<Touch>();
	public static DeviceOrientation deviceOrientation { get; set; }

	// The key is down for the next frame only.
	public static void PressKey(KeyCode __key)
	{
		_keys.Add(__key);
	}

	public static bool GetKeyDown(KeyCode __key)
	{
		return _keys.Contains(__key);
	}

	public static int touchCount { get { return _touches.Count; } }

	public static Touch GetTouch(int __index)
	{
		return _touches[__index];
	}

	// One finger: Began, Moved and Ended for the next frame, then Stationary (or gone after Ended).
	public static void BeginTouch(float __x, float __y)
	{
		Set(TouchPhase.Began, new Vector2(__x, __y), Vector2.zero);
	}

	public static void MoveTouch(float __x, float __y)
	{
		Vector2 p = new Vector2(__x, __y);
		Set(TouchPhase.Moved, p, _touches.Count > 0 ? p - _touches[0].position : Vector2.zero);
	}

	public static void EndTouch()
	{
		if (_touches.Count > 0)
			Set(TouchPhase.Ended, _touches[0].position, Vector2.zero);
	}

	static void Set(TouchPhase __phase, Vector2 __position, Vector2 __delta)
	{
		_touches.Clear();
		_touches.Add(new Touch { fingerId = 0, phase = __phase, position = __position, deltaPosition = __delta });
	}

	internal static void Advance()
	{
		_keys.Clear();
		if (_touches.Count > 0)
		{
			if (_touches[0].phase == TouchPhase.Ended)
				_touches.Clear();
			else
				Set(TouchPhase.Stationary, _touches[0].position, Vector2.zero);
		}
	}

	internal static void Reset()
	{
		_keys.Clear();
		_touches.Clear();
		deviceOrientation = DeviceOrientation.Unknown;
	}
}

public struct Touch
{
	public int fingerId;
	public Vector2 position, deltaPosition;
	public TouchPhase phase;
}

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

public enum KeyCode
{
	Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119,
	UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276
}
