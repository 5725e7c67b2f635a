/*
 * Shows a hint through HintSystem when one of three sources fires: a 2D trigger contact with a
 * tagged collider, a time registered on a Timer component, or an external call to TriggerManually.
 * Each source is ignored unless settings.triggerType matches it. All three lead into
 * TryTriggerHint, which applies the trigger-once rule through hasTriggered and then raises
 * onTrigger. ResetTrigger rearms a once-only hint.
 */
using UnityEngine;
using UnityEngine.Events;

public class HintTrigger : MonoBehaviour
{
    [Header("Trigger Settings")]
    [SerializeField] private TriggerSettings settings;

    [Header("Events")]
    [SerializeField] private UnityEvent onTrigger;

    private bool hasTriggered;

    private void Start()
    {
        if (settings.triggerType == TriggerType.Timer)
        {
            if (settings.timerComponent == null)
            {
                Debug.LogError("Timer trigger type selected but no Timer component assigned! 😱");
                return;
            }

            // The Timer's events array is replaced by a copy one slot longer so the hint event can
            // sit after every existing entry; for example, 3 existing events give a 4-element
            // array with the hint at index 3.
            TimedEvent[] newEvents = new TimedEvent[settings.timerComponent.events.Length + 1];
            settings.timerComponent.events.CopyTo(newEvents, 0);

            TimedEvent hintEvent = new TimedEvent
            {
                time = settings.triggerAtTime,
                unityEvent = new UnityEvent()
            };
            hintEvent.unityEvent.AddListener(TryTriggerHint);

            newEvents[newEvents.Length - 1] = hintEvent;
            settings.timerComponent.events = newEvents;
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (settings.triggerType != TriggerType.Collider) return;

        // Only the first matching tag triggers, and the break prevents a second call for the same
        // contact; an empty requiredTags array means contacts never trigger.
        foreach (string tag in settings.requiredTags)
        {
            if (other.CompareTag(tag))
            {
                TryTriggerHint();
                break;
            }
        }
    }

    public void TriggerManually()
    {
        if (settings.triggerType != TriggerType.Custom) return;
        TryTriggerHint();
    }

    private void TryTriggerHint()
    {
        // hasTriggered is set on every call, but it only blocks repeats while triggerOnce is true.
        if (settings.triggerOnce && hasTriggered) return;

        HintSystem.Instance.ShowHint(settings.hintID);
        hasTriggered = true;

        onTrigger?.Invoke();
    }

    public void ResetTrigger()
    {
        hasTriggered = false;
    }

    public enum TriggerType
    {
        Collider,
        Timer,
        Custom
    }

    [System.Serializable]
    public class TriggerSettings
    {
        public string hintID;
        public TriggerType triggerType;
        
        [Header("Timer Reference")]
        [Tooltip("Required if using Timer trigger type")]
        public Timer timerComponent;
        public float triggerAtTime;
        
        public bool triggerOnce = true;
        
        [Header("Collider Settings")]
        public string[] requiredTags = new string[] { "Player" };
    }
}
