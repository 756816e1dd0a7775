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
		}
	}
	
	private bool _lockAddAndRemove;
	private List<EventHandlerPair> _removeHandlersDeferred;
	private EventHandlerPair _currentHandler;
	private Dictionary<string, List<EventHandler>> _handlerMap;
	
	public void AddHandler (string __ei, EventHandler __handler)
	{
	}
	
	public void RemoveHandler (string __ei, EventHandler __handler)
	{
	}
	
	public void RemoveCurrentHandler ()
	{
	}
	
	public void SendEvent (string __ei, object __param)
	{
	}
}
