/*
 * Keeps a rolling history of this object's position, each sample with a timestamp and the call
 * stack at that moment. DetectSuddenChanges can later scan that history and report any jump
 * between consecutive samples, along with where each was logged.
 */
using System.Collections.Generic;
using System.Diagnostics;
using UnityEngine;

public class EnhancedPositionTracker : MonoBehaviour
{
    public bool isLogging = true;
    public float logInterval = 0.02f;
    public int maxLogEntries = 500;

    private float lastLogTime;
    private Vector3 lastPosition;

    private List<PositionLog> positionLogs = new List<PositionLog>();

    void Update()
    {
        if (isLogging)
        {
            // Either condition takes a sample, so a moving object is logged every frame whatever
            // logInterval is, while a still one is logged about once per interval.
            if (Time.time - lastLogTime > logInterval || transform.position != lastPosition)
            {
                LogPosition();
                lastLogTime = Time.time;
                lastPosition = transform.position;
            }
        }
    }

    void LogPosition()
    {
        var stackTrace = new StackTrace(true).ToString(); // Capture stack trace
        positionLogs.Add(new PositionLog(Time.time, transform.position, stackTrace));

        // Once the list passes the cap, the oldest entry is dropped, so at most maxLogEntries
        // samples are kept.
        if (positionLogs.Count > maxLogEntries)
        {
            positionLogs.RemoveAt(0); // Keep the log size manageable
        }
    }

    public void DetectSuddenChanges()
    {
        for (int i = 1; i < positionLogs.Count; i++)
        {
            // Compares consecutive samples, not fixed time spans: going from (0,0,0) to (0,0.2,0)
            // is 0.2 apart, which is over the limit and warns.
            if (Vector3.Distance(positionLogs[i - 1].position, positionLogs[i].position) > 0.1f)
            {
                UnityEngine.Debug.LogWarning($"Sudden position change detected at time {positionLogs[i].time}!\n" +
                                            $"From {positionLogs[i - 1].position} to {positionLogs[i].position}\n" +
                                            $"Stack Trace:\n{positionLogs[i].stackTrace}");
            }
        }
    }

    struct PositionLog
    {
        public float time;
        public Vector3 position;
        public string stackTrace;

        public PositionLog(float t, Vector3 pos, string trace)
        {
            time = t;
            position = pos;
            stackTrace = trace;
        }
    }
}
