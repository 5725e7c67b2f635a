/*
 * Each frame compares Time.deltaTime with the previous frame's value and, when they differ, logs
 * both values, the frame number and a stack trace.
 */
using UnityEngine;

public class DeltaTimeDebugger : MonoBehaviour
{
    private float lastDeltaTime;
    
    void Update()
    {
        float currentDeltaTime = Time.deltaTime;
        if (currentDeltaTime != lastDeltaTime)
        {
            Debug.Log($"Time.deltaTime changed from {lastDeltaTime} to {currentDeltaTime} at frame {Time.frameCount}");
            Debug.Log("Stack Trace:\n" + new System.Diagnostics.StackTrace(true));
        }
        lastDeltaTime = currentDeltaTime;
    }
}
