using UnityEngine;
using TMPro;
using System;
using System.Collections.Generic;

/// <summary>
/// Controls a visual countdown timer for the Wizard Battler game.
/// Displays the remaining time in MM:SS format and triggers events at specified times.
/// </summary>
public class Timer : MonoBehaviour
{
    [Header("UI References")]
    public TMP_Text timerText;
    
    [Header("Timer Settings")]
    [Tooltip("True = Count Up, False = Count Down")]
    [SerializeField] private bool isCountingUp = false;
    
    [Header("Color Warning Settings")]
    [Tooltip("Seconds remaining to trigger yellow warning color")]
    [SerializeField] private float yellowWarningThreshold = 30f;
    
    [Tooltip("Seconds remaining to trigger red warning color")]
    [SerializeField] private float redWarningThreshold = 10f;
    
    [Tooltip("Default color for the timer text")]
    [SerializeField] private Color defaultColor = Color.white;
    
    [Tooltip("Color when timer is in yellow warning zone")]
    [SerializeField] private Color yellowWarningColor = Color.yellow;
    
    [Tooltip("Color when timer is in red warning zone")]
    [SerializeField] private Color redWarningColor = Color.red;
    
    // Tracks which events have already been triggered to prevent duplicates
    private List<int> eventIndicesTriggered = new List<int>();

    /// <summary>
    /// Array of timed events that can be triggered during the countdown.
    /// </summary>
    public TimedEvent[] events;
    
    /// <summary>
    /// Total time in seconds for the countdown.
    /// </summary>
    public float time;
    
    private float startTime;
    private float endTime;
    private float pausedTime;
    private bool timerActive = false;
    private float timeRemaining;
    private float elapsedTime;
    private bool hasTriggeredTimeOver = false;
    
    [Header("Timer Sounds (SFX)")]
    [Tooltip("Plays when timer enters yellow or red warning zone")]
    [SerializeField] private AudioClip warningSound;
    
    [Tooltip("Plays when countdown reaches zero")]
    [SerializeField] private AudioClip timeOverSound;
    
    [Header("Optional Custom Time Over Event")]
    [SerializeField] private UnityEngine.Events.UnityEvent onTimeOver;
    
    // Tracks last played color state to avoid repeating sounds
    private Color currentTextColor;
    
    private bool warningSoundPlayedYellow = false;
    
    private bool warningSoundPlayedRed = false;
    
    private bool timeOverSoundPlayed = false;

    private WinCondition winCondition;

    private CombatManager combatManager;
    
    /// <summary>
    /// Returns true if the timer is currently running and hasn't reached zero.
    /// </summary>
    public bool IsTimerActive => timerActive;

    /// <summary>
    /// Gets the current time remaining on the timer in seconds.
    /// </summary>
    public float TimeRemaining => timeRemaining;

    /// <summary>
    /// Gets the time elapsed since the timer started in seconds.
    /// </summary>
    public float ElapsedTime => elapsedTime;

    /// <summary>
    /// Gets whether the timer is counting up (true) or down (false).
    /// </summary>
    public bool IsCountingUp => isCountingUp;
    
    /// <summary>
    /// Gets the time elapsed since the timer started in seconds.
    /// For count-up this is the timer value, for count-down this is time - timeRemaining.
    /// </summary>
    public float ElapsedTimeSinceStart
    {
        // For a countdown the value is clamped at 0, so a timeRemaining that has gone slightly
        // negative on the last frame never yields more than the full time.
        get 
        { 
            if (!isCountingUp) {
                // For countdown, calculate elapsed time as (total time - remaining time)
                return Mathf.Max(0, time - timeRemaining);
            } else {
                // For count-up, use the elapsedTime variable which increases with deltaTime
                return elapsedTime;
            }
        }
    }
    
    /// <summary>
    /// Initializes the timer with the specified settings.
    /// </summary>
    private void Awake()
    {
        // Initialize timer values
        timeRemaining = time;
        // Both counters start fresh so that the first UpdateTimerText shows the right value for
        // either mode before StartTimer is called.
        elapsedTime = 0f;
        currentTextColor = defaultColor;
        
        // Update timer display with appropriate time based on mode
        UpdateTimerText(isCountingUp ? elapsedTime : timeRemaining);
        
        // Get reference to WinCondition
        winCondition = WinCondition.Instance;
        // This is only logged. TriggerTimeOver checks winCondition for null again before using it,
        // so a missing instance does not throw there.
        if (winCondition == null)
        {
            Debug.LogError("WinCondition not found! 😱");
        }

        // Get reference to CombatManager
        combatManager = CombatManager.instance;
        if (combatManager == null)
        {
            Debug.LogError("Timer: CombatManager not found! 😱");
        }
        else
        {
            Debug.Log($"Timer: CombatManager found! Current state: {combatManager.currentState}");
        }
        
        // Sort events by time descending (highest time first)
        if (events != null && events.Length > 0)
        {
            // Sorted so that the highest event time comes first. CheckForEvents still scans every
            // index, so this order only decides which events fire first when several cross their
            // time in the same frame.
            Array.Sort(events, (a, b) => b.time.CompareTo(a.time));
        }
    }
    
    /// <summary>
    /// Updates the timer each frame, handling countdown and event triggers.
    /// </summary>
    private void Update()
    {
        // Early return if timer is not active
        if (!timerActive) return;
        
        // Check for CombatManager and retry finding it if necessary
        if (combatManager == null)
        {
            // CombatManager.instance may not exist yet in Awake, so the lookup is retried each
            // frame and the timer stays frozen until it is found.
            combatManager = CombatManager.instance;
            if (combatManager == null)
            {
                return;
            }
            else
            {
                Debug.Log($"Timer: CombatManager found on retry! Current state: {combatManager.currentState}");
            }
        }
        
        // Only run the timer during the player's move
        if (combatManager.currentState != CombatManager.GameState.Gameplay)
        {
            // Time stops whenever the state is not Gameplay, so enemy turns and other phases
            // never use up the player's clock.
            return;
        }

        float deltaTime = Time.deltaTime;
        
        if (isCountingUp)
        {
            // Count up logic
            elapsedTime += deltaTime;
            UpdateTimerText(elapsedTime);
            CheckForEvents(elapsedTime);
        }
        else
        {
            // Count down logic
            timeRemaining -= deltaTime;
            
            // A countdown can overshoot zero within one frame. Any negative value is treated as
            // time-out, not shown; for example 0.3 s left minus a 0.5 s frame gives -0.2, and the
            // display shows 00:00.
            if (timeRemaining >= 0)
            {
                UpdateTimerText(timeRemaining);
                UpdateTimerColor(timeRemaining);
                CheckForEvents(timeRemaining);
            }
            else if (!hasTriggeredTimeOver)
            {
                // The text is pinned to 00:00 so the negative remainder never reaches the display.
                UpdateTimerText(0);
                TriggerTimeOver();
                // Stopping here makes Update return early from the next frame on, so time-out
                // fires once even without the hasTriggeredTimeOver guard.
                StopTimer();
            }
        }
    }
    
    /// <summary>
    /// Updates the timer text color based on remaining time (only applies to countdown mode)
    /// </summary>
    private void UpdateTimerColor(float timeValue)
    {
        // This only applies to countdown mode - return if in count-up mode
        if (isCountingUp) return;
        
        // Determine the appropriate color based on thresholds
        Color newColor = defaultColor;
        
        // Red is tested first, so it wins when both thresholds hold. This assumes
        // redWarningThreshold <= yellowWarningThreshold; if red is set higher than yellow, the
        // yellow band can never be reached.
        if (timeValue <= redWarningThreshold)
        {
            newColor = redWarningColor;
        }
        else if (timeValue <= yellowWarningThreshold)
        {
            newColor = yellowWarningColor;
        }
        
        // Only update if the color has changed
        if (currentTextColor != newColor)
        {
            currentTextColor = newColor;
            timerText.color = currentTextColor;
            
            // Play warning sound when entering yellow or red warning zones
            if (warningSound != null && SoundManager.Instance != null)
            {
                // Each zone's sound plays at most once per ResetTimer, even if the colour flips
                // back and forth. The colour is compared by value, so if the yellow and red
                // colours are equal, only the yellow branch is ever taken.
                if (newColor == yellowWarningColor && !warningSoundPlayedYellow)
                {
                    warningSoundPlayedYellow = true;
                    SoundManager.Instance.PlaySound(warningSound, AudioEnums.SoundCategory.SFX);
                }
                else if (newColor == redWarningColor && !warningSoundPlayedRed)
                {
                    warningSoundPlayedRed = true;
                    SoundManager.Instance.PlaySound(warningSound, AudioEnums.SoundCategory.SFX);
                }
            }
            
            // Log when warning colors are activated
            if (newColor == redWarningColor)
            {
                Debug.Log($"Timer text changed to RED! ⚠️ {timeValue:F1} seconds remaining");
            }
            else if (newColor == yellowWarningColor)
            {
                Debug.Log($"Timer text changed to YELLOW! ⚠️ {timeValue:F1} seconds remaining");
            }
        }
    }
    
    /// <summary>
    /// Sets the time-over flag, plays the sound once, then hands off to exactly one handler.
    /// </summary>
    private void TriggerTimeOver()
    {
        // Only allow time over in countdown mode
        if (isCountingUp) return;
        
        // Set flag to prevent multiple triggers
        hasTriggeredTimeOver = true;
        
        // Play time over sound
        if (!timeOverSoundPlayed && timeOverSound != null && SoundManager.Instance != null)
        {
            timeOverSoundPlayed = true;
            SoundManager.Instance.PlaySound(timeOverSound, AudioEnums.SoundCategory.SFX);
        }
        
        Debug.Log("Time's up! Checking for time over handling... ⏰");
        
        // If there's a custom time over event assigned in the inspector, ONLY use that
        if (onTimeOver != null && onTimeOver.GetPersistentEventCount() > 0)
        {
            // An inspector-assigned handler replaces the WinCondition path entirely. Listeners
            // added from code are not counted by GetPersistentEventCount, so they alone never
            // select this branch.
            Debug.Log("Custom time over event found, executing only custom event... 🎯");
            onTimeOver.Invoke();
        }
        // Otherwise use the default WinCondition behavior
        else if (winCondition != null)
        {
            Debug.Log("No custom event found, triggering WinCondition time over... ⌛");
            winCondition.TriggerTimeOver();
        }
        else
        {
            Debug.LogError("Cannot trigger time over: WinCondition is null! 😖");
        }
    }
    
    /// <summary>
    /// Updates the timer display text with the current time.
    /// </summary>
    /// <param name="time">The time value to display.</param>
    private void UpdateTimerText(float time)
    {
        // FloorToInt keeps whole seconds only; for example 125.7 shows as 02:05. Negative input is
        // never passed here, because Update pins it to 0.
        int minutes = Mathf.FloorToInt(time / 60);
        int seconds = Mathf.FloorToInt(time % 60);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
    
    /// <summary>
    /// Checks if any timed events should be triggered at the current time.
    /// </summary>
    /// <param name="time">Current time in seconds.</param>
    /// <remarks>
    /// In count-up mode, events trigger when the elapsed time exceeds the event time.
    /// In countdown mode, events trigger when the remaining time falls below the event time.
    /// </remarks>
    private void CheckForEvents(float time)
    {
        // Each index fires at most once until ResetTimer clears the list. The search is linear,
        // which is fine for a few events. A null events array throws here, because only Awake
        // checks it for null.
        for (int i = 0; i < events.Length; i++)
        {
            if (!eventIndicesTriggered.Contains(i))
            {
                if (isCountingUp)
                {
                    // In count-up mode, trigger when elapsed time exceeds event time
                    if (time >= events[i].time)
                    {
                        events[i].unityEvent.Invoke();
                        eventIndicesTriggered.Add(i);
                    }
                }
                else
                {
                    // In countdown mode, trigger when remaining time falls below event time
                    if (time <= events[i].time)
                    {
                        events[i].unityEvent.Invoke();
                        eventIndicesTriggered.Add(i);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts or resumes the timer countdown.
    /// </summary>
    public void StartTimer()
    {
        if (!timerActive)
        {
            // A countdown at zero or below would time out on its first frame, so it must be reset
            // with a positive duration first.
            if (!isCountingUp && timeRemaining <= 0) 
            {
                Debug.LogError("Cannot start countdown timer: timeRemaining is less than or equal to 0 ⚠️");
                return;
            }

            // Clearing this lets a reset or restarted countdown signal time-out again. Sound flags
            // and triggered events are cleared only in ResetTimer.
            hasTriggeredTimeOver = false;
            timerActive = true;
            
            // Reset text color to default when starting countdown
            if (!isCountingUp)
            {
                currentTextColor = defaultColor;
                timerText.color = currentTextColor;
            }
            
            Debug.Log($"Timer started in {(isCountingUp ? "count up" : "countdown")} mode! ▶️");
        }
        else
        {
            Debug.LogWarning("Timer is already active ⚠️");
        }
    }

    /// <summary>
    /// Stops the timer countdown.
    /// </summary>
    public void StopTimer()
    {
        if (timerActive)
        {
            timerActive = false;
            Debug.Log($"Timer stopped at {(isCountingUp ? elapsedTime : timeRemaining):F2} seconds ⏹️");
        }
    }
    
    /// <summary>
    /// Resets the timer to its initial state.
    /// </summary>
    public void ResetTimer(float duration)
    {
        // A zero duration is allowed in count-up mode, because time is not used as a limit there.
        if (!isCountingUp && duration <= 0) 
        {
            Debug.LogError("Cannot reset countdown timer: duration must be greater than 0 ⚠️");
            return;
        }

        time = duration;
        timeRemaining = time;
        elapsedTime = 0f;
        
        // Reset text color
        currentTextColor = defaultColor;
        timerText.color = currentTextColor;

        // Update display based on current mode
        UpdateTimerText(isCountingUp ? elapsedTime : timeRemaining);
        // All per-run state is cleared here so events, warnings and time-out can fire again on the
        // next run.
        eventIndicesTriggered.Clear();
        hasTriggeredTimeOver = false;
        timerActive = false;
        
        // Reset sound flags
        warningSoundPlayedYellow = false;
        warningSoundPlayedRed = false;
        timeOverSoundPlayed = false;
        
        Debug.Log($"Timer reset {(isCountingUp ? "to 0" : $"to {duration:F2} seconds")} 🔄");
    }
    
    /// <summary>
    /// Changes timer mode between counting up and counting down.
    /// </summary>
    /// <param name="countUp">True for count up, false for count down</param>
    public void SetCountingMode(bool countUp)
    {
        if (timerActive)
        {
            StopTimer();
        }
        
        isCountingUp = countUp;
        // This reuses the current time. If the mode is countdown and time is 0, ResetTimer rejects
        // the call and leaves the old counters in place.
        ResetTimer(time); // Reset with current time setting
        
        Debug.Log($"Timer mode changed to {(countUp ? "count up" : "countdown")} ⚙️");
    }
}
