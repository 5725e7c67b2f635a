/*
 * Shows one hint at a time from a list configured by ID. Each hint fetches its text asynchronously
 * from the "Stage" localization table, optionally plays a voice clip, then fades every child
 * CanvasGroup in, holds, and fades out. Only one display coroutine runs; a new hint, a suspend
 * event or StopCurrentHint interrupts it. currentMessage is held while a hint is shown so a locale
 * change can fetch the text again in the new language.
 */
using System.Collections.Generic;
using System.Collections;
using TMPro;
using UnityEngine.Localization;     // For LocalizedString
using UnityEngine.Localization.Tables;// For TableReference
using UnityEngine.Localization.Settings; // For LocalizationSettings
using UnityEngine.ResourceManagement.AsyncOperations; // For AsyncOperationHandle
using UnityEngine;
using UnityEngine.UI;

public class HintSystem : MonoBehaviour
{
    [Header("UI References")]
    [SerializeField] private TextMeshProUGUI hintText;

    [Header("Timing Settings")]
    [SerializeField, Range(0f, 10f)] private float displayDuration = 3f;
    [SerializeField, Range(0f, 2f)] private float fadeInTime = 0.5f;
    [SerializeField, Range(0f, 2f)] private float fadeOutTime = 0.5f;

    [Header("Messages")]
    [SerializeField] private List<HintMessage> hintMessages = new List<HintMessage>();

    /// <summary>
    /// This is filled once in Awake, after SetupUIElements adds any missing groups. Children added
    /// later are not faded.
    /// </summary>
    private CanvasGroup[] childCanvasGroups;
    private Coroutine currentHintCoroutine;
    private static HintSystem instance;
    /// <summary>
    /// This is set while a hint is displayed, and cleared only when the display finishes its
    /// fade-out.
    /// </summary>
    private HintMessage currentMessage;
    public static HintSystem Instance => instance;

    [System.Serializable]
    private class HintMessage
    {
        public string messageID;
        /// <summary>
        /// This is used as the entry key in the "Stage" table, not as displayed text.
        /// </summary>
        [TextArea(2, 5)] public string messageKey;
        public AudioClip voiceClip;
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        // Disabling inside Awake keeps OnEnable from running, so the suspend and locale handlers
        // are never registered.
        if (hintText == null)
        {
            Debug.LogError("HintSystem: No TextMeshPro reference assigned! 😱");
            enabled = false;
            return;
        }

        SetupUIElements();
        HideAllElements();
    }
    /// <summary>
    /// The handlers are registered per enable, and OnDisable removes the same two.
    /// </summary>
    private void OnEnable()
    {
        Suspend.OnSuspend += HandleSuspend;
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void OnDisable()
    {
        Suspend.OnSuspend -= HandleSuspend;
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged; // ✅ Unregister event
    }

    // Handles locale change
    private void OnLocaleChanged(Locale locale)
    {
        if (currentMessage != null && hintText != null)
        {
            // A fresh LocalizedString resolves against the newly selected locale. The callback
            // only swaps the text, so any fade in progress continues untouched.
            LocalizedString localized = new LocalizedString("Stage", currentMessage.messageKey);
            localized.GetLocalizedStringAsync().Completed += (handle) =>
            {
                if (hintText != null)
                    hintText.text = handle.Result;
            };
        }
    }

    private void HandleSuspend(string caller)
    {
        Debug.Log("🚫 Suspend detected - Terminating current hint");
        ForceStopHint();
    }

    private void ForceStopHint()
    {
        if (currentHintCoroutine != null)
        {
            StopCoroutine(currentHintCoroutine); // Stop typing and fading
            currentHintCoroutine = null;
        }

        // The coroutine is stopped, so every group is zeroed by hand rather than left at a
        // mid-fade alpha.
        foreach (CanvasGroup group in childCanvasGroups)
        {
            group.alpha = 0;
        }
    }

    private void SetupUIElements()
    {
        childCanvasGroups = GetComponentsInChildren<CanvasGroup>(true);

        // Only active direct children get a CanvasGroup. Inactive children and deeper descendants
        // are faded only if they already have one.
        foreach (Transform childTransform in transform)
        {
            if (childTransform.gameObject.activeSelf && childTransform.GetComponent<CanvasGroup>() == null)
            {
                childTransform.gameObject.AddComponent<CanvasGroup>();
            }
        }
        // The lookup is repeated so the new groups are included. GetComponentsInChildren also
        // returns a group on this root, and nested groups multiply their alpha.
        childCanvasGroups = GetComponentsInChildren<CanvasGroup>(true);
    }

    private void HideAllElements()
    {
        foreach (CanvasGroup group in childCanvasGroups)
        {
            group.alpha = 0;
        }
    }

    public void ShowHint(string messageID)
    {
        Debug.Log("ShowHint Triggered");
        // With duplicate IDs the first entry in the list is used.
        HintMessage message = hintMessages.Find(x => x.messageID == messageID);

        if (message == null)
        {
            Debug.LogWarning($"HintSystem: Message '{messageID}' not found! 😕");
            return;
        }

        // A running hint is replaced, and everything is hidden at once so the new fade-in starts
        // from 0.
        if (currentHintCoroutine != null)
        {
            StopCoroutine(currentHintCoroutine);
            currentHintCoroutine = null;
            HideAllElements();
        }

        currentHintCoroutine = StartCoroutine(DisplayHintCoroutine(message));
    }

    private IEnumerator DisplayHintCoroutine(HintMessage message)
    {
        currentMessage = message;

        Debug.Log($"[HintSystem] Using Key: {message.messageKey}");

        // Create a new Localized String
        LocalizedString localizedString = new LocalizedString("Stage", message.messageKey);

        // Get the localized text asynchronously
        var operation = localizedString.GetLocalizedStringAsync();
        // The text arrives asynchronously, so it may appear after the fade-in has begun.
        operation.Completed += (handle) =>
        {
            Debug.Log($"[HintSystem] Localized text for key '{localizedString.TableEntryReference}': {handle.Result}");
            if (hintText != null)
                hintText.text = handle.Result;
        };

        // Play audio if available
        if (message.voiceClip != null)
        {
            // This assumes a SoundManager instance exists whenever a hint has a voice clip.
            SoundManager.Instance.PlaySound(message.voiceClip, AudioEnums.SoundCategory.Voice);
        }

        // Fade-in animation
        float elapsedTime = 0f;
        // A zero fade-in skips the loop, so there is no division by zero, and alpha snaps to 1
        // below. Example with 0.5 s: after 0.25 s the alpha is 0.5. Lerp clamps, so an
        // overshooting last frame still gives 1.
        while (elapsedTime < fadeInTime)
        {
            elapsedTime += Time.deltaTime;
            float alpha = Mathf.Lerp(0, 1, elapsedTime / fadeInTime);

            foreach (CanvasGroup group in childCanvasGroups)
            {
                group.alpha = alpha;
            }

            yield return null;
        }
        Debug.Log("Hint is showing.");

        foreach (CanvasGroup group in childCanvasGroups)
        {
            group.alpha = 1;
        }

        // This wait uses scaled time, like the fades, so a hint holds while the time scale is 0.
        yield return new WaitForSeconds(displayDuration);

        // Fade-out animation
        elapsedTime = 0f;
        // A zero fade-out skips the loop, and alpha is set to 0 directly afterwards.
        while (elapsedTime < fadeOutTime)
        {
            elapsedTime += Time.deltaTime;
            float alpha = Mathf.Lerp(1, 0, elapsedTime / fadeOutTime);

            foreach (CanvasGroup group in childCanvasGroups)
            {
                group.alpha = alpha;
            }

            yield return null;
        }

        foreach (CanvasGroup group in childCanvasGroups)
        {
            group.alpha = 0;
        }
        currentMessage = null;
    }

    /// <summary>
    /// Hides the current hint immediately. If no hint is running, nothing changes.
    /// </summary>
    public void StopCurrentHint()
    {
        if (currentHintCoroutine != null)
        {
            StopCoroutine(currentHintCoroutine);
            HideAllElements();
        }
    }


}
