/*
 * Routes named string events to per-name handler lists, each handler receiving the event name and
 * one object parameter. AddHandler appends at once, while RemoveHandler queues removals whenever
 * SendEvent is walking a list, so indices do not shift under the loop. SendEvent saves and
 * restores the lock and current handler, so handlers may send further events, and only the
 * outermost send applies the queue. RemoveCurrentHandler lets a running handler unregister itself.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class EventDispatcher : MonoBehaviour
{
	private static EventDispatcher _Instance;
	private static EventDispatcher _PersistanteInstance;

	public delegate void EventHandler (string __ei, object __param);
	
	private struct EventHandlerPair
	{
		public string eventName;
		public EventHandler handler;
		
		public EventHandlerPair (string __eventName, EventHandler __handler) : this ()
		{
			eventName = __eventName;
			handler = __handler;
		}
	}
	
	private bool _lockAddAndRemove;
	private List<EventHandlerPair> _removeHandlersDeferred;
	private EventHandlerPair _currentHandler;
	private Dictionary<string, List<EventHandler>> _handlerMap;
	
	/// <summary>
	/// Adds are never deferred and duplicates are kept, so adding a handler twice makes it run
	/// twice per send. A handler added to an event mid-send runs later in that same pass, since the
	/// loop re-reads Count.
	/// </summary>
	public void AddHandler (string __ei, EventHandler __handler)
	{
		if (_handlerMap == null) _handlerMap = new Dictionary<string, List<EventHandler>> ();
		if (!_handlerMap.ContainsKey (__ei)) _handlerMap[__ei] = new List<EventHandler> ();

		_handlerMap[__ei].Add (__handler);
	}
	
	public void RemoveHandler (string __ei, EventHandler __handler)
	{
		if (_lockAddAndRemove)
		{
			if (_removeHandlersDeferred == null) _removeHandlersDeferred = new List<EventHandlerPair> ();
			_removeHandlersDeferred.Add (new EventHandlerPair (__ei, __handler));
		}
		else if (_handlerMap != null && _handlerMap.ContainsKey (__ei))
		{
			// List.Remove drops only the first match, so a handler added twice needs two removals.
			_handlerMap[__ei].Remove (__handler);
		}
	}
	
	/// <summary>
	/// From inside a handler the lock is set, so this queues the pair. If handler A on "x" calls
	/// it, later handlers still run, and A is removed once the outermost send finishes.
	/// </summary>
	public void RemoveCurrentHandler ()
	{
		RemoveHandler (_currentHandler.eventName, _currentHandler.handler);
	}
	
	public void SendEvent (string __ei, object __param)
	{
		// Returning here skips the flush, so earlier queued removals wait for a send that finds
		// handlers.
		if (_handlerMap == null || !_handlerMap.ContainsKey (__ei)) return;

		bool __wasLocked = _lockAddAndRemove;
		EventHandlerPair __previous = _currentHandler;
		List<EventHandler> __handlers = _handlerMap[__ei];

		_lockAddAndRemove = true;
		try
		{
			// An index loop rather than foreach, which would throw if a handler added to this
			// list.
			for (int i = 0; i < __handlers.Count; i++)
			{
				_currentHandler = new EventHandlerPair (__ei, __handlers[i]);
				__handlers[i] (__ei, __param);
			}
		}
		finally
		{
			// Restores state even when a handler throws; the exception still propagates past the
			// flush below.
			_currentHandler = __previous;
			_lockAddAndRemove = __wasLocked;
		}

		if (!_lockAddAndRemove && _removeHandlersDeferred != null)
		{
			foreach (EventHandlerPair __pair in _removeHandlersDeferred.ToArray ())
			{
				RemoveHandler (__pair.eventName, __pair.handler);
			}
			_removeHandlersDeferred.Clear ();
		}
	}
}
