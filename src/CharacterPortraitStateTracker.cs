/*
 * Holds each character's portrait state in a singleton that is created on first use, and
 * broadcasts every change through a static event. SetState cancels any pending revert for that
 * name, stores or removes the state and raises the event. For Hurt, it also starts a realtime
 * timer that returns the character to Normal only if it is still Hurt when the timer ends.
 * GetState and HurtRevertDuration read the instance without creating it, so both fall back to
 * defaults before any SetState call.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton tracking per-character portrait state (normal, hurt, downed) for HUD portraits.
/// Broadcasts OnPortraitStateChanged when a character's state changes. Optional hurt revert: revert from Hurt to Normal after a configurable duration.
/// </summary>
public class CharacterPortraitStateTracker : MonoBehaviour
{
    public enum PortraitState { Normal, Hurt, Downed }

    private static CharacterPortraitStateTracker _instance;
    /// <summary>
    /// The first access creates a GameObject. AddComponent runs Awake, which assigns the instance,
    /// and the setter assigns it again.
    /// </summary>
    public static CharacterPortraitStateTracker Instance
    {
        get
        {
            if (_instance == null)
            {
                var go = new GameObject("CharacterPortraitStateTracker");
                _instance = go.AddComponent<CharacterPortraitStateTracker>();
            }
            return _instance;
        }
        private set => _instance = value;
    }

    [Tooltip("Duration in seconds to show Hurt expression before reverting to Normal. 0 = stay Hurt until next state change.")]
    [SerializeField] private float hurtRevertDuration = 1.5f;

    /// <summary>
    /// Normal is stored as absence: SetState removes the entry, and GetState returns Normal when
    /// the name is missing.
    /// </summary>
    private readonly Dictionary<string, PortraitState> _stateByCharacter = new Dictionary<string, PortraitState>();
    /// <summary>
    /// At most one revert timer exists per character name.
    /// </summary>
    private readonly Dictionary<string, Coroutine> _hurtRevertCoroutines = new Dictionary<string, Coroutine>();
    /// <summary>
    /// The fallback matches the field's default, so portraits time their fade the same way before
    /// the tracker exists.
    /// </summary>
    public static float HurtRevertDuration => _instance != null ? _instance.hurtRevertDuration : 1.5f;

    /// <summary>
    /// The event is static, so handlers outlive any tracker instance and subscribers must remove
    /// themselves.
    /// </summary>
    public static event Action<string, PortraitState> OnPortraitStateChanged;

    public static PortraitState GetState(string characterInternalName)
    {
        if (string.IsNullOrEmpty(characterInternalName)) return PortraitState.Normal;
        var tracker = _instance;
        if (tracker == null) return PortraitState.Normal;
        return tracker._stateByCharacter.TryGetValue(characterInternalName, out var state) ? state : PortraitState.Normal;
    }

    public static void SetState(string characterInternalName, PortraitState state)
    {
        if (string.IsNullOrEmpty(characterInternalName)) return;
        var tracker = Instance;
        if (tracker == null) return;

        // This cancels an earlier timer so it cannot revert a newer Hurt early. Example: hurt at 0
        // s and again at 1 s gives a revert at 2.5 s, not 1.5 s.
        tracker.StopHurtRevert(characterInternalName);

        if (state == PortraitState.Normal)
            tracker._stateByCharacter.Remove(characterInternalName);
        else
            tracker._stateByCharacter[characterInternalName] = state;

        // The event fires even when the state is unchanged, such as Hurt again. That is what lets
        // portraits restart their hurt effect.
        OnPortraitStateChanged?.Invoke(characterInternalName, state);

        if (state == PortraitState.Hurt && tracker.hurtRevertDuration > 0f)
            tracker.StartHurtRevert(characterInternalName);
    }

    public static void SetHurt(string characterInternalName)
    {
        if (string.IsNullOrEmpty(characterInternalName)) return;
        SetState(characterInternalName, PortraitState.Hurt);
    }

    public static void SetDowned(string characterInternalName)
    {
        if (string.IsNullOrEmpty(characterInternalName)) return;
        SetState(characterInternalName, PortraitState.Downed);
    }

    public static void SetNormal(string characterInternalName)
    {
        if (string.IsNullOrEmpty(characterInternalName)) return;
        SetState(characterInternalName, PortraitState.Normal);
    }

    private void Awake()
    {
        // A second tracker destroys its own GameObject and keeps the existing instance.
        if (_instance != null && _instance != this) { Destroy(gameObject); return; }
        _instance = this;
    }

    private void OnDestroy()
    {
        if (_instance == this) _instance = null;
    }

    private void StopHurtRevert(string characterInternalName)
    {
        // A missing entry or a null handle means there is nothing to stop.
        if (_hurtRevertCoroutines.TryGetValue(characterInternalName, out var co) && co != null)
        {
            StopCoroutine(co);
            _hurtRevertCoroutines.Remove(characterInternalName);
        }
    }

    private void StartHurtRevert(string characterInternalName)
    {
        StopHurtRevert(characterInternalName);
        _hurtRevertCoroutines[characterInternalName] = StartCoroutine(HurtRevertAfterDelay(characterInternalName));
    }

    private System.Collections.IEnumerator HurtRevertAfterDelay(string characterInternalName)
    {
        yield return new WaitForSecondsRealtime(hurtRevertDuration);
        // The entry is removed before the check so a later StopHurtRevert does not try to stop a
        // finished coroutine.
        _hurtRevertCoroutines.Remove(characterInternalName);
        // The revert happens only if the character is still Hurt. Any other state set in the
        // meantime would also have cancelled this timer through SetState.
        if (_stateByCharacter.TryGetValue(characterInternalName, out var state) && state == PortraitState.Hurt)
        {
            _stateByCharacter.Remove(characterInternalName);
            OnPortraitStateChanged?.Invoke(characterInternalName, PortraitState.Normal);
        }
    }
}
