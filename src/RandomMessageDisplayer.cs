using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using TMPro;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization.Tables;

/// <summary>
/// Displays random loser/funny messages from a Message Data ScriptableObject.
/// Supports automatic message refresh and provides a clean interface for message display.
/// </summary>
public class RandomMessageDisplayer : MonoBehaviour
{
    [Header("Configuration")]
    [SerializeField] private TextMeshProUGUI textComponent;
    [SerializeField] private RandomMessageDataSO messageData;
    
    [Header("Display Settings")]
    [SerializeField] private bool displayOnStart = true;
    [SerializeField] private bool autoRefresh = false;
    [SerializeField] private float autoRefreshInterval = 5f;
    
    [Header("Animation")]
    [SerializeField] private bool useAnimation = true;
    [SerializeField] private float animationDuration = 0.3f;
    [SerializeField] private AnimationType animationType = AnimationType.FadeIn;
    
    [Header("Localization")]
    [Tooltip("The name of the localization table containing the message keys. Default is 'UI'.")]
    [SerializeField] private string localizationTableName = "LoserTips";
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;
    
    /// <summary>
    /// Only assigned while auto-refresh runs and cleared by StopAutoRefresh, so IsAutoRefreshActive
    /// follows it.
    /// </summary>
    private Coroutine autoRefreshCoroutine;
    private CanvasGroup canvasGroup;
    private int scaleAnimationId;
    private bool scaleAnimating;
    private Vector3 scaleBeforeAnimation;
    private int slideAnimationId;
    private bool slideAnimating;
    private Vector2 positionBeforeAnimation;
    /// <summary>
    /// Set only after a non-empty key is chosen; OnLocaleChanged, SetLocalizationTable and
    /// RefreshCurrentMessage redisplay this key and do nothing while it is null or empty.
    /// </summary>
    private string currentMessageKey; // Track current message for locale changes
    private void Awake()
    {
        InitializeComponent();
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void Start()
    {
        if (displayOnStart)
        {
            DisplayRandomMessage();
        }
        if (autoRefresh)
        {
            StartAutoRefresh();
        }
    }

    /// <summary>
    /// Disables the component and returns early when no text component or message data is found.
    /// The CanvasGroup is added only when useAnimation is on, so with animation off and none
    /// present, every message is set directly with no effect.
    /// </summary>
    private void InitializeComponent()
    {
        // Auto-find text component if not assigned
        if (textComponent == null)
        {
            textComponent = GetComponent<TextMeshProUGUI>();
            if (textComponent == null)
            {
                textComponent = GetComponentInChildren<TextMeshProUGUI>();
                if (textComponent == null)
                {
                    Debug.LogError($"RandomMessageDisplayer: No TextMeshProUGUI component found on {gameObject.name} or its children. Please assign one in the inspector.");
                    enabled = false;
                    return;
                }
            }
        }
        
        // Setup canvas group for animations
        canvasGroup = GetComponent<CanvasGroup>();
        if (canvasGroup == null && useAnimation)
        {
            canvasGroup = gameObject.AddComponent<CanvasGroup>();
        }
        
        // Validate message data
        if (messageData == null)
        {
            Debug.LogError($"RandomMessageDisplayer: No RandomMessageDataSO assigned to {gameObject.name}. Please assign one in the inspector.");
            enabled = false;
            return;
        }
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Initialized successfully on {gameObject.name}");
        }
    }
    
    /// <summary>
    /// Displays a random message from the message data
    /// </summary>
    public void DisplayRandomMessage()
    {
        if (messageData == null || textComponent == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("RandomMessageDisplayer: Cannot display message - missing messageData or textComponent");
            }
            return;
        }
        
        // An empty or null key means no usable message; the current key is left as it was so later
        // refreshes still show the last message.
        string messageKey = messageData.GetRandomMessage();
        
        if (string.IsNullOrEmpty(messageKey))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("RandomMessageDisplayer: No messages available or all messages are empty");
            }
            return;
        }
        
        // Store the current message key for locale change updates
        currentMessageKey = messageKey;
        
        // Display the localized message
        DisplayLocalizedMessage(messageKey);
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Displayed message key: \"{messageKey}\"");
        }
    }
    
    /// <summary>
    /// Displays a specific message by index
    /// </summary>
    /// <param name="index">Index of the message to display</param>
    public void DisplayMessageByIndex(int index)
    {
        if (messageData == null || textComponent == null)
        {
            return;
        }
        
        // A missing or empty entry at the index is skipped with no change, the same as the random
        // case.
        string messageKey = messageData.GetMessageByIndex(index);
        
        if (string.IsNullOrEmpty(messageKey))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"RandomMessageDisplayer: No message found at index {index}");
            }
            return;
        }
        
        // Store the current message key for locale change updates
        currentMessageKey = messageKey;
        
        // Display the localized message
        DisplayLocalizedMessage(messageKey);
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Displayed message key at index {index}: \"{messageKey}\"");
        }
    }
    
    /// <summary>
    /// Displays the next message in sequence (cycles through messages)
    /// </summary>
    public void DisplayNextMessage()
    {
        if (messageData == null || textComponent == null)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("RandomMessageDisplayer: Cannot display next message - missing messageData or textComponent");
            }
            return;
        }
        
        // If no current message key, display random message
        if (string.IsNullOrEmpty(currentMessageKey))
        {
            DisplayRandomMessage();
            return;
        }
        
        // Find the index of the current message key
        int currentIndex = -1;
        // Finds the first match only; if a key is listed twice, cycling always resumes after its
        // first occurrence.
        var messages = messageData.Messages;
        if (messages != null)
        {
            for (int i = 0; i < messages.Count; i++)
            {
                if (messages[i] == currentMessageKey)
                {
                    currentIndex = i;
                    break;
                }
            }
        }
        
        // If current key not found in messages, display random message
        if (currentIndex == -1)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"RandomMessageDisplayer: Current message key '{currentMessageKey}' not found in messageData, displaying random message instead");
            }
            DisplayRandomMessage();
            return;
        }
        
        // Calculate next index (cycle through)
        int nextIndex = (currentIndex + 1) % messageData.MessageCount;
        
        // Display the message at the next index
        DisplayMessageByIndex(nextIndex);
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Displayed next message at index {nextIndex} (was at index {currentIndex})");
        }
    }

    /// <summary>
    /// Sets new message data at runtime
    /// </summary>
    /// <param name="newMessageData">The new RandomMessageDataSO to use</param>
    public void SetMessageData(RandomMessageDataSO newMessageData)
    {
        // Does not redisplay; the current key stays on screen until the next display call.
        messageData = newMessageData;
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Message data updated to {(newMessageData != null ? newMessageData.name : "null")}");
        }
    }
    
    /// <summary>
    /// Starts automatic message refresh
    /// </summary>
    public void StartAutoRefresh()
    {
        // Stopping the old coroutine first keeps only one refresh loop running, so repeated calls
        // do not stack intervals.
        if (autoRefreshCoroutine != null)
        {
            StopCoroutine(autoRefreshCoroutine);
        }
        
        autoRefreshCoroutine = StartCoroutine(AutoRefreshCoroutine());
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Auto-refresh started with interval {autoRefreshInterval}s");
        }
    }
    
    /// <summary>
    /// Stops automatic message refresh
    /// </summary>
    public void StopAutoRefresh()
    {
        if (autoRefreshCoroutine != null)
        {
            StopCoroutine(autoRefreshCoroutine);
            autoRefreshCoroutine = null;
            
            if (enableDebugLogs)
            {
                Debug.Log("RandomMessageDisplayer: Auto-refresh stopped");
            }
        }
    }
    
    private IEnumerator AutoRefreshCoroutine()
    {
        while (true)
        {
            // The first refresh happens after one full interval, not immediately; an interval of 0
            // or less refreshes about once per frame.
            yield return new WaitForSeconds(autoRefreshInterval);
            DisplayRandomMessage();
        }
    }
    
    private IEnumerator AnimateMessageDisplay(string message)
    {
        // Each animation swaps the text at its midpoint, so the old text stays visible during the
        // first half of animationDuration.
        switch (animationType)
        {
            case AnimationType.FadeIn:
                yield return StartCoroutine(FadeInAnimation(message));
                break;
            case AnimationType.ScaleIn:
                yield return StartCoroutine(ScaleInAnimation(message));
                break;
            case AnimationType.SlideIn:
                yield return StartCoroutine(SlideInAnimation(message));
                break;
            default:
                textComponent.text = message;
                break;
        }
    }
    
    /// <summary>
    /// Each half lasts animationDuration * 0.5, e.g. 0.3 s gives 0.15 s fading out and 0.15 s
    /// fading in. The out-phase starts from the current alpha, so an interrupted fade continues
    /// from where it stopped.
    /// </summary>
    private IEnumerator FadeInAnimation(string message)
    {
        // Fade out current text
        float elapsedTime = 0f;
        float startAlpha = canvasGroup.alpha;
        
        while (elapsedTime < animationDuration * 0.5f)
        {
            elapsedTime += Time.deltaTime;
            canvasGroup.alpha = Mathf.Lerp(startAlpha, 0f, elapsedTime / (animationDuration * 0.5f));
            yield return null;
        }
        
        // Change text
        textComponent.text = message;
        
        // Fade in new text
        elapsedTime = 0f;
        while (elapsedTime < animationDuration * 0.5f)
        {
            elapsedTime += Time.deltaTime;
            canvasGroup.alpha = Mathf.Lerp(0f, 1f, elapsedTime / (animationDuration * 0.5f));
            yield return null;
        }
        
        // The last frame's lerp may stop short of 1, so full opacity is set explicitly.
        canvasGroup.alpha = 1f;
    }
    
    /// <summary>
    /// Scales the whole GameObject, not only the text, and scales back to the scale captured at
    /// start. If this runs while a previous scale is still in progress, the earlier animation
    /// ends and the scale captured before it is kept.
    /// </summary>
    private IEnumerator ScaleInAnimation(string message)
    {
        if (!scaleAnimating) scaleBeforeAnimation = transform.localScale;
        scaleAnimating = true;
        int animationId = ++scaleAnimationId;
        Vector3 originalScale = scaleBeforeAnimation;
        float elapsedTime = 0f;
        
        // Scale out current text
        while (elapsedTime < animationDuration * 0.5f)
        {
            elapsedTime += Time.deltaTime;
            float scale = Mathf.Lerp(1f, 0f, elapsedTime / (animationDuration * 0.5f));
            transform.localScale = originalScale * scale;
            yield return null;
            if (animationId != scaleAnimationId) yield break;
        }
        
        // Change text
        textComponent.text = message;
        
        // Scale in new text
        elapsedTime = 0f;
        while (elapsedTime < animationDuration * 0.5f)
        {
            elapsedTime += Time.deltaTime;
            float scale = Mathf.Lerp(0f, 1f, elapsedTime / (animationDuration * 0.5f));
            transform.localScale = originalScale * scale;
            yield return null;
            if (animationId != scaleAnimationId) yield break;
        }
        
        // Restores the exact captured scale, because the final step of the lerp may not land on
        // it.
        transform.localScale = originalScale;
        scaleAnimating = false;
    }
    
    private IEnumerator SlideInAnimation(string message)
    {
        // Without a RectTransform the coroutine ends at once and the text is never changed,
        // although the localization callback has already run.
        RectTransform rectTransform = transform as RectTransform;
        if (rectTransform == null) yield break;
        
        if (!slideAnimating) positionBeforeAnimation = rectTransform.anchoredPosition;
        slideAnimating = true;
        int animationId = ++slideAnimationId;
        Vector2 originalPosition = positionBeforeAnimation;
        // Moves out by one rect width to the right, then comes back in from one width to the left,
        // so the new text enters from the opposite side.
        Vector2 offscreenPosition = originalPosition + new Vector2(rectTransform.rect.width, 0);
        
        // Slide out current text
        float elapsedTime = 0f;
        while (elapsedTime < animationDuration * 0.5f)
        {
            elapsedTime += Time.deltaTime;
            rectTransform.anchoredPosition = Vector2.Lerp(originalPosition, offscreenPosition, elapsedTime / (animationDuration * 0.5f));
            yield return null;
            if (animationId != slideAnimationId) yield break;
        }
        
        // Change text
        textComponent.text = message;
        
        // Slide in new text
        Vector2 oppositeOffscreen = originalPosition - new Vector2(rectTransform.rect.width, 0);
        rectTransform.anchoredPosition = oppositeOffscreen;
        
        elapsedTime = 0f;
        while (elapsedTime < animationDuration * 0.5f)
        {
            elapsedTime += Time.deltaTime;
            rectTransform.anchoredPosition = Vector2.Lerp(oppositeOffscreen, originalPosition, elapsedTime / (animationDuration * 0.5f));
            yield return null;
            if (animationId != slideAnimationId) yield break;
        }
        
        // Snaps back because the lerp can end just short of the original position.
        rectTransform.anchoredPosition = originalPosition;
        slideAnimating = false;
    }
    
    #region Localization Support
    
    /// <summary>
    /// Displays a localized message using the message key
    /// </summary>
    /// <param name="messageKey">The key of the message to localize and display</param>
    private void DisplayLocalizedMessage(string messageKey)
    {
        // The key is used as given; whether it exists in the table only shows when the async
        // lookup completes.
        if (string.IsNullOrEmpty(messageKey) || textComponent == null)
        {
            return;
        }
        
        // Create localized string reference
        var localizedString = new UnityEngine.Localization.LocalizedString(localizationTableName, messageKey);
        
        // Get localized string asynchronously
        localizedString.GetLocalizedStringAsync().Completed += (handle) =>
        {
            if (handle.Status == UnityEngine.ResourceManagement.AsyncOperations.AsyncOperationStatus.Succeeded)
            {
                string localizedText = handle.Result;
                
                // Display with animation if enabled
                if (useAnimation && canvasGroup != null)
                {
                    StartCoroutine(AnimateMessageDisplay(localizedText));
                }
                else
                {
                    textComponent.text = localizedText;
                }
                
                if (enableDebugLogs)
                {
                    Debug.Log($"RandomMessageDisplayer: Localized message displayed: \"{localizedText}\"");
                }
            }
            else
            {
                // Fallback to key if localization fails
                string fallbackText = messageKey;
                
                if (useAnimation && canvasGroup != null)
                {
                    StartCoroutine(AnimateMessageDisplay(fallbackText));
                }
                else
                {
                    textComponent.text = fallbackText;
                }
                
                if (enableDebugLogs)
                {
                    Debug.LogWarning($"RandomMessageDisplayer: Localization failed for key '{messageKey}', displaying key as fallback");
                }
            }
        };
    }
    
    /// <summary>
    /// Handles locale changes and refreshes current message
    /// </summary>
    private void OnLocaleChanged(UnityEngine.Localization.Locale locale)
    {
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Locale changed to: {locale.Identifier.Code}");
        }
        
        // Refresh current message with new locale
        if (!string.IsNullOrEmpty(currentMessageKey))
        {
            DisplayLocalizedMessage(currentMessageKey);
        }
    }
    
    /// <summary>
    /// Sets the localization table name
    /// </summary>
    /// <param name="tableName">The name of the localization table to use</param>
    public void SetLocalizationTable(string tableName)
    {
        // Changing the table redisplays the current key right away so the text matches the new
        // table.
        localizationTableName = tableName;
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Localization table updated to '{tableName}'");
        }
        
        // Refresh current message with new table
        if (!string.IsNullOrEmpty(currentMessageKey))
        {
            DisplayLocalizedMessage(currentMessageKey);
        }
    }
    
    #endregion
    
    /// <summary>
    /// Displays a specific message by its key
    /// </summary>
    /// <param name="messageKey">The localization key to display</param>
    public void DisplayMessageByKey(string messageKey)
    {
        if (string.IsNullOrEmpty(messageKey))
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning("RandomMessageDisplayer: Cannot display message - empty or null key provided");
            }
            return;
        }
        
        // Store the current message key for locale change updates
        currentMessageKey = messageKey;
        
        // Display the localized message
        DisplayLocalizedMessage(messageKey);
        
        if (enableDebugLogs)
        {
            Debug.Log($"RandomMessageDisplayer: Displayed specific message key: \"{messageKey}\"");
        }
    }

    /// <summary>
    /// Forces a refresh of the current message (useful after locale changes)
    /// </summary>
    public void RefreshCurrentMessage()
    {
        if (!string.IsNullOrEmpty(currentMessageKey))
        {
            DisplayLocalizedMessage(currentMessageKey);
            
            if (enableDebugLogs)
            {
                Debug.Log($"RandomMessageDisplayer: Refreshed current message: \"{currentMessageKey}\"");
            }
        }
        else if (enableDebugLogs)
        {
            Debug.LogWarning("RandomMessageDisplayer: No current message to refresh");
        }
    }
    
    /// <summary>
    /// Stops the refresh loop and detaches the locale handler so it is not called on a destroyed
    /// object.
    /// </summary>
    private void OnDestroy()
    {
        StopAutoRefresh();
        
        // Unsubscribe from locale changes
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
    
    #region Editor Testing Methods
    
    [ContextMenu("Display Random Message")]
    private void TestDisplayRandomMessage()
    {
        DisplayRandomMessage();
    }
    
    [ContextMenu("Start Auto Refresh")]
    private void TestStartAutoRefresh()
    {
        StartAutoRefresh();
    }
    
    [ContextMenu("Stop Auto Refresh")]
    private void TestStopAutoRefresh()
    {
        StopAutoRefresh();
    }
    
    [ContextMenu("Refresh Current Message")]
    private void TestRefreshCurrentMessage()
    {
        RefreshCurrentMessage();
    }

    [ContextMenu("Display Next Message")]
    private void TestDisplayNextMessage()
    {
        DisplayNextMessage();
    }

    #endregion
    
    #region Public Properties
    
    /// <summary>
    /// Returns true if auto refresh is currently active
    /// </summary>
    public bool IsAutoRefreshActive => autoRefreshCoroutine != null;
    
    /// <summary>
    /// Gets the total number of messages available
    /// </summary>
    public int MessageCount => messageData != null ? messageData.MessageCount : 0;
    
    /// <summary>
    /// Gets the current message data
    /// </summary>
    public RandomMessageDataSO MessageData => messageData;
    
    /// <summary>
    /// Gets the current message key being displayed
    /// </summary>
    public string CurrentMessageKey => currentMessageKey;
    
    /// <summary>
    /// Gets the current localization table name
    /// </summary>
    public string LocalizationTableName => localizationTableName;
    
    #endregion

    /// <summary>
    /// Animation used when a new message is shown
    /// </summary>
    public enum AnimationType
    {
        None = 0,
        FadeIn = 1,
        ScaleIn = 2,
        SlideIn = 3,
    }
} 
