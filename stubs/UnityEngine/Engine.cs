// Stand-in for the Unity player's frame loop (Engine, driven by the host and the tests) and UnityEngine.Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	public static float frameTime = 1f / 30f;
	public static int frameCount;
	public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	public static List<GameObject> objects = new List<GameObject>();
	internal static List<MonoBehaviour> _behaviours = new List<MonoBehaviour>(), _pending = new List<MonoBehaviour>();
	internal static List<Object> _doomed = new List<Object>();
	internal static List<Coroutine> _routines = new List<Coroutine>();
	static Dictionary<(Type, string), MethodInfo> _methods = new Dictionary<(Type, string), MethodInfo>();
	static bool _inStep;
	static string _level;

	public static void Step()
	{
		_inStep = true;
		// Each frame advances by the fixed frameTime, not by measured time as in Unity.
		Time.deltaTime = frameTime * Time.timeScale;
		Time._time += Time.deltaTime;
		Awaken();
		foreach (MonoBehaviour b in _behaviours.ToArray())
			if (!b._started && b._state == 2 && !b._destroyed && b.isActiveAndEnabled)
			{
				b._started = true;
				if (b.Send("Start") is IEnumerator routine)
					b.StartCoroutine(routine);
			}
		// FixedUpdate runs exactly once per frame here, whereas Unity runs it on its own fixed
		// timestep, zero or more times a frame.
		Broadcast("FixedUpdate");
		Broadcast("Update");
		foreach (Coroutine c in _routines.ToArray())
			if (c.ready)
				c.Resume();
		_routines.RemoveAll(c => c._done);
		Broadcast("LateUpdate");
		GUI.drawn.Clear();
		Broadcast("OnGUI");
		while (_doomed.Count > 0)
		{
			Object o = _doomed[0];
			_doomed.RemoveAt(0);
			Kill(o, true);
		}
		_inStep = false;
		if (_level != null)
		{
			string level = _level;
			_level = null;
			Load(level);
		}
		Input.Advance();
		frameCount++;
	}

	// Steps until Time.time has advanced by __seconds (while time stands still, for that many frames).
	// While a WWW downloads, frames keep the pace of real time, so the download ends within the seconds it takes.
	public static void Run(float __seconds)
	{
		double end = Time._time + __seconds - 1e-6;
		int n = 0;
		do
		{
			Step();
			if (WWW._downloading > 0)
				System.Threading.Thread.Sleep((int)(frameTime * 1000));
		}
		while (Time._time < end && (Time.timeScale > 0 || ++n * frameTime < __seconds));
	}

	public static void Awaken()
	{
		List<MonoBehaviour> added = new List<MonoBehaviour>(_pending);
		_pending.Clear();
		foreach (MonoBehaviour b in added)
			b._state = 1;
		foreach (MonoBehaviour b in added)
			if (!b._destroyed && b.gameObject.activeInHierarchy)
				b.Wake();
	}

	// Quits the scenes as the player does (OnDisable, OnDestroy), then forgets every object, even what those messages made.
	public static void Reset()
	{
		foreach (GameObject g in objects.ToArray())
			if (g.transform._parent == null)
				Kill(g, true);
		foreach (Object o in Object._all)
			o._destroyed = true;
		Object._all.Clear();
		objects.Clear();
		_behaviours.Clear();
		_pending.Clear();
		_doomed.Clear();
		_routines.Clear();
		_inStep = false;
		_level = null;
		frameCount = 0;
		Time._time = 0;
		Time.deltaTime = 0;
		Time.timeScale = 1;
		Input.Reset();
		GUI.drawn.Clear();
	}

	internal static void LoadLevel(string __name)
	{
		if (_inStep)
			_level = __name;
		else
			Load(__name);
	}

	static void Load(string __name)
	{
		Action build;
		if (!scenes.TryGetValue(__name, out build))
		{
			Debug.LogError("Level '" + __name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
			return;
		}
		foreach (GameObject g in objects.ToArray())
			if (g.transform._parent == null && !g._keep)
				Kill(g, true);
		build();
		Application.loadedLevelName = __name;
		Debug.Log("Loaded level " + __name);
		Awaken();
		// The level index sent is the scene's position among the registered scenes, not a build
		// settings index as in Unity.
		int level = Math.Max(0, new List<string>(scenes.Keys).IndexOf(__name));
		foreach (MonoBehaviour b in _behaviours.ToArray())
			if (b._state == 2 && !b._destroyed && b.isActiveAndEnabled)
				b.Send("OnLevelWasLoaded", level);
	}

	static void Broadcast(string __message)
	{
		foreach (MonoBehaviour b in _behaviours.ToArray())
			if (b._started && !b._destroyed && b.isActiveAndEnabled)
			{
				if (__message == "OnGUI")
					GUI.color = Color.white;
				b.Send(__message);
			}
	}

	static void Kill(Object __o, bool __messages)
	{
		if (__o._destroyed)
			return;
		if (__o is GameObject g)
		{
			foreach (Transform child in g.transform)
				Kill(child.gameObject, __messages);
			foreach (Component c in g._components.ToArray())
				Kill(c, __messages);
			g.transform._parent?._children.Remove(g.transform);
			objects.Remove(g);
		}
		else if (__o is Component c)
		{
			if (c is MonoBehaviour b)
			{
				if (__messages && b._state == 2)
				{
					if (b.isActiveAndEnabled)
						b.Send("OnDisable");
					b.Send("OnDestroy");
				}
				b.StopAllCoroutines();
				_behaviours.Remove(b);
				_pending.Remove(b);
			}
			c.gameObject._components.Remove(c);
		}
		__o._destroyed = true;
		Object._all.Remove(__o);
	}

	// A message method by name, private or not, declared in the class or a base class of the game's scripts.
	internal static MethodInfo Method(Type __type, string __name)
	{
		MethodInfo m;
		if (!_methods.TryGetValue((__type, __name), out m))
		{
			for (Type t = __type; m == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
				m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly), x => x.Name == __name);
			_methods[(__type, __name)] = m;
		}
		return m;
	}

	// An exception in a script is logged and the frame goes on, as in Unity.
	internal static object Call(object __target, MethodInfo __method, object __value)
	{
		try
		{
			return __method.Invoke(__target, __method.GetParameters().Length == 0 ? null : new[] { __value });
		}
		catch (Exception e)
		{
			Log(e is TargetInvocationException ? e.InnerException : e);
			return null;
		}
	}

	internal static void Log(Exception __e)
	{
		Debug.LogError(__e.GetType().Name + ": " + __e.Message);
	}
}

public static class Time
{
	internal static double _time;
	public static float time { get { return (float)_time; } }
	public static float deltaTime { get; internal set; }
	public static float timeScale = 1;
}
