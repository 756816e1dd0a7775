// Stand-in for Unity's UnityEngine.GameObject: components, activation, tags, the component searches and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class GameObject : Object
{
	internal List<Component> _components = new List<Component>();
	internal bool _active = true, _keep;
	public int layer;
	public string tag = "Untagged";
	public Transform transform { get; private set; }

	public GameObject(string __name)
	{
		name = __name;
		Engine.objects.Add(this);
		transform = (Transform)AddComponent(typeof(Transform));
	}

	public bool activeSelf { get { return _active; } }
	public bool activeInHierarchy { get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

	public void SetActive(bool __value)
	{
		bool was = activeInHierarchy;
		_active = __value;
		if (was != activeInHierarchy)
			Activated(transform, __value);
	}

	// Awake/OnEnable or OnDisable for every behaviour whose GameObject became active or inactive.
	static void Activated(Transform __t, bool __on)
	{
		foreach (Component c in __t.gameObject._components.ToArray())
			if (c is MonoBehaviour b)
			{
				if (__on)
					b.Wake();
				else
					b.Sleep();
			}
		foreach (Transform child in __t)
			if (child.gameObject._active)
				Activated(child, __on);
	}

	// Added behaviours get Awake at the next Engine.Awaken (or Step), after the caller has set their fields.
	public T AddComponent<T>() where T : Component
	{
		return (T)AddComponent(typeof(T));
	}

	public Component AddComponent(Type __type)
	{
		foreach (RequireComponent r in __type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(r.m_Type0) == null)
				AddComponent(r.m_Type0);
		Component c = (Component)Activator.CreateInstance(__type, true);
		c.gameObject = this;
		_components.Add(c);
		if (c is MonoBehaviour b)
		{
			Engine._behaviours.Add(b);
			Engine._pending.Add(b);
		}
		return c;
	}

	public T GetComponent<T>()
	{
		return (T)(object)GetComponent(typeof(T));
	}

	public Component GetComponent(Type __type)
	{
		return _components.Find(c => __type.IsInstanceOfType(c));
	}

	public T[] GetComponents<T>()
	{
		List<T> found = new List<T>();
		foreach (Component c in _components)
			if (c is T t)
				found.Add(t);
		return found.ToArray();
	}

	public T GetComponentInChildren<T>()
	{
		T[] found = GetComponentsInChildren<T>();
		return found.Length > 0 ? found[0] : default(T);
	}

	// Self first, then depth-first in child order; inactive objects are skipped unless asked for.
	public T[] GetComponentsInChildren<T>(bool __includeInactive = false)
	{
		List<T> found = new List<T>();
		Collect(transform, __includeInactive, found);
		return found.ToArray();
	}

	static void Collect<T>(Transform __t, bool __includeInactive, List<T> __found)
	{
		if (!__includeInactive && !__t.gameObject.activeInHierarchy)
			return;
		__found.AddRange(__t.gameObject.GetComponents<T>());
		foreach (Transform child in __t)
			Collect(child, __includeInactive, __found);
	}

	public T GetComponentInParent<T>()
	{
		for (Transform t = transform; t != null; t = t.parent)
			if (t.gameObject.activeInHierarchy && t.gameObject.GetComponent(typeof(T)) is T found)
				return found;
		return default(T);
	}

	public static GameObject FindGameObjectWithTag(string __tag)
	{
		return Engine.objects.Find(g => g.tag == __tag && g.activeInHierarchy);
	}

	// Calls the named method on every MonoBehaviour of an active GameObject, with __value when it takes one.
	public void SendMessage(string __method, object __value = null)
	{
		if (!activeInHierarchy)
			return;
		bool received = false;
		foreach (Component c in _components.ToArray())
		{
			MethodInfo m = c is MonoBehaviour ? Engine.Method(c.GetType(), __method) : null;
			if (m != null)
			{
				received = true;
				Engine.Call(c, m, __value);
			}
		}
		if (!received)
			Debug.LogError("SendMessage " + __method + " has no receiver!");
	}
}
