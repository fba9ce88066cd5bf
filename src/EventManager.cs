using System.Collections.Generic;
using UnityEngine.Events;

/// <summary>
/// Named events, so scripts raise and hear them without references to each other.
/// </summary>
public static class EventManager
{
    private static Dictionary<string, UnityEvent> eventDictionary = new Dictionary<string, UnityEvent>();

    public static void StartListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent;
        if (!eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent = new UnityEvent();
            eventDictionary.Add(eventName, thisEvent);
        }
        thisEvent.AddListener(listener);
    }

    public static void StopListening(string eventName, UnityAction listener)
    {
        UnityEvent thisEvent;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.RemoveListener(listener);
        }
    }

    /// <summary>
    /// An event nobody listens to does nothing.
    /// </summary>
    public static void TriggerEvent(string eventName)
    {
        UnityEvent thisEvent;
        if (eventDictionary.TryGetValue(eventName, out thisEvent))
        {
            thisEvent.Invoke();
        }
    }
}
