using System;
using UnityEngine;
using Naninovel;

/// <summary>
/// Custom Naninovel command to trigger events on a GameObject with CustomEventTrigger
/// Usage: @triggerEvent ObjectName [index:N] [delay:N] [wait:true]
/// Examples:
///   @triggerEvent MyCharacter           - Trigger all events on the object
///   @triggerEvent MyCharacter index:2   - Trigger only the third event
///   @triggerEvent MyCharacter delay:2   - Trigger all events after 2 seconds
/// </summary>
[CommandAlias("triggerEvent")]
public class NaniEvent : Command
{
    /// <summary>
    /// GameObject.Find matches only active objects by name, and the first match wins if several
    /// share the name.
    /// </summary>
    [ParameterAlias(NamelessParameterAlias)]
    public StringParameter ObjectName;

    /// <summary>
    /// A negative index, including the default -1, triggers every event; 0 or more triggers just
    /// that one.
    /// </summary>
    [ParameterAlias("index")]
    public IntegerParameter EventIndex = -1;

    [ParameterAlias("delay")]
    public DecimalParameter Delay = 0f;
    
    [ParameterAlias("wait")]
    public BooleanParameter WaitForDelay = false;

    public override async UniTask ExecuteAsync(AsyncToken asyncToken = default)
    {
        // Validate object name
        if (string.IsNullOrWhiteSpace(ObjectName))
        {
            Debug.LogError("❌ Object name is not provided for the `triggerEvent` command.");
            return;
        }

        // Find the GameObject
        var targetObject = GameObject.Find(ObjectName);
        if (targetObject == null)
        {
            Debug.LogError($"❌ GameObject '{ObjectName}' not found in the scene!");
            return;
        }

        // Get the CustomEventTrigger component
        var eventTrigger = targetObject.GetComponent<CustomEventTrigger>();
        if (eventTrigger == null)
        {
            Debug.LogError($"❌ CustomEventTrigger component not found on '{ObjectName}'!");
            return;
        }

        // Handle delay
        float delayAmount = Delay;
        bool shouldWait = WaitForDelay;
        
        // With wait the script pauses and cancellation stops the trigger; without wait and with a
        // positive delay, the trigger's own delay runs while the script continues at once.
        if (shouldWait && delayAmount > 0)
        {
            // Wait for the delay to complete before triggering
            await UniTask.Delay(TimeSpan.FromSeconds(delayAmount), cancellationToken: asyncToken.CancellationToken);
            TriggerEvent(eventTrigger, EventIndex);
        }
        else if (delayAmount > 0)
        {
            // Fire and forget delayed trigger; a negative index triggers every event, as it does
            // without a delay.
            if (EventIndex < 0)
            {
                eventTrigger.Invoke(nameof(CustomEventTrigger.TriggerAllEvents), delayAmount);
            }
            else
            {
                eventTrigger.TriggerEventWithDelay(EventIndex, delayAmount);
            }
        }
        else
        {
            // Immediate trigger (original behavior)
            TriggerEvent(eventTrigger, EventIndex);
        }
    }
    
    /// <summary>
    /// Logs ObjectName from the command instance, so the log shows the name given in the script.
    /// </summary>
    private void TriggerEvent(CustomEventTrigger trigger, int index)
    {
        if (index < 0)
        {
            Debug.Log($"🎯 Triggering all events on '{ObjectName}'");
            trigger.TriggerAllEvents();
        }
        else
        {
            Debug.Log($"🎯 Triggering event index {index} on '{ObjectName}'");
            trigger.TriggerEvent(index);
        }
    }
}
