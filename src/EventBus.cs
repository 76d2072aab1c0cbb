/*
 * Keeps one UnityEvent per event name in a process-wide singleton, so callers can subscribe,
 * unsubscribe and fire events by string without referencing each other. Stopping or triggering a
 * name that has never had a listener does nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class EventBus
{
    public static readonly EventBus Instance = new EventBus();

	private Dictionary<string, UnityEvent> eventDictionary = new Dictionary<string, UnityEvent>();

    private EventBus() { }

	public static void StartListening(string eventName, UnityAction listener)
	{
		UnityEvent thisEvent = null;
		if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent.AddListener(listener);
		}
		else
		{
			// The first listener for a name creates its event; entries stay in the dictionary even
			// after every listener is removed.
			thisEvent = new UnityEvent();
			thisEvent.AddListener(listener);
			Instance.eventDictionary.Add(eventName, thisEvent);
		}
	}
	 
	public static void StopListening(string eventName, UnityAction listener)
	{
		UnityEvent thisEvent = null;
		if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent.RemoveListener(listener);
		}
	}
	 
	public static void TriggerEvent(string eventName)
	{
		UnityEvent thisEvent = null;
		if (Instance.eventDictionary.TryGetValue(eventName, out thisEvent))
		{
			thisEvent.Invoke();
		}
	}
}
