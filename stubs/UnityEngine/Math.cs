// Stand-in for Unity's math types: Vector2, Vector3, Color, Rect, Bounds, Mathf, Random, AnimationCurve and Keyframe.
using System;
using System.Globalization;

namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float __x, float __y)
	{
		x = __x;
		y = __y;
	}

	public static Vector2 zero { get { return new Vector2(0, 0); } }
	public static Vector2 operator -(Vector2 __a, Vector2 __b) { return new Vector2(__a.x - __b.x, __a.y - __b.y); }

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
	}
}

public struct Vector3
{
	public float x, y, z;

	public Vector3(float __x, float __y, float __z)
	{
		x = __x;
		y = __y;
		z = __z;
	}

	public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	public static Vector3 one { get { return new Vector3(1, 1, 1); } }
	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public static Vector3 Scale(Vector3 __a, Vector3 __b) { return new Vector3(__a.x * __b.x, __a.y * __b.y, __a.z * __b.z); }
	public static Vector3 operator +(Vector3 __a, Vector3 __b) { return new Vector3(__a.x + __b.x, __a.y + __b.y, __a.z + __b.z); }
	public static Vector3 operator -(Vector3 __a, Vector3 __b) { return new Vector3(__a.x - __b.x, __a.y - __b.y, __a.z - __b.z); }
	public static Vector3 operator *(Vector3 __a, float __d) { return new Vector3(__a.x * __d, __a.y * __d, __a.z * __d); }

	public override string ToString()
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}
}

public struct Color
{
	public float r, g, b, a;

	public Color(float __r, float __g, float __b, float __a)
	{
		r = __r;
		g = __g;
		b = __b;
		a = __a;
	}

	public Color(float __r, float __g, float __b) : this(__r, __g, __b, 1)
	{
	}

	public static Color black { get { return new Color(0, 0, 0, 1); } }
	public static Color white { get { return new Color(1, 1, 1, 1); } }

	public static Color Lerp(Color __a, Color __b, float __t)
	{
		__t = Mathf.Clamp(__t, 0, 1);
		return new Color(__a.r + (__b.r - __a.r) * __t, __a.g + (__b.g - __a.g) * __t, __a.b + (__b.b - __a.b) * __t, __a.a + (__b.a - __a.a) * __t);
	}
}

public struct Rect
{
	public float x, y, width, height;

	public Rect(float __x, float __y, float __width, float __height)
	{
		x = __x;
		y = __y;
		width = __width;
		height = __height;
	}
}

public struct Bounds
{
	public Vector3 center, size;

	public Bounds(Vector3 __center, Vector3 __size)
	{
		center = __center;
		size = __size;
	}

	public Vector3 extents { get { return size * 0.5f; } }
	public Vector3 min { get { return center - extents; } }
	public Vector3 max { get { return center + extents; } }

	public void Encapsulate(Vector3 __point)
	{
		Vector3 lo = min, hi = max;
		lo = new Vector3(Math.Min(lo.x, __point.x), Math.Min(lo.y, __point.y), Math.Min(lo.z, __point.z));
		hi = new Vector3(Math.Max(hi.x, __point.x), Math.Max(hi.y, __point.y), Math.Max(hi.z, __point.z));
		center = (lo + hi) * 0.5f;
		size = hi - lo;
	}
}

public static class Mathf
{
	public const float PI = (float)Math.PI;
	public static float Abs(float __f) { return Math.Abs(__f); }
	public static float Sin(float __f) { return (float)Math.Sin(__f); }
	public static float Cos(float __f) { return (float)Math.Cos(__f); }
	public static float Sqrt(float __f) { return (float)Math.Sqrt(__f); }
	public static int Min(int __a, int __b) { return Math.Min(__a, __b); }
	public static float Lerp(float __a, float __b, float __t) { return __a + (__b - __a) * Clamp(__t, 0, 1); }
	public static int RoundToInt(float __f) { return (int)Math.Round(__f); }
	public static float Clamp(float __value, float __min, float __max) { return __value < __min ? __min : __value > __max ? __max : __value; }

	public static float SmoothDamp(float __current, float __target, ref float __velocity, float __smoothTime)
	{
		return SmoothDamp(__current, __target, ref __velocity, __smoothTime, float.PositiveInfinity, Time.deltaTime);
	}

	// Unity's formula: a critically damped spring that never overshoots the target.
	public static float SmoothDamp(float __current, float __target, ref float __velocity, float __smoothTime, float __maxSpeed, float __deltaTime)
	{
		__smoothTime = Math.Max(0.0001f, __smoothTime);
		float omega = 2f / __smoothTime;
		float x = omega * __deltaTime;
		float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
		float maxChange = __maxSpeed * __smoothTime;
		float change = Clamp(__current - __target, -maxChange, maxChange);
		float target = __current - change;
		float temp = (__velocity + omega * change) * __deltaTime;
		__velocity = (__velocity - omega * temp) * exp;
		float output = target + (change + temp) * exp;
		if (__target - __current > 0f == output > __target)
		{
			output = __target;
			__velocity = (output - __target) / __deltaTime;
		}
		return output;
	}
}

public static class Random
{
	static System.Random _random = new System.Random();

	public static int Range(int __min, int __max)
	{
		return __max <= __min ? __min : _random.Next(__min, __max);
	}

	public static float Range(float __min, float __max)
	{
		// NextDouble stays below 1, so this never returns __max, while Unity's float Range
		// includes __max.
		return __min + (float)_random.NextDouble() * (__max - __min);
	}
}

public struct Keyframe
{
	public float time, value;

	public Keyframe(float __time, float __value)
	{
		time = __time;
		value = __value;
	}
}

// The keys are those a scene gives, in time order; their tangents are flat, so each span eases in and out as in Unity.
// A curve without keys evaluates to 0; outside its keys, to the nearest key's value.
public class AnimationCurve
{
	Keyframe[] _keys = new Keyframe[0];

	public AnimationCurve()
	{
	}

	public AnimationCurve(params Keyframe[] __keys)
	{
		// The caller's array is kept rather than copied, so changing it later changes this curve;
		// Unity copies the keys into the curve when it is built.
		_keys = __keys;
	}

	public float Evaluate(float __time)
	{
		if (_keys.Length == 0)
			return 0;
		int i = 0;
		while (i < _keys.Length && _keys[i].time < __time)
			i++;
		if (i == 0 || i == _keys.Length)
			return _keys[Math.Max(i - 1, 0)].value;
		Keyframe a = _keys[i - 1], b = _keys[i];
		float s = (__time - a.time) / (b.time - a.time);
		return a.value + (b.value - a.value) * s * s * (3 - 2 * s);
	}
}
