using UnityEngine;

public class MakeSureItStartPlease : MonoBehaviour
{
    [Header("Timescale Settings")]
    [SerializeField]
    private float targetTimescale = 1f;

    /// <summary>
    /// Runs in Awake so the time scale is set before any Start in the scene.
    /// </summary>
    private void Awake()
    {
        // Set timescale immediately when this object awakens
        Time.timeScale = targetTimescale;
        Debug.Log($"[MakeSureItStartPlease] Timescale set to {Time.timeScale}");
    }

    private void Start()
    {
        // Monitor and maintain timescale between scenes
        if (Time.timeScale != targetTimescale)
        {
            Time.timeScale = targetTimescale;
            Debug.LogWarning($"[MakeSureItStartPlease] Timescale was modified, reset to {targetTimescale}");
        }
    }
}
