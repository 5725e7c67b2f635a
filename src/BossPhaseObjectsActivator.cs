using System;
using UnityEngine;

/// <summary>
/// Toggles scene objects based on AdvancedBossStateMachine phase changes.
/// </summary>
public class BossPhaseObjectsActivator : MonoBehaviour
{
    [Serializable]
    public class PhaseObjectsEntry
    {
        [Tooltip("Must match the phase index in AdvancedBossStateMachine (0 = first phase, etc.).")]
        public int phaseIndex;

        [Tooltip("Objects to activate when this phase becomes active.")]
        public GameObject[] objects = Array.Empty<GameObject>();

        [Tooltip("If true, these objects are set inactive when the boss leaves this phase.")]
        public bool disableWhenPhaseEnds = true;
    }

    [SerializeField]
    private AdvancedBossStateMachine bossStateMachine;

    [SerializeField]
    private PhaseObjectsEntry[] phaseObjects = Array.Empty<PhaseObjectsEntry>();

    [SerializeField]
    [Tooltip("On Start, deactivate every object listed above, then apply the boss's current phase (only if the boss fight is active).")]
    private bool resetAllListedObjectsOnStart = true;

    private bool _subscribed;
    private int _lastPhaseIndex = -1;
    private bool _bossFightWasActive;

    private void OnEnable()
    {
        // OnEnable runs before Start, so the reference may still be unset here; Start subscribes
        // again and _subscribed prevents a double subscription.
        TrySubscribe();
    }

    private void Start()
    {
        if (bossStateMachine == null)
        {
            bossStateMachine = GetComponent<AdvancedBossStateMachine>();
        }

        TrySubscribe();

        if (resetAllListedObjectsOnStart)
        {
            SetAllListedObjectsActive(false);
        }

        // Reset so the first ApplyPhase never calls exit logic for a stale phase.
        _lastPhaseIndex = -1;
        _bossFightWasActive = IsBossFightActive();
        if (_bossFightWasActive)
        {
            ApplyPhase(bossStateMachine.CurrentPhaseIndex, true);
        }
    }

    private void Update()
    {
        if (bossStateMachine == null) return;

        bool active = IsBossFightActive();
        // Only acts on changes of fight activity; phase changes inside an active fight arrive
        // through the event, but one missed while this component was off is applied here.
        if (active == _bossFightWasActive)
        {
            if (active && bossStateMachine.CurrentPhaseIndex != _lastPhaseIndex)
            {
                ApplyPhase(bossStateMachine.CurrentPhaseIndex, false);
            }
            return;
        }

        _bossFightWasActive = active;

        if (!active)
        {
            // When the boss goes inactive every listed object is hidden, whatever
            // disableWhenPhaseEnds says.
            SetAllListedObjectsActive(false);
            _lastPhaseIndex = -1;
            return;
        }

        // Component turned off then on while boss object stayed active: restore visuals for current phase.
        ApplyPhase(bossStateMachine.CurrentPhaseIndex, true);
    }

    private void OnDisable()
    {
        Unsubscribe();
    }

    /// <summary>
    /// True when the boss behaviour is enabled and its GameObject is active in the hierarchy.
    /// Use this so deactivated boss objects do not receive phase toggles.
    /// </summary>
    private static bool IsBossFightActive(AdvancedBossStateMachine sm)
    {
        // isActiveAndEnabled is false for a disabled component or an inactive GameObject.
        return sm != null && sm.isActiveAndEnabled;
    }

    private bool IsBossFightActive()
    {
        return IsBossFightActive(bossStateMachine);
    }

    private void TrySubscribe()
    {
        if (_subscribed || bossStateMachine == null)
            return;

        bossStateMachine.OnPhaseChanged += OnBossPhaseChanged;
        _subscribed = true;
    }

    private void Unsubscribe()
    {
        if (!_subscribed || bossStateMachine == null)
            return;

        bossStateMachine.OnPhaseChanged -= OnBossPhaseChanged;
        _subscribed = false;
    }

    private void OnBossPhaseChanged(int newPhaseIndex)
    {
        if (!IsBossFightActive())
            return;

        ApplyPhase(newPhaseIndex, isInitialSync: false);
    }

    /// <summary>
    /// Call from other systems (e.g. showcase, encounter controller) if you need to force a refresh.
    /// </summary>
    public void RefreshFromBoss()
    {
        if (bossStateMachine == null)
            return;

        if (!IsBossFightActive())
        {
            SetAllListedObjectsActive(false);
            _lastPhaseIndex = -1;
            return;
        }

        ApplyPhase(bossStateMachine.CurrentPhaseIndex, false);
    }

    private void ApplyPhase(int newPhaseIndex, bool isInitialSync)
    {
        if (!IsBossFightActive())
            return;

        // Exit handling is skipped on initial sync, when no previous phase is known, and when the
        // same phase is re-applied.
        if (!isInitialSync && _lastPhaseIndex >= 0 && _lastPhaseIndex != newPhaseIndex)
        {
            OnPhaseExited(_lastPhaseIndex);
        }

        // Fresh encounter / full reset only (not mid-fight re-enable of the component)
        if (resetAllListedObjectsOnStart && isInitialSync)
        {
            SetAllListedObjectsActive(false);
        }

        // Recorded before entering so the next change exits this phase.
        _lastPhaseIndex = newPhaseIndex;
        OnPhaseEntered(newPhaseIndex);
    }

    private void OnPhaseExited(int phaseIndex)
    {
        // Several entries may share one phase index; each is handled on its own.
        foreach (PhaseObjectsEntry entry in phaseObjects)
        {
            if (entry == null || entry.phaseIndex != phaseIndex)
                continue;
            // Entries marked to stay on remain active into later phases.
            if (!entry.disableWhenPhaseEnds)
                continue;

            SetActiveOnObjects(entry.objects, false);
        }
    }

    private void OnPhaseEntered(int phaseIndex)
    {
        foreach (PhaseObjectsEntry entry in phaseObjects)
        {
            if (entry == null || entry.phaseIndex != phaseIndex)
                continue;

            SetActiveOnObjects(entry.objects, true);
        }
    }

    private void SetAllListedObjectsActive(bool active)
    {
        foreach (PhaseObjectsEntry entry in phaseObjects)
        {
            if (entry == null)
                continue;
            SetActiveOnObjects(entry.objects, active);
        }
    }

    private static void SetActiveOnObjects(GameObject[] targets, bool active)
    {
        if (targets == null)
            return;

        foreach (GameObject obj in targets)
        {
            // Destroyed or unassigned slots are skipped.
            if (obj != null)
            {
                obj.SetActive(active);
            }
        }
    }
}
