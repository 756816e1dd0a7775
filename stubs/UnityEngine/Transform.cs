// Stand-in for Unity's UnityEngine.Transform: position and scale (no rotation: nothing rotates) in a parent/child hierarchy.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
	internal Transform _parent;
	internal List<Transform> _children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localScale = Vector3.one;

	internal Transform()
	{
	}

	public Vector3 position
	{
		get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
		set { localPosition = _parent == null ? value : Divide(value - _parent.position, _parent.lossyScale); }
	}

	public Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }

	// Keeps the world position and scale, as Unity does.
	public Transform parent
	{
		get { return _parent; }
		set
		{
			Vector3 p = position, s = lossyScale;
			if (_parent != null)
				_parent._children.Remove(this);
			_parent = value;
			if (value != null)
				value._children.Add(this);
			position = p;
			localScale = value == null ? s : Divide(s, value.lossyScale);
		}
	}

	public int childCount { get { return _children.Count; } }

	public Transform GetChild(int __index)
	{
		return _children[__index];
	}

	public IEnumerator GetEnumerator()
	{
		// Enumerates a copy of the children, so reparenting inside the loop does not disturb it;
		// Unity's enumerator reads the live children by index.
		return _children.ToArray().GetEnumerator();
	}

	public Vector3 TransformPoint(Vector3 __point)
	{
		return position + Vector3.Scale(lossyScale, __point);
	}

	static Vector3 Divide(Vector3 __a, Vector3 __b)
	{
		return new Vector3(__a.x / __b.x, __a.y / __b.y, __a.z / __b.z);
	}
}
