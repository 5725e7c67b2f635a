using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// Custom button that requires multiple clicks before triggering its OnClick event.
/// Triggers all events in the array simultaneously once the required click count is reached.
/// </summary>
[RequireComponent(typeof(Button))]
public class RepeatedClickButton : MonoBehaviour
{
    /// <summary>
    /// Values below 1 are treated as 1 when clicks are counted.
    /// </summary>
    [Header("Click Settings")]
    [Tooltip("How many clicks are required to trigger all events in the array simultaneously.")]
    [SerializeField] private int clicksRequired = 1;
    
    [Tooltip("Time window (in seconds) to count clicks. If time passes, click count resets.")]
    [SerializeField] private float clickResetTime = 2f;

    [Header("Events Array")]
    [Tooltip("All events in this array will trigger simultaneously once the required number of clicks is reached.")]
    [SerializeField] private UnityEvent[] clickEvents = new UnityEvent[0];

    [Tooltip("Whether to allow triggering events again after reaching the required clicks (loops).")]
    [SerializeField] private bool loopEvents = false;

    private Button button;
    private int currentClickCount = 0;
    private float lastClickTime = 0f;

    public int CurrentClickCount => currentClickCount;
    public int TotalEventCount => clickEvents?.Length ?? 0;

    /// <summary>
    /// RequireComponent guarantees the Button, so the null check only guards against unusual
    /// removal.
    /// </summary>
    void Awake()
    {
        button = GetComponent<Button>();
        if (button == null)
        {
            Debug.LogError($"RepeatedClickButton requires a Button component on {gameObject.name}");
            return;
        }

        // Add our custom handler to the button's onClick
        button.onClick.AddListener(OnButtonClicked);
    }

    void OnDestroy()
    {
        if (button != null)
        {
            button.onClick.RemoveListener(OnButtonClicked);
        }
    }

    private void OnButtonClicked()
    {
        // Without looping, events fire only once until the count is reset externally
        if (!loopEvents && currentClickCount >= Mathf.Max(1, clicksRequired))
        {
            return;
        }

        float currentTime = Time.time;

        // Reset click count if enough time has passed since last click
        if (currentTime - lastClickTime > clickResetTime)
        {
            currentClickCount = 0;
        }

        lastClickTime = currentTime;
        
        // Validate clicksRequired to prevent negative values
        int validClicksRequired = Mathf.Max(1, clicksRequired);
        
        currentClickCount++;

        // Check if we've reached the required number of clicks
        if (currentClickCount >= validClicksRequired)
        {
            // Trigger all events simultaneously
            if (clickEvents != null && clickEvents.Length > 0)
            {
                for (int i = 0; i < clickEvents.Length; i++)
                {
                    if (clickEvents[i] != null)
                    {
                        clickEvents[i].Invoke();
                    }
                }
                
                Debug.Log($"RepeatedClickButton: All {clickEvents.Length} events triggered after {currentClickCount} clicks on {gameObject.name}");
            }

            // Reset click count for next cycle if looping is enabled
            if (loopEvents)
            {
                currentClickCount = 0;
            }
        }
        else
        {
            Debug.Log($"RepeatedClickButton: Click {currentClickCount}/{validClicksRequired} on {gameObject.name}");
        }
    }

    /// <summary>
    /// Manually reset the click count. Useful for external scripts.
    /// </summary>
    public void ResetClickCount()
    {
        currentClickCount = 0;
        // Zero last click time makes the next click start a fresh sequence unless Time.time is
        // still within clickResetTime of zero.
        lastClickTime = 0f;
        Debug.Log($"RepeatedClickButton: Click count reset on {gameObject.name}");
    }

    /// <summary>
    /// Set the click count externally if needed for specific gameplay logic.
    /// </summary>
    public void SetClickCount(int count)
    {
        currentClickCount = Mathf.Max(0, count);
        // Stamping the current time keeps the set count from being reset by the very next click.
        lastClickTime = Time.time;
        Debug.Log($"RepeatedClickButton: Click count set to {currentClickCount} on {gameObject.name}");
    }
}
