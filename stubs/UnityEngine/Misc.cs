// Stand-in for Unity's smaller pieces: Debug, Screen, GUI, GUIUtility, Gizmos, Physics, LayerMask, AudioSource, AudioClip,
// Animation, TextAsset, CharacterController, the attributes and the enums the scripts name.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine;

public static class Debug
{
	public static void Log(object __message) { Write(__message, LogType.Log); }
	public static void LogWarning(object __message) { Write(__message, LogType.Warning); }
	public static void LogError(object __message) { Write(__message, LogType.Error); }

	static void Write(object __message, LogType __type)
	{
		string text = __message == null ? "Null" : __message.ToString();
		Console.Out.WriteLine("[" + __type + "] " + text);
		Application.Log(text, new System.Diagnostics.StackTrace(2).ToString(), __type);
	}
}

public enum LogType { Error, Assert, Warning, Log, Exception }

public static class Screen
{
	public static int width { get; set; } = 1024;
	public static int height { get; set; } = 768;
	public static ScreenOrientation orientation { get; set; }
	public static Resolution currentResolution { get { return new Resolution { width = width, height = height }; } }
}

public struct Resolution
{
	public int width, height;
}

// Nothing is drawn: each call of a frame's OnGUI is written to `drawn`.
public static class GUI
{
	public static List<string> drawn = new List<string>();
	public static int depth;
	public static Color color = Color.white;

	public static void Label(Rect __position, string __text)
	{
		drawn.Add("Label " + Text(__position) + " \"" + __text + "\"");
	}

	public static void DrawTexture(Rect __position, Texture __image)
	{
		if (__image == null)
			Debug.LogWarning("null texture passed to GUI.DrawTexture");
		else
			drawn.Add("DrawTexture " + Text(__position) + " " + __image.width + "x" + __image.height + " alpha " + color.a.ToString("0.00", CultureInfo.InvariantCulture));
	}

	static string Text(Rect __r)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0}, {1}, {2}, {3})", __r.x, __r.y, __r.width, __r.height);
	}
}

public static class GUIUtility
{
	// GUI.matrix is never changed, so GUI and screen points are the same.
	public static Vector2 ScreenToGUIPoint(Vector2 __screenPoint)
	{
		return __screenPoint;
	}
}

// Gizmos draw only in the editor's scene view: nothing to do in a player.
public static class Gizmos
{
	public static Color color;
	public static void DrawLine(Vector3 __from, Vector3 __to) { }
	public static void DrawIcon(Vector3 __center, string __name) { }
}

public static class Physics
{
	static bool[,] _ignored = new bool[32, 32];

	public static void IgnoreLayerCollision(int __layer1, int __layer2, bool __ignore = true)
	{
		if (__layer1 < 0 || __layer2 < 0 || __layer1 > 31 || __layer2 > 31)
			Debug.LogError("Layer numbers must be between 0 and 31");
		else
			_ignored[__layer1, __layer2] = _ignored[__layer2, __layer1] = __ignore;
	}

	public static bool GetIgnoreLayerCollision(int __layer1, int __layer2)
	{
		return _ignored[__layer1, __layer2];
	}
}

public struct LayerMask
{
	public static int NameToLayer(string __name)
	{
		switch (__name)
		{
			case "Default": return 0;
			case "TransparentFX": return 1;
			case "Ignore Raycast": return 2;
			case "Water": return 4;
			case "UI": return 5;
			default: return -1;
		}
	}
}

public class AudioClip : Object
{
	public AudioClip(string __name)
	{
		name = __name;
	}
}

// No sound device: playing is the state between Play (with a clip) and Stop.
public class AudioSource : Behaviour
{
	public AudioClip clip;
	public bool isPlaying { get; private set; }
	public void Play() { isPlaying = clip != null; }
	public void Stop() { isPlaying = false; }
}

public class Animation : Behaviour
{
	string _playing;

	public bool Play(string __name)
	{
		_playing = __name;
		return true;
	}
}

public class TextAsset : Object
{
	public TextAsset(string __text)
	{
		text = __text;
	}

	public string text { get; private set; }
}

// Moves on a ground plane at y = 0 (the controller's position is its foot), with gravity.
public class CharacterController : Component
{
	public float minMoveDistance = 0.001f, stepOffset = 0.3f, slopeLimit = 45;
	public bool isGrounded { get; private set; }
	float _fall;

	// The speed's y is ignored, as in Unity; gravity pulls at 9.81 m/s².
	public bool SimpleMove(Vector3 __speed)
	{
		_fall = isGrounded ? 0 : _fall - 9.81f * Time.deltaTime;
		Vector3 move = new Vector3(__speed.x, _fall, __speed.z) * Time.deltaTime;
		if (move.magnitude >= minMoveDistance)
		{
			Vector3 p = transform.position + move;
			isGrounded = p.y <= 0;
			if (isGrounded)
				p.y = 0;
			transform.position = p;
		}
		return isGrounded;
	}
}

public class ControllerColliderHit
{
}

[AttributeUsage(AttributeTargets.Field)]
public class SerializeField : Attribute
{
}

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public class RequireComponent : Attribute
{
	public Type m_Type0;

	public RequireComponent(Type __type)
	{
		m_Type0 = __type;
	}
}

[Flags]
public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSave = 52, HideAndDontSave = 61 }
public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation, Landscape = 3 }
public enum TextureFormat { ARGB32 = 5 }
public enum TextureWrapMode { Repeat, Clamp }
public enum FilterMode { Point, Bilinear, Trilinear }
public enum QualityLevel { Fastest, Fast, Simple, Good, Beautiful, Fantastic }
