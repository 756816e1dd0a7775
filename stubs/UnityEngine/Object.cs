// Stand-in for Unity's UnityEngine.Object: names, the registry of live objects, Destroy, and Unity's null for a destroyed object.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Object
{
	internal static List<Object> _all = new List<Object>();
	internal bool _destroyed;
	string _name = "";

	public Object()
	{
		_all.Add(this);
	}

	/// <summary>
	/// The name can still be read and set after Destroy, whereas Unity throws when a destroyed
	/// object's name is used.
	/// </summary>
	public virtual string name { get { return _name; } set { _name = value; } }
	public HideFlags hideFlags;

	public static void Destroy(Object __object)
	{
		if (__object && !Engine._doomed.Contains(__object))
			Engine._doomed.Add(__object);
	}

	public static void DontDestroyOnLoad(Object __object)
	{
		(__object as GameObject ?? ((Component)__object).gameObject)._keep = true;
	}

	public static T FindObjectOfType<T>() where T : Object
	{
		return (T)FindObjectOfType(typeof(T));
	}

	public static Object FindObjectOfType(Type __type)
	{
		Object[] found = FindObjectsOfType(__type);
		return found.Length > 0 ? found[0] : null;
	}

	// Components count only on active GameObjects; the array is of __type, so `as Renderer[]` works.
	public static Object[] FindObjectsOfType(Type __type)
	{
		List<Object> found = _all.FindAll(o => __type.IsInstanceOfType(o)
			&& (o is GameObject g ? g.activeInHierarchy : !(o is Component c) || c.gameObject != null && c.gameObject.activeInHierarchy));
		Object[] result = (Object[])Array.CreateInstance(__type, found.Count);
		found.CopyTo(result);
		return result;
	}

	static bool Alive(Object __o)
	{
		return !ReferenceEquals(__o, null) && !__o._destroyed;
	}

	public static implicit operator bool(Object __o)
	{
		return Alive(__o);
	}

	public static bool operator ==(Object __a, Object __b)
	{
		return ReferenceEquals(__a, __b) || ReferenceEquals(__a, null) && !Alive(__b) || ReferenceEquals(__b, null) && !Alive(__a);
	}

	public static bool operator !=(Object __a, Object __b)
	{
		return !(__a == __b);
	}

	public override bool Equals(object __o)
	{
		return __o is Object o ? this == o : __o == null && !Alive(this);
	}

	public override int GetHashCode()
	{
		return base.GetHashCode();
	}

	public override string ToString()
	{
		return name + " (" + GetType().FullName + ")";
	}
}
