/*
 * Extension helpers for Unity's event system. One registers a callback on an EventTrigger for a
 * given event type. The other two select a component's or object's GameObject, passing fresh event
 * data.
 */
using UnityEngine;
using System.Collections.Generic;

using UnityEngine.EventSystems;

public static class GUIExtensions
{
   
    public static void AddListener(this EventTrigger eventTrigger,
EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        // A trigger with no list yet gets an empty one so the Find and Add below have a list to
        // work on.
        if (eventTrigger.triggers == null)
        {
            eventTrigger.triggers = new List<EventTrigger.Entry>();
        }

        // Repeated calls for the same event type reuse the existing entry, so they append
        // listeners to that entry instead of adding duplicate entries.
        EventTrigger.Entry entry = eventTrigger.triggers.Find(
            (e) => e.eventID == type);

        if (entry == null)
        {
            entry = new EventTrigger.Entry();
            entry.eventID = type;
            entry.callback = new EventTrigger.TriggerEvent();
            eventTrigger.triggers.Add(entry);
        }

        entry.callback.AddListener(action);
    }

    /// <summary>
    /// The MonoBehaviour overload selects the component's own GameObject.
    /// </summary>
    public static void SetSelected(this EventSystem eventSystem,
        MonoBehaviour selected)
    {
        BaseEventData data = new BaseEventData(eventSystem);       
        eventSystem.SetSelectedGameObject(selected.gameObject, data);
    }

    public static void SetSelected(this EventSystem eventSystem,
        GameObject selected)
    {
        BaseEventData data = new BaseEventData(eventSystem);       
        eventSystem.SetSelectedGameObject(selected, data);
    }
}
