using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ButtonSoundHover : MonoBehaviour, IPointerEnterHandler, IPointerClickHandler, ISelectHandler, ISubmitHandler
{
    [Header("Controller vs mouse")]
    [Tooltip("OnSelect plays hoverSound for gamepad/keyboard navigation. When a mouse is connected, RewiredUINavigator can rapidly clear/re-apply selection; skip navigation hover for this long after mouse activity so only pointer hover (OnPointerEnter) applies.")]
    [SerializeField] private float suppressNavigationHoverAfterMouseSeconds = 0.25f;
    public AudioClip hoverSound;
    public AudioClip clickSound;
    [Tooltip("Duration (in seconds) to disable button after click to prevent spam. Set to 0 to disable this feature.")]
    [SerializeField] private float disableDuration = 0.2f;

    /// <summary>
    /// While true, every sound on this button is muted, including hover, click, submit and toggle.
    /// </summary>
    private bool isDisabled = false;
    private Selectable selectable;
    private Button button;
    private Toggle toggle;
    private Coroutine activeDisableCoroutine;
    private bool isCoroutineRunning = false;

    // Track button disabling to synchronize with other buttons
    public static event System.Action<ButtonSoundHover, float> OnAnyButtonClicked;

    private void OnEnable()
    {
        // Subscribe to the click event
        OnAnyButtonClicked += HandleOtherButtonClicked;

        // Reset state
        isDisabled = false;

        // Auto-detect components and add listeners for actual button/toggle clicks
        selectable = GetComponent<Selectable>();
        button = GetComponent<Button>();
        toggle = GetComponent<Toggle>();
        
        // Listeners are added in OnEnable and removed in OnDisable, so enable and disable cycles
        // do not stack duplicates.
        if (selectable != null)
        {
            // Button takes priority: an object with both a Button and a Toggle gets only the
            // onClick listener.
            if (button != null)
            {
                button.onClick.AddListener(OnButtonClickedDirectly);
                Debug.Log($"[ButtonSoundHover] Added onClick listener to Button: {gameObject.name}");
            }
            else if (toggle != null)
            {
                toggle.onValueChanged.AddListener(OnToggleValueChanged);
                Debug.Log($"[ButtonSoundHover] Added onValueChanged listener to Toggle: {gameObject.name}");
            }
            else
            {
                Debug.LogWarning($"[ButtonSoundHover] Selectable found but neither Button nor Toggle component detected on {gameObject.name}");
            }
        }
        else
        {
            Debug.LogWarning($"[ButtonSoundHover] No Selectable component (Button/Toggle) found on {gameObject.name}");
        }
    }

    private void OnDisable()
    {
        // Clean up to prevent memory leaks and broken coroutines
        OnAnyButtonClicked -= HandleOtherButtonClicked;
        // Also clears isDisabled, so a button disabled mid-lockout comes back unmuted.
        ForceTerminateAllCoroutines();
        
        // Remove listeners
        if (button != null)
        {
            button.onClick.RemoveListener(OnButtonClickedDirectly);
        }
        if (toggle != null)
        {
            toggle.onValueChanged.RemoveListener(OnToggleValueChanged);
        }
        
        Debug.Log($"[ButtonSoundHover] OnDisable: Force terminated all coroutines and cleaned up state for {gameObject.name}");
    }

    // Hover Sound Only
    public void OnPointerEnter(PointerEventData eventData)
    {
        if (!isDisabled && IsButtonInteractable())
        {
            PlaySound(hoverSound);
        }
    }

    // Click Sound Only
    public void OnPointerClick(PointerEventData eventData)
    {
        // Only proceed if button is not disabled and actually active in hierarchy
        if (!isDisabled && IsButtonInteractable() && gameObject.activeInHierarchy)
        {
            // A mouse click can reach both OnPointerClick and the onClick listener. The first sets
            // isDisabled and swallows the second, but only when disableDuration is above 0. At 0,
            // the coroutine clears isDisabled before returning, so both sounds can play.
            PlaySound(clickSound);

            // Notify other buttons to also disable
            OnAnyButtonClicked?.Invoke(this, disableDuration);

            // Safely start the disable coroutine
            StartSafeDisableCoroutine(disableDuration);
        }
    }

    // For Keyboard Selection — hover sound (e.g. controller/keyboard navigation)
    public void OnSelect(BaseEventData eventData)
    {
        if (!isDisabled && IsButtonInteractable())
        {
            // When the mouse is the current input device, Unity's Selectable selection can be
            // rapidly cleared/re-applied on move or pointer interaction. Each throws OnSelect,
            // causing the hover sound to play repeatedly. Pointer hover (OnPointerEnter) is the
            // correct place for mouse feedback; only play OnSelect sound for non-pointer sources
            // (gamepad, keyboard navigation) or after a delay when last input was mouse.
            if (eventData is PointerEventData)
                return;
            RewiredUINavigator navigator = RewiredUINavigator.Instance;
            // Skipped when there is no navigator or the window is 0 or less, in which case every
            // non-pointer select plays.
            if (navigator != null && suppressNavigationHoverAfterMouseSeconds > 0f &&
                Time.unscaledTime - navigator.LastMouseActivityUnscaledTime < suppressNavigationHoverAfterMouseSeconds)
                return;
            PlaySound(hoverSound);
        }
    }

    // For Keyboard Submit (Enter key) — full sound effect, same as pointer click
    public void OnSubmit(BaseEventData eventData)
    {
        // Only proceed if button is not disabled and actually active in hierarchy
        if (!isDisabled && IsButtonInteractable() && gameObject.activeInHierarchy)
        {
            PlaySound(clickSound);

            // Notify other buttons to also disable
            OnAnyButtonClicked?.Invoke(this, disableDuration);

            // Safely start the disable coroutine
            StartSafeDisableCoroutine(disableDuration);
        }
    }

    private void PlaySound(AudioClip clip)
    {
        if (clip != null)
        {
            Debug.Log($"[ButtonSoundHover] Attempting to play sound: {clip.name} on button: {gameObject.name}");
            
            // Simply play the sound - no need to manage GameObject state
            var audioSource = SoundManager.Instance.PlaySound(
                clip,
                AudioEnums.SoundCategory.SFX,
                1.0f,
                true,
                false,
                0,
                false);
                
            // A null source means nothing was played. There is no retry.
            if (audioSource == null)
            {
                Debug.LogWarning($"[ButtonSoundHover] Failed to play sound {clip.name} - no available audio sources!");
            }
            else
            {
                Debug.Log($"[ButtonSoundHover] Successfully playing sound {clip.name} on {audioSource.name}");
            }
        }
    }

    // Handle when another button is clicked to stay synchronized
    private void HandleOtherButtonClicked(ButtonSoundHover sender, float duration)
    {
        // The sender is skipped because it starts its own lockout. Unity cannot start a coroutine
        // on an inactive object, hence the hierarchy check.
        if (sender != this && gameObject.activeInHierarchy)
        {
            StartSafeDisableCoroutine(duration);
        }
    }

    // Coroutine with proper cleanup and error handling
    private System.Collections.IEnumerator DisableTemporarily(float duration)
    {
        isDisabled = true;
        // Uses unscaled delta so the lockout still expires while Time.timeScale is 0. For example,
        // 0.2 s at 60 fps is about 12 frames.
        float elapsedTime = 0f;

        bool shouldContinue = true;
        while (elapsedTime < duration && shouldContinue)
        {
            // Check if we should stop due to object being destroyed or disabled
            if (this == null || gameObject == null || !gameObject.activeInHierarchy)
            {
                // Cleanup also removes the OnAnyButtonClicked subscription, and only OnEnable adds
                // it back.
                CleanupCoroutineState();
                yield break;
            }

            elapsedTime += Time.unscaledDeltaTime;
            yield return null;
        }

        // Final safety check before re-enabling
        try
        {
            if (this != null && gameObject != null && gameObject.activeInHierarchy)
            {
                isDisabled = false;
                isCoroutineRunning = false;
                activeDisableCoroutine = null;
            }
            else
            {
                CleanupCoroutineState();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogWarning($"[ButtonSoundHover] Coroutine exception on {gameObject?.name}: {e.Message}");
            CleanupCoroutineState();
        }
    }

    private void CleanupCoroutineState()
    {
        try
        {
            if (this != null)
            {
                isDisabled = false;
                isCoroutineRunning = false;
                activeDisableCoroutine = null;

                // Remove event subscription to prevent further calls
                OnAnyButtonClicked -= HandleOtherButtonClicked;

                Debug.Log($"[ButtonSoundHover] Emergency coroutine cleanup completed for {gameObject?.name ?? "destroyed object"}");
            }
        }
        catch
        {
            // Ignore all exceptions in cleanup - object is being destroyed or in invalid state
        }
    }

    // Direct button click handler
    private void OnButtonClickedDirectly()
    {
        Debug.Log($"[ButtonSoundHover] OnButtonClickedDirectly called on {gameObject.name}, isDisabled: {isDisabled}");
        
        if (!isDisabled && IsButtonInteractable() && gameObject.activeInHierarchy)
        {
            Debug.Log($"[ButtonSoundHover] Playing click sound on {gameObject.name}");
            PlaySound(clickSound);

            // Notify other buttons to also disable
            OnAnyButtonClicked?.Invoke(this, disableDuration);

            // Safely start the disable coroutine
            StartSafeDisableCoroutine(disableDuration);
        }
        else
        {
            Debug.Log($"[ButtonSoundHover] Button is disabled or not interactable, not playing sound on {gameObject.name}");
        }
    }

    // Toggle value changed handler  
    private void OnToggleValueChanged(bool isOn)
    {
        Debug.Log($"[ButtonSoundHover] OnToggleValueChanged called on {gameObject.name}, isOn: {isOn}, isDisabled: {isDisabled}");
        
        if (!isDisabled && IsButtonInteractable() && gameObject.activeInHierarchy)
        {
            Debug.Log($"[ButtonSoundHover] Playing click sound on Toggle: {gameObject.name}");
            PlaySound(clickSound);

            // Notify other buttons to also disable
            OnAnyButtonClicked?.Invoke(this, disableDuration);

            // Safely start the disable coroutine
            StartSafeDisableCoroutine(disableDuration);
        }
        else
        {
            Debug.Log($"[ButtonSoundHover] Toggle is disabled or not interactable, not playing sound on {gameObject.name}");
        }
    }

    private bool IsButtonInteractable()
    {
        return selectable != null && selectable.interactable;
    }

    // Safe coroutine starter that handles edge cases
    private void StartSafeDisableCoroutine(float duration)
    {
        // Stop any existing coroutine first
        if (isCoroutineRunning && activeDisableCoroutine != null)
        {
            StopCoroutine(activeDisableCoroutine);
            CleanupCoroutineState();
        }

        // Only start new coroutine if still valid
        if (gameObject.activeInHierarchy && this != null)
        {
            isCoroutineRunning = true;
            activeDisableCoroutine = StartCoroutine(DisableTemporarily(duration));
        }
    }

    // Emergency method to force terminate everything
    private void ForceTerminateAllCoroutines()
    {
        try
        {
            StopAllCoroutines();
            isCoroutineRunning = false;
            activeDisableCoroutine = null;
            isDisabled = false;
            Debug.Log($"[ButtonSoundHover] Force terminated all coroutines for {gameObject?.name ?? "destroyed object"}");
        }
        catch (System.Exception e)
        {
            Debug.LogWarning($"[ButtonSoundHover] Exception during force termination: {e.Message}");
        }
    }
}
