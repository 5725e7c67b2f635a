using System;
using UnityEngine.Events;

[Serializable]
public class TimedEvent
{
    /// <summary>
    /// Compared against game time by whatever runs these events. The unit is whatever that caller
    /// uses.
    /// </summary>
    public float time; // The time at which to invoke this event
    public UnityEvent unityEvent; // Can be configured in Inspector
}
