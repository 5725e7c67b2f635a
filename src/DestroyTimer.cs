using UnityEngine;

/// <summary>
/// Attach to any prefab/GameObject.  Starts a countdown and destroys the host GameObject
/// when the timer reaches zero.
/// </summary>
public class DestroyTimer : MonoBehaviour
{
    [Tooltip("Time in seconds before the host object is destroyed.")]
    public float duration = 5f;

    [Tooltip("If true, the timer starts when this component is enabled. " +
             "If false, call StartTimer() to begin.")]
    public bool startOnEnable = true;

    float _remaining;
    bool _running;

    void OnEnable()
    {
        if (startOnEnable)
            StartTimer();
    }

    void Update()
    {
        // Without a started timer the object is never destroyed here.
        if (!_running) return;

        // Uses scaled time, so a timeScale of zero freezes the countdown.
        _remaining -= Time.deltaTime;
        if (_remaining <= 0f)
        {
            _running = false;
            Destroy(gameObject);   // Remove the object instead of just disabling
        }
    }

    /// <summary>Begin or restart the countdown.</summary>
    public void StartTimer()
    {
        // Restarting resets to the full duration rather than adding to what is left.
        _remaining = duration;
        _running = true;
    }

    /// <summary>Stop the countdown without destroying the object.</summary>
    public void StopTimer()
    {
        _running = false;
    }
}
