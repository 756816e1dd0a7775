// Stand-in for Unity's Component, Behaviour and MonoBehaviour (lifecycle state, coroutines) and the yield instructions.
using System;
using System.Collections;

namespace UnityEngine;

public class Component : Object
{
	public GameObject gameObject { get; internal set; }
	public Transform transform { get { return gameObject.transform; } }
	public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

	[Obsolete("Use GetComponent<Renderer>() instead.")]
	public Renderer renderer { get { return GetComponent<Renderer>(); } }

	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	public T[] GetComponentsInChildren<T>(bool __includeInactive = false) { return gameObject.GetComponentsInChildren<T>(__includeInactive); }
	public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
}

public class Behaviour : Component
{
	bool _enabled = true;

	public bool enabled
	{
		get { return _enabled; }
		set
		{
			if (_enabled == value)
				return;
			_enabled = value;
			if (this is MonoBehaviour b && b._state == 2 && gameObject.activeInHierarchy)
				b.Send(value ? "OnEnable" : "OnDisable");
		}
	}

	public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
}

public class MonoBehaviour : Behaviour
{
	// 0: added, waiting for Engine.Awaken; 1: released, waiting for an active GameObject; 2: awake.
	internal int _state;
	internal bool _started;

	internal object Send(string __message, object __value = null)
	{
		System.Reflection.MethodInfo m = Engine.Method(GetType(), __message);
		return m == null ? null : Engine.Call(this, m, __value);
	}

	internal void Wake()
	{
		if (_state == 1)
		{
			_state = 2;
			Send("Awake");
		}
		else if (_state != 2)
			return;
		if (enabled && !_destroyed)
			Send("OnEnable");
	}

	internal void Sleep()
	{
		if (_state == 2 && enabled)
			Send("OnDisable");
		StopAllCoroutines();
	}

	// Runs the routine at once up to its first yield, as Unity does.
	public Coroutine StartCoroutine(IEnumerator __routine)
	{
		if (!gameObject.activeInHierarchy)
		{
			Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
			return null;
		}
		Coroutine c = new Coroutine { _routine = __routine, _owner = this };
		Engine._routines.Add(c);
		c.Resume();
		return c;
	}

	public void StopAllCoroutines()
	{
		foreach (Coroutine c in Engine._routines)
			if (c._owner == this)
				c._done = true;
	}
}

public class YieldInstruction
{
}

public class WaitForSeconds : YieldInstruction
{
	internal float _seconds;

	public WaitForSeconds(float __seconds)
	{
		_seconds = __seconds;
	}
}

public sealed class Coroutine : YieldInstruction
{
	internal IEnumerator _routine;
	internal MonoBehaviour _owner;
	internal bool _done;
	object _wait;
	double _until;
	int _frame;

	// Not twice in one frame; then after null, when the seconds have passed on scaled time, the Coroutine has ended or the WWW is done.
	internal bool ready
	{
		get
		{
			// Any other yielded object resumes on the next frame here. In Unity, WaitForEndOfFrame
			// resumes later in the same frame.
			return !_done && _frame != Engine.frameCount && (_wait is WaitForSeconds ? Time._time >= _until - 1e-6
				: _wait is Coroutine c ? c._done : !(_wait is WWW w) || w.isDone);
		}
	}

	internal void Resume()
	{
		_frame = Engine.frameCount;
		try
		{
			_done = !_routine.MoveNext();
		}
		catch (Exception e)
		{
			_done = true;
			Engine.Log(e);
		}
		_wait = _done ? null : _routine.Current;
		if (_wait is WaitForSeconds w)
			_until = Time._time + w._seconds;
	}
}
