/*
 * Keeps one sprite graphic, a UI Image or a SpriteRenderer, matched to safe mode, which comes from
 * SafeModeManager.Instance or, without one, from SettingsSaver.LoadSafeMode. Awake and OnEnable
 * find the components, capture the unsafe sprite in Always mode and apply the current state. The
 * SafeModeChanged event then reapplies with the new value. LateUpdate runs a throttled null-sprite
 * repair each frame and, in Match mode while safe mode is on, checks the sprite again. Two fields
 * carry state between these paths: _resolvedUnsafeSprite says what Always mode restores, and
 * _conditionalReplacementApplied records that Match mode swapped in the replacement, so turning
 * safe mode off can put the target back.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// UI image and/or SpriteRenderer swap when safe mode is on — including a gameplay scene loaded
/// in-session. Subscribes to <see cref="SafeModeManager.SafeModeChanged"/> and re-checks on enable.
/// Uses a single sprite assignment per Apply call (no Image+SR double write).
/// Debugging: enable <see cref="logMatchModeDiagnostics"/> for throttled LateUpdate logs and visible
/// replacement-name checks. If nothing matches, confirm sprite names (not texture/atlas alone) match —
/// the component compares Sprite.name when resolving Match mode.
/// </summary>
[DisallowMultipleComponent]
public class SafeModeSpriteRendererSwap : MonoBehaviour
{
    public enum SwapBehavior
    {
        [Tooltip("While safe mode is on, always use the safe-mode sprite.")]
        AlwaysReplaceWhenSafeMode,
        [Tooltip("While safe mode is on, only swap if the renderer sprite matches Target Sprite (by name). Re-evaluates every frame in LateUpdate while safe mode is on.")]
        ReplaceOnlyWhenSpriteMatchesTarget
    }

    [SerializeField] private SwapBehavior swapBehavior = SwapBehavior.AlwaysReplaceWhenSafeMode;

    [Tooltip("Optional. If empty, resolved from this GameObject.")]
    [SerializeField] private SpriteRenderer spriteRenderer;

    [Tooltip("Optional UI Image. Auto-finds on this GameObject; drag from a child if the Image is not on the same object. When an Image is used, Image.sprite is read/written (not SpriteRenderer).")]
    [SerializeField] private Image uiImage;

    [Tooltip("If both Image and SpriteRenderer are on this object, turn on to drive SpriteRenderer instead of Image.")]
    [SerializeField] private bool preferSpriteRendererWhenBothPresent;

    [Header("Always replace mode")]
    [SerializeField] private Sprite spriteWhenSafeModeOn;
    [Tooltip("Optional. If empty, the sprite already on the graphic when this runs is used when safe mode is off.")]
    [SerializeField] private Sprite spriteWhenSafeModeOff;

    [Header("Match target mode (safe mode only)")]
    [SerializeField] private Sprite targetSprite;
    [SerializeField] private Sprite replacementSprite;

    [Header("Failsafe")]
    [Tooltip("If the graphic's sprite becomes null (e.g. load order, pooling, or a missed unsafe capture), re-apply the expected sprite every N frames. 0 disables.")]
    [SerializeField] private int healNullSpriteEveryNFrames = 30;

    [Tooltip("Logs why match mode runs or skips (throttled heartbeat while safe mode is on). Turn off after diagnosing.")]
    [SerializeField] private bool logMatchModeDiagnostics;

    /// <summary>
    /// Sprite restored in Always mode when spriteWhenSafeModeOff is empty; both writers refuse to
    /// store spriteWhenSafeModeOn unless it is the explicit off sprite.
    /// </summary>
    private Sprite _resolvedUnsafeSprite;
    /// <summary>
    /// True once Match mode has seen the target or the replacement on the graphic. Cleared when
    /// another sprite shows up, when the sprite is null and the flag was already off, when safe
    /// mode turns off, and by any Always-mode Apply.
    /// </summary>
    private bool _conditionalReplacementApplied;
    /// <summary>
    /// With -1 the first heartbeat fires only once frameCount reaches 44, since frameCount - (-1)
    /// must be at least 45.
    /// </summary>
    private int _lastLoggedSafeModeFrame = -1;
    /// <summary>
    /// -999 makes the first 30-frame check pass at once, because frameCount + 999 is always at
    /// least 30.
    /// </summary>
    private int _lastReplacementAssignLogFrame = -999;
    /// <summary>
    /// -999 lets the first repair run right away for any N up to 999 plus the current frame count.
    /// </summary>
    private int _lastNullHealFrame = -999;

    private void Reset()
    {
        // Reset runs only in the editor when the component is added or reset; it pre-fills both
        // references from this GameObject.
        spriteRenderer = GetComponent<SpriteRenderer>();
        uiImage = GetComponent<Image>();
    }

    private void Awake()
    {
        EnsureGraphicComponents();
        // The unsafe sprite must be captured before Apply can overwrite the graphic with the safe
        // sprite, or the original would be lost.
        if (swapBehavior == SwapBehavior.AlwaysReplaceWhenSafeMode)
        {
            ResolveUnsafeSpriteReference();
        }

        // On first activation OnEnable follows Awake and applies again; the repeat uses the same
        // state and writes the same sprite.
        ApplyForCurrentSafeMode();
    }

    private void OnEnable()
    {
        EnsureGraphicComponents();
        if (swapBehavior == SwapBehavior.AlwaysReplaceWhenSafeMode)
        {
            ResolveUnsafeSpriteReference();
        }

        ApplyForCurrentSafeMode();
        // Subscribing after the first apply means the current state is already shown when events
        // start. The handler is removed in OnDisable so a disabled or destroyed component gets no
        // more calls from this static event.
        SafeModeManager.SafeModeChanged += OnSafeModeChanged;
    }

    private void OnDisable()
    {
        SafeModeManager.SafeModeChanged -= OnSafeModeChanged;
    }

    private void OnSafeModeChanged(bool safeModeOn)
    {
        LogMatch(
            $"SafeModeChanged event -> safeModeOn={safeModeOn} (behavior={swapBehavior})");
        Apply(safeModeOn);
    }

    private void LateUpdate()
    {
        // The repair runs in both behaviors and whether safe mode is on or off; the Match-mode
        // checks come after it.
        TryHealNullSpriteThrottled();

        if (swapBehavior != SwapBehavior.ReplaceOnlyWhenSpriteMatchesTarget)
        {
            return;
        }

        // Match mode changes nothing here while safe mode is off; restoring the target happens
        // only in ApplyConditional.
        if (!IsSafeModeActive())
        {
            return;
        }

        EnsureGraphicComponents();
        // With no graphic or a missing target or replacement, Match mode cannot compare or swap,
        // so it only logs.
        if (!HasSpriteGraphic() || targetSprite == null || replacementSprite == null)
        {
            if (logMatchModeDiagnostics && ShouldLogHeartbeat())
            {
                LogMatch(
                    $"LateUpdate skip: hasGraphic={HasSpriteGraphic()} targetNull={targetSprite == null} replacementNull={replacementSprite == null} " +
                    $"imageSprite={DescribeSprite(GetImageSprite())} srSprite={DescribeSprite(GetSpriteRendererSprite())}");
            }

            return;
        }

        if (logMatchModeDiagnostics && ShouldLogHeartbeat())
        {
            Sprite curr = GetCurrentSprite();
            bool nameEquals = curr != null && SpriteNameEquals(curr, targetSprite);
            LogMatch(
                $"LateUpdate heartbeat safeMode={IsSafeModeActive()} source={DescribeActiveSpriteSource()} " +
                $"currentSprite='{DescribeSprite(curr)}' targetRef='{DescribeSprite(targetSprite)}' replacementRef='{DescribeSprite(replacementSprite)}' " +
                $"nameEqualsTarget={nameEquals} replacementAppliedFlag={_conditionalReplacementApplied}");
        }

        // LateUpdate runs after Update and animation evaluation, so a sprite set this frame by
        // those is seen and replaced before rendering.
        EvaluateConditionalWhileSafeModeOn(GetCurrentSprite());
    }

    private void EnsureGraphicComponents()
    {
        if (uiImage == null)
        {
            uiImage = GetComponent<Image>();
        }

        if (spriteRenderer == null)
        {
            spriteRenderer = GetComponent<SpriteRenderer>();
        }
    }

    private bool HasSpriteGraphic()
    {
        return uiImage != null || spriteRenderer != null;
    }

    /// <summary>
    /// Picks the graphic to read and write. With only an Image it is the Image. With only a
    /// SpriteRenderer, or with neither, it returns false. With both, it uses the Image unless
    /// preferSpriteRendererWhenBothPresent is set.
    /// </summary>
    private bool UsesImageForSprite()
    {
        bool img = uiImage != null;
        bool sr = spriteRenderer != null;
        if (img && sr)
        {
            return !preferSpriteRendererWhenBothPresent;
        }

        return img;
    }

    private Sprite GetImageSprite()
    {
        return uiImage != null ? uiImage.sprite : null;
    }

    private Sprite GetSpriteRendererSprite()
    {
        return spriteRenderer != null ? spriteRenderer.sprite : null;
    }

    private Sprite GetCurrentSprite()
    {
        return UsesImageForSprite() ? GetImageSprite() : GetSpriteRendererSprite();
    }

    /// <summary>
    /// Reads a sprite from the active draw path, or (if unset) the other component so unsafe capture
    /// still works when the asset lives on SpriteRenderer while this object also has an Image, or vice versa.
    /// </summary>
    private Sprite GetSpriteCoalescedAcrossGraphics()
    {
        if (UsesImageForSprite())
        {
            return GetImageSprite() ?? GetSpriteRendererSprite();
        }

        return GetSpriteRendererSprite() ?? GetImageSprite();
    }

    /// <summary>
    /// With neither component present this writes nothing, because the SpriteRenderer branch is
    /// null-checked.
    /// </summary>
    private void SetCurrentSprite(Sprite sprite)
    {
        if (UsesImageForSprite())
        {
            uiImage.sprite = sprite;
        }
        else if (spriteRenderer != null)
        {
            spriteRenderer.sprite = sprite;
        }
    }

    private string DescribeActiveSpriteSource()
    {
        if (!HasSpriteGraphic())
        {
            return "None";
        }

        return UsesImageForSprite() ? "Image" : "SpriteRenderer";
    }

    /// <summary>
    /// An explicit off sprite always wins. Otherwise, in safe mode only the active graphic is read,
    /// and when safe mode is off the other graphic is tried too. A null result, or one equal to
    /// spriteWhenSafeModeOn (already swapped), leaves the cache as it was, so an earlier capture
    /// survives.
    /// </summary>
    private void ResolveUnsafeSpriteReference()
    {
        if (spriteWhenSafeModeOff != null)
        {
            _resolvedUnsafeSprite = spriteWhenSafeModeOff;
            return;
        }

        Sprite sceneSprite = IsSafeModeActive()
            ? GetCurrentSprite()
            : GetSpriteCoalescedAcrossGraphics();
        if (sceneSprite != null && sceneSprite != spriteWhenSafeModeOn)
        {
            _resolvedUnsafeSprite = sceneSprite;
        }
    }

    /// <summary>
    /// So turning safe mode OFF after ON still restores the original when the graphic is correct.
    /// </summary>
    private void RefreshUnsafeSpriteCacheFromGraphicIfApplicable()
    {
        // Only Always mode with safe mode off refreshes the cache, because only then should the
        // graphic show the unsafe sprite. If another script sets sprite X while safe mode is off,
        // X is cached and is restored the next time safe mode turns off.
        if (swapBehavior != SwapBehavior.AlwaysReplaceWhenSafeMode)
        {
            return;
        }

        if (IsSafeModeActive())
        {
            return;
        }

        if (spriteWhenSafeModeOff != null)
        {
            _resolvedUnsafeSprite = spriteWhenSafeModeOff;
            return;
        }

        Sprite s = GetSpriteCoalescedAcrossGraphics();
        if (s == null)
        {
            return;
        }

        if (spriteWhenSafeModeOn != null && s == spriteWhenSafeModeOn)
        {
            return;
        }

        _resolvedUnsafeSprite = s;
    }

    /// <summary>
    /// Throttled to one check every N frames: with N = 30 and a last check at frame 100, the next
    /// runs at frame 130. When either graphic holds a sprite, only a null active sprite is filled
    /// in. When neither holds one, the mode decides the sprite written.
    /// </summary>
    private void TryHealNullSpriteThrottled()
    {
        if (healNullSpriteEveryNFrames <= 0)
        {
            return;
        }

        if (Time.frameCount - _lastNullHealFrame < healNullSpriteEveryNFrames)
        {
            return;
        }

        _lastNullHealFrame = Time.frameCount;

        EnsureGraphicComponents();
        if (!HasSpriteGraphic())
        {
            return;
        }

        bool safe = IsSafeModeActive();
        Sprite unionSprite = GetSpriteCoalescedAcrossGraphics();
        if (unionSprite != null)
        {
            // e.g. stale component wiring left one of two renderers null while the other still holds the unsafe asset
            if (swapBehavior == SwapBehavior.AlwaysReplaceWhenSafeMode && !safe)
            {
                RefreshUnsafeSpriteCacheFromGraphicIfApplicable();
            }

            if (GetCurrentSprite() == null)
            {
                // A null active sprite beside a non-null coalesced one means the sprite sits on
                // the other graphic; with safe mode off it is copied to the active one.
                if (!safe && uiImage != null && spriteRenderer != null)
                {
                    SetCurrentSprite(unionSprite);
                }
                else if (safe && swapBehavior == SwapBehavior.AlwaysReplaceWhenSafeMode && spriteWhenSafeModeOn != null)
                {
                    SetCurrentSprite(spriteWhenSafeModeOn);
                }
                else if (safe && swapBehavior == SwapBehavior.ReplaceOnlyWhenSpriteMatchesTarget && _conditionalReplacementApplied && replacementSprite != null)
                {
                    SetCurrentSprite(replacementSprite);
                }
            }

            return;
        }

        // From here on neither graphic has a sprite, so the expected sprite is written from the
        // serialized references or the cache.
        if (swapBehavior == SwapBehavior.AlwaysReplaceWhenSafeMode)
        {
            if (safe)
            {
                if (spriteWhenSafeModeOn != null)
                {
                    SetCurrentSprite(spriteWhenSafeModeOn);
                }

                return;
            }

            if (_resolvedUnsafeSprite == null)
            {
                ResolveUnsafeSpriteReference();
            }

            Sprite toRestore = spriteWhenSafeModeOff != null ? spriteWhenSafeModeOff : _resolvedUnsafeSprite;
            if (toRestore != null)
            {
                SetCurrentSprite(toRestore);
            }

            return;
        }

        if (targetSprite == null || replacementSprite == null)
        {
            return;
        }

        if (safe)
        {
            if (_conditionalReplacementApplied)
            {
                SetCurrentSprite(replacementSprite);
            }

            return;
        }

        // Match mode with safe mode off and no sprite on either graphic treats targetSprite as the
        // default and assigns it.
        SetCurrentSprite(targetSprite);
    }

    /// <summary>
    /// The live manager wins when present; otherwise the saved setting stands in, which covers
    /// objects that run before a manager instance exists.
    /// </summary>
    private static bool IsSafeModeActive()
    {
        if (SafeModeManager.Instance != null)
        {
            return SafeModeManager.Instance.IsSafeMode;
        }

        return SettingsSaver.LoadSafeMode();
    }

    private void ApplyForCurrentSafeMode()
    {
        Apply(IsSafeModeActive());
    }

    private void Apply(bool safeModeOn)
    {
        EnsureGraphicComponents();
        if (!HasSpriteGraphic())
        {
            return;
        }

        switch (swapBehavior)
        {
            case SwapBehavior.AlwaysReplaceWhenSafeMode:
                // Clearing the Match flag here keeps it from carrying over into a later Match-mode
                // evaluation.
                _conditionalReplacementApplied = false;
                ApplyAlways(safeModeOn);
                break;
            case SwapBehavior.ReplaceOnlyWhenSpriteMatchesTarget:
                ApplyConditional(safeModeOn);
                break;
        }
    }

    /// <summary>
    /// With safe mode on and no safe sprite assigned, the graphic is left untouched. With safe mode
    /// off, an empty cache is filled lazily, and an explicit off sprite takes priority over the
    /// cache.
    /// </summary>
    private void ApplyAlways(bool safeModeOn)
    {
        if (safeModeOn)
        {
            if (spriteWhenSafeModeOn == null)
            {
                return;
            }

            SetCurrentSprite(spriteWhenSafeModeOn);
            return;
        }

        if (_resolvedUnsafeSprite == null)
        {
            ResolveUnsafeSpriteReference();
        }

        Sprite toRestore = spriteWhenSafeModeOff != null ? spriteWhenSafeModeOff : _resolvedUnsafeSprite;
        if (toRestore != null)
        {
            SetCurrentSprite(toRestore);
        }
    }

    /// <summary>
    /// When safe mode turns off, the target is restored only if the flag is set and the current
    /// sprite has the replacement's name. A sprite changed by something else while safe mode was on
    /// is left alone, and the flag is cleared either way.
    /// </summary>
    private void ApplyConditional(bool safeModeOn)
    {
        if (targetSprite == null || replacementSprite == null)
        {
            LogMatch(
                $"ApplyConditional aborted: targetNull={targetSprite == null} replacementNull={replacementSprite == null}");
            return;
        }

        Sprite current = GetCurrentSprite();
        if (!safeModeOn)
        {
            LogMatch(
                $"ApplyConditional safeMode=OFF current='{DescribeSprite(current)}' source={DescribeActiveSpriteSource()} " +
                $"replacementAppliedFlag={_conditionalReplacementApplied} " +
                $"currentIsReplacement={current != null && SpriteNameEquals(current, replacementSprite)}");
            if (_conditionalReplacementApplied && current != null && SpriteNameEquals(current, replacementSprite))
            {
                SetCurrentSprite(targetSprite);
                LogMatch($"Restored sprite to target ref '{DescribeSprite(targetSprite)}' (was replacement by name).");
            }
            else if (_conditionalReplacementApplied && logMatchModeDiagnostics)
            {
                LogMatch(
                    "Safe mode off: had replacementApplied flag but did not restore (sprite not replacement by name).");
            }

            _conditionalReplacementApplied = false;
            return;
        }

        LogMatch(
            $"ApplyConditional safeMode=ON current='{DescribeSprite(current)}' source={DescribeActiveSpriteSource()}");
        EvaluateConditionalWhileSafeModeOn(current);
    }

    /// <summary>
    /// Names decide the outcome, so a different Sprite object with the same name counts as a match.
    /// The target check comes first: if target and replacement share a name, the replacement is
    /// assigned again on every call.
    /// </summary>
    private void EvaluateConditionalWhileSafeModeOn(Sprite current)
    {
        if (current == null)
        {
            // A null sprite after a swap means something cleared the graphic, so the replacement
            // is put back instead of forgetting the swap.
            if (_conditionalReplacementApplied && replacementSprite != null)
            {
                SetCurrentSprite(replacementSprite);
                if (logMatchModeDiagnostics)
                {
                    LogMatch("Evaluate: current sprite was null but replacement had been applied -> restored replacement sprite (failsafe).");
                }

                return;
            }

            if (logMatchModeDiagnostics)
            {
                LogMatch(
                    "Evaluate: current sprite is null -> clear replacementApplied flag. If you see a sprite on screen, " +
                    $"ensure this component uses the right source (Image.sprite vs SpriteRenderer.sprite). " +
                    $"source={DescribeActiveSpriteSource()} imageSprite={DescribeSprite(GetImageSprite())} srSprite={DescribeSprite(GetSpriteRendererSprite())}");
            }

            _conditionalReplacementApplied = false;
            return;
        }

        if (SpriteNameEquals(current, targetSprite))
        {
            // Throttled to at most one log every 30 frames, because this branch can run every
            // LateUpdate while the target keeps coming back.
            if (logMatchModeDiagnostics && Time.frameCount - _lastReplacementAssignLogFrame >= 30)
            {
                _lastReplacementAssignLogFrame = Time.frameCount;
                LogMatch(
                    $"Evaluate: renderer sprite name '{current.name}' matched target ref name '{targetSprite.name}' -> assigning replacement '{replacementSprite.name}'.");
            }

            SetCurrentSprite(replacementSprite);
            _conditionalReplacementApplied = true;
            return;
        }

        if (SpriteNameEquals(current, replacementSprite))
        {
            // The replacement is already showing, perhaps set by another source, so only the flag
            // is set and restoring still works later.
            _conditionalReplacementApplied = true;
            return;
        }

        if (logMatchModeDiagnostics && _conditionalReplacementApplied)
        {
            LogMatch(
                $"Evaluate: sprite '{current.name}' is neither target name '{targetSprite.name}' nor replacement name '{replacementSprite.name}' -> clear flag.");
        }

        _conditionalReplacementApplied = false;
    }

    private bool ShouldLogHeartbeat()
    {
        // 45-frame throttle. The stamp moves only when this returns true, and LateUpdate reaches
        // at most one of its two calls in a frame.
        if (Time.frameCount - _lastLoggedSafeModeFrame < 45)
        {
            return false;
        }

        _lastLoggedSafeModeFrame = Time.frameCount;
        return true;
    }

    private void LogMatch(string message)
    {
        if (!logMatchModeDiagnostics)
        {
            return;
        }

        // Passing this as the context lets a click on the console entry select the logging object.
        Debug.Log($"[SafeModeSpriteRendererSwap:{name}] {message}", this);
    }

    private static string DescribeSprite(Sprite s)
    {
        if (s == null)
        {
            return "null";
        }

        return $"{s.name} (instanceID={s.GetInstanceID()})";
    }

    private static bool SpriteNameEquals(Sprite a, Sprite b)
    {
        // Null on either side is never equal, so two missing sprites do not count as a match. The
        // comparison is ordinal and case-sensitive.
        if (a == null || b == null)
        {
            return false;
        }

        return string.Equals(a.name, b.name, System.StringComparison.Ordinal);
    }
}
