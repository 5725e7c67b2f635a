/*
 * Makes every enabled guarded button non-interactable for a cooldown whenever any one of them is
 * clicked, then turns them back on. All instances share static state: a registry of enabled
 * guards, the buttons switched off by the last click, a pending re-enable flag, and two hidden
 * persistent helpers. One helper runs the delayed re-enable, and the other re-enables the snapshot
 * every ten seconds. Delays use unscaled time, so they still pass when Time.timeScale is zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Impairs all registered transition buttons for a configurable cooldown whenever one of them is clicked.
/// Add this component to every button that triggers a screen transition that should block input until the transition completes.
/// </summary>
[RequireComponent(typeof(Button))]
public class TransitionButtonGuard : MonoBehaviour
{
    [Tooltip("Duration in seconds during which all guarded buttons are non-interactable. Use the same value on all instances for a global cooldown.")]
    [SerializeField]
    private float downtime = 1f;

    public float Downtime => downtime;

    /// <summary>
    /// Global cooldown duration. Used when the component's Downtime is 0 (unset).
    /// Set from a manager or config to drive all guarded buttons uniformly.
    /// </summary>
    public static float GlobalDowntime { get; set; } = 1f;

    /// <summary>
    /// Holds only enabled guards: OnEnable adds and OnDisable removes, so buttons on inactive
    /// objects are not locked by a click.
    /// </summary>
    private static readonly List<TransitionButtonGuard> Instances = new List<TransitionButtonGuard>();
    private Button button;
    private static bool reenableScheduled;
    private static List<Button> disabledButtonsSnapshot;
    private static TransitionButtonGuardRunner runner;
    private static TransitionButtonGuardSafety safety;

    private void Awake()
    {
        button = GetComponent<Button>();
        if (button == null) return;
        button.onClick.AddListener(OnGuardedClick);
    }

    private void OnEnable()
    {
        if (!Instances.Contains(this))
        {
            Instances.Add(this);
        }

        GetOrCreateSafety().EnsureRunning();

        // A non-interactable button is turned back on unless a re-enable is still pending. When no
        // runner exists, no re-enable can be pending, so the flag is cleared first.
        if (button != null && !button.interactable)
        {
            if (runner == null)
            {
                reenableScheduled = false;
                button.interactable = true;
            }
            else if (!reenableScheduled)
            {
                button.interactable = true;
            }
        }
    }

    private void OnDisable()
    {
        Instances.Remove(this);
    }

    private void OnDestroy()
    {
        if (button != null)
        {
            button.onClick.RemoveListener(OnGuardedClick);
        }
    }

    private void OnGuardedClick()
    {
        // The instance value wins when it is positive. For example, downtime 0 with GlobalDowntime
        // 1.5 gives 1.5, and both at 0 make the click do nothing.
        float effectiveDowntime = (downtime > 0f) ? downtime : GlobalDowntime;
        if (effectiveDowntime <= 0f)
        {
            return;
        }

        if (disabledButtonsSnapshot == null)
        {
            disabledButtonsSnapshot = new List<Button>();
        }
        disabledButtonsSnapshot.Clear();

        foreach (TransitionButtonGuard guard in Instances)
        {
            if (guard != null && guard.button != null)
            {
                guard.button.interactable = false;
                disabledButtonsSnapshot.Add(guard.button);
            }
        }

        // Only one delayed re-enable is queued at a time; a click during a pending cooldown
        // rebuilds the snapshot but keeps the first timer.
        if (!reenableScheduled)
        {
            reenableScheduled = true;
            GetOrCreateRunner().RunReenableAfterDelay(effectiveDowntime);
        }

        GetOrCreateSafety().EnsureRunning();
    }

    private static TransitionButtonGuardRunner GetOrCreateRunner()
    {
        if (runner != null)
        {
            return runner;
        }

        GameObject obj = new GameObject("TransitionButtonGuardRunner");
        // Hidden, unsaved and kept across scene loads, so the coroutine survives a scene
        // transition that the click starts.
        obj.hideFlags = HideFlags.HideAndDontSave;
        DontDestroyOnLoad(obj);
        runner = obj.AddComponent<TransitionButtonGuardRunner>();
        return runner;
    }

    private static TransitionButtonGuardSafety GetOrCreateSafety()
    {
        if (safety != null)
        {
            return safety;
        }

        GameObject obj = new GameObject("TransitionButtonGuardSafety");
        obj.hideFlags = HideFlags.HideAndDontSave;
        DontDestroyOnLoad(obj);
        safety = obj.AddComponent<TransitionButtonGuardSafety>();
        return safety;
    }

    /// <summary>
    /// Also called by the safety loop every ten seconds, so a tick that falls inside a cooldown
    /// ends it early and clears the pending flag.
    /// </summary>
    internal static void ReenableButtons()
    {
        reenableScheduled = false;
        if (disabledButtonsSnapshot == null) return;

        foreach (Button b in disabledButtonsSnapshot)
        {
            if (b != null)
            {
                b.interactable = true;
            }
        }
        disabledButtonsSnapshot.Clear();
    }

    private class TransitionButtonGuardRunner : MonoBehaviour
    {
        public void RunReenableAfterDelay(float delay)
        {
            StartCoroutine(ReenableAfterDelay(delay));
        }

        private IEnumerator ReenableAfterDelay(float delay)
        {
            yield return new WaitForSecondsRealtime(delay);
            ReenableButtons();
        }

        private void OnDestroy()
        {
            // If the runner is destroyed before its delay ends, the locked buttons are still
            // released.
            ReenableButtons();
        }
    }

    private class TransitionButtonGuardSafety : MonoBehaviour
    {
        private const float SafetyIntervalSeconds = 10f;
        private Coroutine loop;

        public void EnsureRunning()
        {
            // Starts the loop only once; later calls from OnEnable and from clicks do nothing.
            if (loop != null) return;
            loop = StartCoroutine(SafetyLoop());
        }

        private IEnumerator SafetyLoop()
        {
            while (true)
            {
                yield return new WaitForSecondsRealtime(SafetyIntervalSeconds);
                ReenableButtons();
            }
        }
    }
}
