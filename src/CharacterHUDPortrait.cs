/*
 * Shows one character's HUD portrait in the state the portrait tracker holds for it: normal, hurt
 * or downed. SetCharacter binds a name, subscribes to the tracker's static change event and
 * applies the current state, and OnEnable repeats this because OnDisable unsubscribes. Each state
 * switches child objects on or off. Hurt also tints every child Image red. It then starts a
 * coroutine that fades the tint back to white over the tracker's revert duration while shaking the
 * root sideways. The coroutine handle and the saved rest position are shared, so any new state
 * first stops the effect and restores that position.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the Players HUD subcanvas per-character portrait root. When this character's state changes (hurt, downed, normal),
/// toggles child objects. Optional hurt shake: horizontal shake with diminishing intensity when hurt.
/// </summary>
public class CharacterHUDPortrait : MonoBehaviour
{
    /// <summary>
    /// Any of these left empty is filled by name lookup in ResolveTransformsIfNeeded; a field set
    /// in the Inspector is never replaced.
    /// </summary>
    [Tooltip("Optional. If left empty, will try to find by name 'Normal', 'Hurt', 'Downed', 'Normal Frame' in children.")]
    [SerializeField] private Transform normalObject;
    [SerializeField] private Transform hurtObject;
    [SerializeField] private Transform downedObject;
    [Tooltip("Optional. Disabled when character is downed, re-enabled when character revives.")]
    [SerializeField] private Transform normalFrameObject;
    [Tooltip("Max horizontal shake offset in pixels when hurt. Diminishes over the hurt duration.")]
    [SerializeField] private float hurtShakeIntensity = 8f;

    /// <summary>
    /// An empty name means unbound: Subscribe refuses it, and GetState returns Normal for it.
    /// </summary>
    private string _boundCharacterName;
    /// <summary>
    /// Guards against adding the handler twice, which would make each change apply twice.
    /// </summary>
    private bool _subscribed;
    private Coroutine _hurtFadeCoroutine;
    /// <summary>
    /// Set when a hurt routine starts, so RestoreShakePosition does nothing before the first hurt
    /// effect.
    /// </summary>
    private RectTransform _shakeRect;
    private Vector2 _shakeOriginalAnchoredPos;

    private static readonly Color ColorWhite = Color.white;
    private static readonly Color ColorRed = Color.red;

    /// <summary>
    /// Call after instantiating this prefab to bind it to a specific character. Resolves child transforms if not set in Inspector, subscribes to state changes, and applies current state.
    /// </summary>
    public void SetCharacter(string characterInternalName)
    {
        // Dropping the old subscription first lets Subscribe add exactly one handler for the new
        // binding.
        Unsubscribe();
        // A null name becomes empty, so the portrait stays unsubscribed but still applies Normal
        // below.
        _boundCharacterName = characterInternalName ?? string.Empty;
        ResolveTransformsIfNeeded();
        Subscribe();
        // The event reports only changes, so the current state must be applied now or the portrait
        // would show stale objects until the next change.
        ApplyState(CharacterPortraitStateTracker.GetState(_boundCharacterName), true);
    }

    private void OnEnable()
    {
        // Changes that happened while disabled were missed because OnDisable unsubscribed, so the
        // state is read again and reapplied here.
        if (!string.IsNullOrEmpty(_boundCharacterName))
        {
            ResolveTransformsIfNeeded();
            Subscribe();
            ApplyState(CharacterPortraitStateTracker.GetState(_boundCharacterName), true);
        }
    }

    private void OnDisable()
    {
        // Passes false to ApplyState so no hurt routine is started while the object is being
        // disabled. A Hurt portrait is left fully red with no shake.
        StopHurtVisualRoutineAndSync();
        Unsubscribe();
    }

    private void ResolveTransformsIfNeeded()
    {
        if (normalObject == null) normalObject = FindChildByName("Normal");
        if (hurtObject == null) hurtObject = FindChildByName("Hurt");
        if (downedObject == null) downedObject = FindChildByName("Downed");
        if (normalFrameObject == null) normalFrameObject = FindChildByName("Normal Frame");
    }

    private Transform FindChildByName(string name)
    {
        // The search includes inactive children and this root object. The first name match in
        // hierarchy order wins.
        var transforms = GetComponentsInChildren<Transform>(true);
        foreach (var t in transforms)
        {
            if (t.name == name) return t;
        }
        return null;
    }

    private void Subscribe()
    {
        if (_subscribed || string.IsNullOrEmpty(_boundCharacterName)) return;
        CharacterPortraitStateTracker.OnPortraitStateChanged += OnPortraitStateChanged;
        _subscribed = true;
    }

    private void Unsubscribe()
    {
        if (!_subscribed) return;
        CharacterPortraitStateTracker.OnPortraitStateChanged -= OnPortraitStateChanged;
        _subscribed = false;
    }

    private void OnPortraitStateChanged(string characterInternalName, CharacterPortraitStateTracker.PortraitState state)
    {
        // The event fires for every character, so updates for other names are ignored.
        if (characterInternalName != _boundCharacterName) return;
        ApplyState(state, true);
    }

    private void ApplyState(CharacterPortraitStateTracker.PortraitState state, bool startHurtFadeRoutine)
    {
        bool showNormal = state == CharacterPortraitStateTracker.PortraitState.Normal;
        bool showHurt = state == CharacterPortraitStateTracker.PortraitState.Hurt;
        bool showDowned = state == CharacterPortraitStateTracker.PortraitState.Downed;

        // A running effect is stopped and the root put back first, so a repeated Hurt restarts
        // from full red and full shake rather than stacking offsets.
        if (_hurtFadeCoroutine != null)
        {
            StopCoroutine(_hurtFadeCoroutine);
            _hurtFadeCoroutine = null;
            RestoreShakePosition();
        }

        if (showHurt)
        {
            SetImageColors(ColorRed);
            // Without a tracker instance this is the 1.5 s fallback. A zero duration leaves the
            // portrait red with no fade or shake until the state changes.
            float duration = CharacterPortraitStateTracker.HurtRevertDuration;
            if (duration > 0f && startHurtFadeRoutine)
                _hurtFadeCoroutine = StartCoroutine(HurtEffectRoutine(duration));
        }
        else
        {
            SetImageColors(ColorWhite);
            RestoreShakePosition();
        }

        SetActive(normalObject, showNormal);
        // When there is no downed object, the hurt object stands in for the downed state.
        SetActive(hurtObject, showHurt || (showDowned && downedObject == null));
        SetActive(downedObject, showDowned);
        // The frame is hidden only while downed; hurt keeps it visible.
        SetActive(normalFrameObject, !showDowned);
    }
    private void StopHurtVisualRoutineAndSync()
    {
        if (_hurtFadeCoroutine != null)
        {
            StopCoroutine(_hurtFadeCoroutine);
            _hurtFadeCoroutine = null;
        }
        RestoreShakePosition();
        if (!string.IsNullOrEmpty(_boundCharacterName))
            ApplyState(CharacterPortraitStateTracker.GetState(_boundCharacterName), false);
        else
        {
            RestoreShakePosition();
            SetImageColors(ColorWhite);
        }
    }

    /// <summary>
    /// This covers inactive Images too and overwrites any tint they had with the plain colour.
    /// </summary>
    private void SetImageColors(Color color)
    {
        var images = GetComponentsInChildren<Image>(true);
        foreach (var img in images)
        {
            img.color = color;
        }
    }

    private void RestoreShakePosition()
    {
        if (_shakeRect != null)
        {
            _shakeRect.anchoredPosition = _shakeOriginalAnchoredPos;
        }
    }

    /// <summary>
    /// Fades all child Images from red to white and shakes the root along x, using unscaled time so
    /// it still runs while the game is paused. Example with intensity 8 and duration 1.5: at 0.75
    /// s, t = 0.5, the colour is (1, 0.5, 0.5), and the offset is random in ±4 px.
    /// </summary>
    private System.Collections.IEnumerator HurtEffectRoutine(float duration)
    {
        var images = GetComponentsInChildren<Image>(true);
        if (transform is RectTransform rt)
        {
            _shakeRect = rt;
            // ApplyState has already restored the shake position before starting this routine, so
            // the position captured here is the rest position rather than a shaken one.
            _shakeOriginalAnchoredPos = rt.anchoredPosition;
        }
        else
        {
            _shakeRect = null;
        }

        // When there are no Images and no RectTransform there is nothing to animate, so the handle
        // is cleared and the routine ends at once.
        if ((images == null || images.Length == 0) && _shakeRect == null)
        {
            _hurtFadeCoroutine = null;
            yield break;
        }

        float elapsed = 0f;
        while (elapsed < duration)
        {
            elapsed += Time.unscaledDeltaTime;
            float t = Mathf.Clamp01(elapsed / duration);

            if (images != null)
            {
                Color c = Color.Lerp(ColorRed, ColorWhite, t);
                for (int i = 0; i < images.Length; i++)
                {
                    if (images[i] != null) images[i].color = c;
                }
            }

            if (_shakeRect != null && hurtShakeIntensity > 0f)
            {
                // Shake amplitude falls linearly to zero as t reaches 1.
                float magnitude = hurtShakeIntensity * (1f - t);
                float offsetX = Random.Range(-magnitude, magnitude);
                _shakeRect.anchoredPosition = _shakeOriginalAnchoredPos + new Vector2(offsetX, 0f);
            }

            yield return null;
        }

        // This sets exact white and the rest position, because the final frame's t may have left a
        // small offset.
        SetImageColors(ColorWhite);
        RestoreShakePosition();
        _hurtFadeCoroutine = null;
    }

    private static void SetActive(Transform t, bool active)
    {
        // The object is toggled only when its state differs, which avoids redundant enable and
        // disable callbacks.
        if (t != null && t.gameObject.activeSelf != active) t.gameObject.SetActive(active);
    }
}
