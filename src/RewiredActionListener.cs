/*
 * Each frame, if Start found the Rewired player for playerId, a press of the named action invokes
 * the assigned UnityEvents in array order, skipping null entries.
 */
using UnityEngine;
using UnityEngine.Events;
using Rewired;

public class RewiredActionListener : MonoBehaviour
{
    [Header("Rewired Settings")]
    public int playerId = 0;          // Player ID in Rewired
    public string actionName = "ActionName"; // Input action name
    
    [Header("Events to Trigger")]
    public UnityEvent[] events;           // List of Unity Events to invoke

    private Player player;
    
    void Start()
    {
        // Looked up only once, so changing playerId after Start has no effect.
        player = ReInput.players.GetPlayer(playerId);
        if (player == null)
        {
            Debug.LogError($"Rewired Player with ID {playerId} not found!");
        }
    }

    void Update()
    {
        if (player == null) return;

        // True only on the frame the press begins, so holding the button fires the events once.
        if (player.GetButtonDown(actionName))
        {
            TriggerEvents();
        }
    }

    private void TriggerEvents()
    {
        foreach (var unityEvent in events)
        {
            unityEvent?.Invoke();
        }
    }
}
