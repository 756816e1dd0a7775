/*
 * Gives one event dispatcher, created on first access and kept across level loads, for subscribing
 * to and sending named events. Handlers that take a Hideable are wrapped in a handler of the
 * dispatcher's shape, and each wrapper is remembered so that the same one can be removed later.
 */
using System.Collections.Generic;
using UnityEngine;

public class GlobalEventManager : EventDispatcher
{
	private static GlobalEventManager _instance = null;

	// One handler of the Hideable shape maps to one handler of the event's shape
	private Dictionary<Hideable.HideDelegate, EventHandler> _hideHandlers = new Dictionary<Hideable.HideDelegate, EventHandler>();

	public static GlobalEventManager instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameObject("GlobalEventManager").AddComponent<GlobalEventManager>();
				DontDestroyOnLoad(_instance.gameObject);
			}
			return _instance;
		}
	}

	public void SubscribeEvent(string __event, EventHandler __handler)
	{
		AddHandler(__event, __handler);
	}

	public void UnsubscribeEvent(string __event, EventHandler __handler)
	{
		RemoveHandler(__event, __handler);
	}

	public void SubscribeEvent(string __event, Hideable.HideDelegate __handler)
	{
		if (!_hideHandlers.ContainsKey(__handler))
		{
			// The wrapper casts the event's parameter to Hideable, so an event sent with any other
			// parameter makes the cast throw. One wrapper serves the handler for every event it
			// joins.
			_hideHandlers[__handler] = delegate(string __ei, object __param) { __handler((Hideable)__param); };
		}
		AddHandler(__event, _hideHandlers[__handler]);
	}

	public void UnsubscribeEvent(string __event, Hideable.HideDelegate __handler)
	{
		// Unsubscribing a handler that was never subscribed does nothing. The wrapper stays stored
		// and is reused by a later subscription.
		if (_hideHandlers.ContainsKey(__handler)) RemoveHandler(__event, _hideHandlers[__handler]);
	}
}
