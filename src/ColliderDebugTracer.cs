using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Utility class to trace the enabled state of any Collider2D on a GameObject.
/// Useful for debugging mysterious collider state changes.
/// </summary>
public class ColliderDebugTracer : MonoBehaviour
{
    [Header("Debug Settings")]
    [SerializeField] private bool logToFile = false;
    [SerializeField] private string logFileName = "collider_trace.txt";
    private float checkInterval = 0.1f;

    private Collider2D targetCollider;
    private bool lastState;

    void Start()
    {
        // Get the collider on this object
        targetCollider = GetComponent<Collider2D>();
        
        if (targetCollider == null)
        {
            // No coroutine starts without a collider, so nothing is traced on this object.
            Debug.LogError("❌ No Collider2D found on this object!");
            return;
        }

        // Store initial state
        lastState = targetCollider.enabled;
        StartCoroutine(TraceColliderState());
        
        // Log initial state
        Debug.Log($"🔍 Initial collider state: {lastState}\nStack trace:\n{System.Environment.StackTrace}");
    }

    IEnumerator TraceColliderState()
    {
        while (true)
        {
            // Check if state changed
            if (targetCollider.enabled != lastState)
            {
                // Get stack trace at the moment of change
                string stackTrace = System.Environment.StackTrace;

                // Log the change with context
                string logMessage = 
                    $"⚡ Collider state changed from {lastState} to {targetCollider.enabled}\n" +
                    $"Time: {Time.time}\n" +
                    $"Frame: {Time.frameCount}\n" +
                    $"Stack Trace:\n{stackTrace}\n" +
                    $"Active MonoBehaviours:\n{ListActiveScripts()}";

                Debug.Log(logMessage);

                // Optionally log to file
                if (logToFile)
                {
                    // Written under Application.dataPath, which in a built player may not be
                    // writable; the append then throws and ends the coroutine.
                    File.AppendAllText(
                        Path.Combine(Application.dataPath, logFileName), 
                        logMessage + "\n-------------------\n"
                    );
                }

                lastState = targetCollider.enabled;
            }
            
            yield return new WaitForSeconds(checkInterval);
        }
    }

    // Helper to list active MonoBehaviours in scene
    string ListActiveScripts()
    {
        // Scans every MonoBehaviour in the scene and builds the string by concatenation, so each
        // logged change costs time proportional to the scene size.
        MonoBehaviour[] scripts = FindObjectsOfType<MonoBehaviour>();
        string result = "";
        foreach (var script in scripts)
        {
            if (script.enabled)
            {
                result += $"- {script.GetType().Name} on {script.gameObject.name}\n";
            }
        }
        return result;
    }

    // Log collider changes made in the inspector
    void OnValidate()
    {
        // OnValidate can run in the editor before Start, when targetCollider is still null, so
        // inspector edits are only reported after play has begun.
        if (targetCollider != null)
        {
            Debug.Log($"🔧 Collider manually changed in inspector to: {targetCollider.enabled}");
        }
    }
}
