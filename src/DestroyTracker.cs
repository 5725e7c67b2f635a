/*
 * When its object is destroyed during play, logs an error with the object name, time, frame and
 * stack trace. It follows this with warnings listing the parent chain up to the root and each
 * component with its enabled state. It also logs every enable and disable of the object.
 */
using UnityEngine;

public class DestroyTracker : MonoBehaviour
{
    private void OnDestroy()
    {
        // Outside play mode nothing is logged.
        if (!Application.isPlaying)
            return;

        // Get stack trace
        System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace(true);

        // Create detailed error message
        string errorMessage =
            $"🚨 Object '{gameObject.name}' was destroyed!\n" +
            $"Time: {Time.time}\n" +
            $"Frame: {Time.frameCount}\n" +
            $"Stack Trace:\n{stackTrace}";

        // Log the error
        Debug.LogError(errorMessage);

        // Log state snapshot
        LogObjectHierarchy();
        LogComponents();
    }

    private void LogObjectHierarchy()
    {
        string hierarchy = "Object Hierarchy:\n";
        Transform current = transform;

        while (current != null)
        {
            // Walks upward from this object, so the first entry is this object and the last is the
            // scene root.
            hierarchy += $"└─ {current.name} (Active: {current.gameObject.activeSelf})\n";
            current = current.parent;
        }

        Debug.LogWarning(hierarchy);
    }

    private void LogComponents()
    {
        Component[] components = GetComponents<Component>();
        string componentList = "Active Components at destruction:\n";

        foreach (Component comp in components)
        {
            if (comp != null)
            {
                Behaviour behaviour = comp as Behaviour;
                // Components that are not Behaviours, such as Transform, have no enabled flag and
                // show N/A; both branches are cast to object so the conditional has a single type.
                componentList += $"└─ {comp.GetType().Name} (Enabled: {((object)behaviour != null ? (object)behaviour.enabled : "N/A")})\n";
            }
        }

        Debug.LogWarning(componentList);
    }

    private void OnEnable()
    {
        Debug.Log($"🟢 {gameObject.name} was Enabled");
    }

    private void OnDisable()
    {
        Debug.Log($"🔴 {gameObject.name} was Disabled");
    }
}
