/*
 * Exposes three C# events whose add and remove only register or unregister the handler in EventBus
 * under the event's own name, so EventBus.TriggerEvent(nameof(...)) reaches their subscribers.
 */
using UnityEngine.Events;

// The game's events, kept in EventBus under their own names.
public static class EventManager
{
    public static event UnityAction OnFry
    {
        add { EventBus.StartListening(nameof(OnFry), value); }
        remove { EventBus.StopListening(nameof(OnFry), value); }
    }

    public static event UnityAction OnSlap
    {
        add { EventBus.StartListening(nameof(OnSlap), value); }
        remove { EventBus.StopListening(nameof(OnSlap), value); }
    }

    public static event UnityAction onBadKey
    {
        add { EventBus.StartListening(nameof(onBadKey), value); }
        remove { EventBus.StopListening(nameof(onBadKey), value); }
    }
}
