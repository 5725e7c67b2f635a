// DefeatCutinQueue.cs
// Queue excess enemies as explode cut-ins, playing one at a time sequentially.

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays one explode cut-in at a time in request order, running BeginKillRecover on each unit after
/// its wait.
/// </summary>
public class DefeatCutinQueue : MonoBehaviour
{
    [Tooltip("Duration of each explode cut-in in seconds (should match Live2D animation length).")]
    [SerializeField] private float cutinDuration = 5f;

    public static DefeatCutinQueue Instance { get; private set; }

    private Queue<UnitsStats> _queue = new Queue<UnitsStats>();
    private bool _isPlaying = false;

    private void Awake()
    {
        // Keeps the first instance; a later duplicate destroys its whole GameObject, not only this
        // component.
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// Request to show a unit's explode cut-in. It will be queued if another is playing.
    /// </summary>
    public void RequestShowExplode(UnitsStats unit)
    {
        // Units without an explode cut-in are never queued, so their recovery is not started from
        // here.
        if (unit == null || !unit.HasExplodeCutin()) return;

        _queue.Enqueue(unit);

        // _isPlaying stays true until the loop empties, so requests during playback join the
        // current run instead of starting a second one.
        if (!_isPlaying)
            StartCoroutine(ProcessQueue());
    }

    private System.Collections.IEnumerator ProcessQueue()
    {
        _isPlaying = true;
        while (_queue.Count > 0)
        {
            UnitsStats unit = _queue.Dequeue();
            // Units destroyed while waiting in the queue are skipped without a wait.
            if (unit == null || unit.gameObject == null) continue;

            // Show the explode prefab
            unit.ShowExplodePrefab();

            // Wait for cut-in duration (uses real time, not affected by Time.timeScale)
            yield return new WaitForSecondsRealtime(cutinDuration);

            if (unit != null)
                unit.BeginKillRecover();
        }
        // If this object is disabled mid-wait the coroutine stops with this still true, and later
        // requests only queue.
        _isPlaying = false;
    }
}
