/*
 * Plays audio clips when an Animator's parameters match per-rule conditions, polling them every
 * frame. Update evaluates every enabled, named rule by ANDing its conditions. A false-to-true edge
 * calls TriggerRule, and a true-to-false edge calls StopRule when stopOnExit is set. Clips play on
 * a fixed pool of child AudioSources created in Awake and handed out round-robin by
 * GetNextAudioSource. The per-rule runtime fields and the lastConditionStates dictionary carry
 * state between frames, so Awake must build the pool, lookup and last states before Start or
 * Update run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AnimatorSoundTrigger : MonoBehaviour
{
    /// <summary>
    /// Rule edited in the inspector. The NonSerialized fields are runtime state written by
    /// TriggerRule, StopRule, CheckAllRules and VerifySoundPlaying; they are not saved with the
    /// component, so they start at their defaults.
    /// </summary>
    [System.Serializable]
    public class SoundTriggerRule
    {
        [Header("Rule Info")]
        public string ruleName = "New Rule";
        public bool enabled = true;
        /// <summary>
        /// Only changes the order rules are evaluated within one frame. OnValidate raises negative
        /// values to 0 in the editor.
        /// </summary>
        public int priority = 0; // Higher priority rules are checked first
        
        [Header("Parameter Conditions")]
        public ParameterCondition[] conditions = new ParameterCondition[0];
        
        [Header("Sound Configuration")]
        public AudioClip soundClip;
        public AudioEnums.SoundCategory soundCategory = AudioEnums.SoundCategory.SFX;
        public float volume = 1.0f;
        public bool loop = false;
        
        [Header("Timing")]
        public float delay = 0f;
        /// <summary>
        /// Measured from lastTriggerTime. For example, if the rule triggered at 10.0 with a
        /// cooldown of 2, an attempt at 11.5 gives 1.5 &lt; 2 and is skipped, while an attempt at
        /// 12.0 proceeds.
        /// </summary>
        public float cooldown = 0f;
        public bool playOnEnter = true;
        public bool stopOnExit = true; // When conditions become false
        [Tooltip("Start sound at specific timestamp (format: mm:ss:ss or mm:ss:ms). Leave empty to start from beginning.")]
        public string startSoundAt = ""; // Timestamp format: "mm:ss:ss" or "mm:ss:ms"

        [Header("Advanced")]
        public bool oneShot = false; // Play only once per animator session
        public bool interruptPrevious = false; // Stop other sounds when this plays

        // Runtime variables (not serialized)
        [System.NonSerialized] public float lastTriggerTime = 0f;
        /// <summary>
        /// Set true by TriggerRule as soon as a play is scheduled. It is cleared by StopRule,
        /// StopAllSounds, VerifySoundPlaying and CheckAllRules when the assigned source is found
        /// silent.
        /// </summary>
        [System.NonSerialized] public bool isPlaying = false;
        [System.NonSerialized] public AudioSource currentAudioSource;
        [System.NonSerialized] public bool hasBeenTriggered = false;
    }

    [System.Serializable]
    public class ParameterCondition
    {
        public string parameterName = "";
        public ParameterType parameterType = ParameterType.Bool;
        public ComparisonType comparisonType = ComparisonType.Equals;

        // Value storage for different types
        public bool boolValue = false;
        public int intValue = 0;
        public float floatValue = 0f;
        public string stringValue = "";

        public enum ParameterType
        {
            Bool,
            Int,
            Float,
            /// <summary>
            /// Trigger conditions pass while the trigger is set.
            /// </summary>
            Trigger
        }

        /// <summary>
        /// For Bool, ordering follows bool.CompareTo, where false sorts below true, so GreaterThan
        /// with a target of false passes only when the parameter is true.
        /// </summary>
        public enum ComparisonType
        {
            Equals,
            NotEquals,
            GreaterThan,
            LessThan,
            GreaterThanOrEquals,
            LessThanOrEquals
        }
    }

    [Header("Sound Triggers")]
    [SerializeField] private List<SoundTriggerRule> soundRules = new List<SoundTriggerRule>();
    
    [Header("Animator Reference")]
    [SerializeField] private Animator animator;
    
    [Header("Audio Configuration")]
    [SerializeField] private AudioEnums.SoundCategory defaultSoundCategory = AudioEnums.SoundCategory.SFX;
    /// <summary>
    /// Read once in Awake to size the pool; changing it later does not resize audioSources.
    /// </summary>
    [SerializeField] private int maxConcurrentSounds = 5;
    /// <summary>
    /// When every pooled source is busy, true lets GetNextAudioSource take one that is still
    /// playing; false makes TriggerRule give up for that attempt.
    /// </summary>
    [SerializeField] private bool allowOverlapping = true;
    [SerializeField] private bool logTriggerEvents = true;
    
    [Header("Debug")]
    [SerializeField] private bool showDebugInfo = false;

    // Internal state
    private AudioSource[] audioSources;
    /// <summary>
    /// Name-to-rule map used only by the public name-based methods. With duplicate names, the last
    /// rule in soundRules wins.
    /// </summary>
    private Dictionary<string, SoundTriggerRule> ruleLookup;
    /// <summary>
    /// Keyed by rule name, so rules sharing a name also share one edge-detection state.
    /// </summary>
    private Dictionary<string, bool> lastConditionStates;
    /// <summary>
    /// Coroutines waiting out rule.delay, keyed by rule instance, so StopRule can cancel a play
    /// that has not started yet.
    /// </summary>
    private Dictionary<SoundTriggerRule, Coroutine> pendingDelayedPlays = new Dictionary<SoundTriggerRule, Coroutine>();
    /// <summary>
    /// Index of the source handed out last; the next search in GetNextAudioSource begins at this
    /// index.
    /// </summary>
    private int currentAudioSourceIndex = 0;

    // Events
    public System.Action<string> OnSoundTriggered;
    public System.Action<string> OnSoundStopped;
    public System.Action<SoundTriggerRule> OnRuleMatched;

    private void Awake()
    {
        // Auto-assign animator if not set
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        // Disabling here keeps Start and Update from running, so no other method reaches a null
        // animator through the polling path.
        if (animator == null)
        {
            Debug.LogError("AnimatorSoundTrigger: No Animator found! Please assign one.");
            enabled = false;
            return;
        }

        // The order matters because InitializeLastStates reads conditions against the Animator.
        // Seeding it with current values means a rule whose conditions already hold at startup
        // does not fire until they turn false and then true again.
        InitializeAudioSources();
        BuildRuleLookup();
        InitializeLastStates();
    }

    private void Start()
    {
        // Initial check
        CheckAllRules();
    }

    private void Update()
    {
        CheckAllRules();
    }

    private void InitializeAudioSources()
    {
        audioSources = new AudioSource[maxConcurrentSounds];
        for (int i = 0; i < maxConcurrentSounds; i++)
        {
            // Each pooled source sits on its own child object named by its index.
            GameObject audioObj = new GameObject($"AudioSource_{i}");
            audioObj.transform.SetParent(transform);
            audioSources[i] = audioObj.AddComponent<AudioSource>();
            audioSources[i].playOnAwake = false;
            audioSources[i].loop = false;
            
            // Assign to appropriate mixer group
            if (SoundManager.Instance != null)
            {
                // Only a starting group: TriggerRule overwrites it with the rule's category on
                // every play.
                audioSources[i].outputAudioMixerGroup = SoundManager.Instance.GetMixerGroupForCategory(defaultSoundCategory);
            }
        }
    }

    private void BuildRuleLookup()
    {
        ruleLookup = new Dictionary<string, SoundTriggerRule>();
        foreach (var rule in soundRules)
        {
            // Rules with an empty name are skipped here, in InitializeLastStates and in
            // CheckAllRules, so they can only be reached through AddSoundRule's list and never
            // fire from the Animator.
            if (!string.IsNullOrEmpty(rule.ruleName))
            {
                if (ruleLookup.ContainsKey(rule.ruleName))
                {
                    Debug.LogWarning($"AnimatorSoundTrigger: Duplicate rule name '{rule.ruleName}' found. Using the last one.");
                }
                ruleLookup[rule.ruleName] = rule;
            }
        }
    }

    private void InitializeLastStates()
    {
        lastConditionStates = new Dictionary<string, bool>();
        foreach (var rule in soundRules)
        {
            if (!string.IsNullOrEmpty(rule.ruleName))
            {
                lastConditionStates[rule.ruleName] = CheckRuleConditions(rule);
            }
        }
    }

    private void CheckAllRules()
    {
        if (animator == null) return;

        // Sort rules by priority (highest first)
        var sortedRules = soundRules.Where(r => r.enabled).OrderByDescending(r => r.priority);

        // ToList materialises the sequence, so handlers of OnSoundTriggered that call AddSoundRule
        // or RemoveSoundRule do not modify soundRules while it is being enumerated.
        foreach (var rule in sortedRules.ToList())
        {
            if (string.IsNullOrEmpty(rule.ruleName)) continue;

            bool currentConditionState = CheckRuleConditions(rule);
            // A name missing from the map reads as false.
            bool lastConditionState = lastConditionStates.GetValueOrDefault(rule.ruleName, false);
            
            // Safety check: if rule is marked as playing but audio source is not playing, reset state
            if (rule.isPlaying && rule.currentAudioSource != null && !rule.currentAudioSource.isPlaying)
            {
                if (showDebugInfo)
                {
                    Debug.LogWarning($"AnimatorSoundTrigger: Rule '{rule.ruleName}' was marked as playing but AudioSource is not playing. Resetting state.");
                }
                rule.isPlaying = false;
                rule.currentAudioSource = null;
            }

            // Check for state changes
            if (currentConditionState && !lastConditionState)
            {
                // Conditions became true - check if rule should be triggered
                bool shouldTrigger = !rule.isPlaying || (rule.currentAudioSource != null && !rule.currentAudioSource.isPlaying);
                if (shouldTrigger)
                {
                    TriggerRule(rule);
                }
                else
                {
                    if (showDebugInfo)
                    {
                        Debug.Log($"AnimatorSoundTrigger: Rule '{rule.ruleName}' condition became true but rule is already playing. Skipping trigger.");
                    }
                }
            }
            else if (currentConditionState && lastConditionState)
            {
                // Conditions are still true - check if audio source stopped playing (e.g., end of music track)
                if (rule.isPlaying && rule.currentAudioSource != null && !rule.currentAudioSource.isPlaying)
                {
                    if (showDebugInfo)
                    {
                        Debug.LogWarning($"AnimatorSoundTrigger: Rule '{rule.ruleName}' condition is still true but sound stopped. Retriggering.");
                    }
                    rule.isPlaying = false;
                    rule.currentAudioSource = null;
                    TriggerRule(rule);
                }
            }
            else if (!currentConditionState && lastConditionState)
            {
                // Conditions became false
                if (rule.stopOnExit)
                {
                    StopRule(rule);
                }
            }

            // Recorded for every evaluated rule, even when TriggerRule returned early, so a rising
            // edge that was rejected is not retried on the next frame.
            lastConditionStates[rule.ruleName] = currentConditionState;
        }
    }

    private bool CheckRuleConditions(SoundTriggerRule rule)
    {
        if (rule.conditions == null || rule.conditions.Length == 0)
            return false;

        // All conditions must be true for the rule to trigger
        foreach (var condition in rule.conditions)
        {
            if (!CheckParameterCondition(condition))
                return false;
        }

        return true;
    }

    private bool CheckParameterCondition(ParameterCondition condition)
    {
        // An empty parameter name fails the condition and therefore the whole rule.
        if (string.IsNullOrEmpty(condition.parameterName))
            return false;

        // Check if parameter exists
        if (!animator.HasParameter(condition.parameterName))
        {
            if (showDebugInfo)
            {
                Debug.LogWarning($"AnimatorSoundTrigger: Parameter '{condition.parameterName}' not found in Animator!");
            }
            // A parameter the Animator lacks fails the condition instead of throwing.
            return false;
        }

        // Get current parameter value and compare
        switch (condition.parameterType)
        {
            case ParameterCondition.ParameterType.Bool:
                bool boolValue = animator.GetBool(condition.parameterName);
                return CompareValues(boolValue, condition.boolValue, condition.comparisonType);

            case ParameterCondition.ParameterType.Int:
                int intValue = animator.GetInteger(condition.parameterName);
                return CompareValues(intValue, condition.intValue, condition.comparisonType);

            case ParameterCondition.ParameterType.Float:
                float floatValue = animator.GetFloat(condition.parameterName);
                return CompareValues(floatValue, condition.floatValue, condition.comparisonType);

            case ParameterCondition.ParameterType.Trigger:
                // Trigger parameters pass while the trigger is set
                return animator.GetBool(condition.parameterName);
        }

        // Reached only for a parameterType value outside the enum.
        return false;
    }

    private bool CompareValues<T>(T current, T target, ParameterCondition.ComparisonType comparisonType) where T : System.IComparable<T>
    {
        // CompareTo gives the sign used below. For example, a float parameter of 0.5 against a
        // target of 1.0 is negative, so LessThan and LessThanOrEquals pass. Float Equals is an
        // exact comparison.
        int comparison = current.CompareTo(target);
        
        switch (comparisonType)
        {
            case ParameterCondition.ComparisonType.Equals:
                return comparison == 0;
            case ParameterCondition.ComparisonType.NotEquals:
                return comparison != 0;
            case ParameterCondition.ComparisonType.GreaterThan:
                return comparison > 0;
            case ParameterCondition.ComparisonType.LessThan:
                return comparison < 0;
            case ParameterCondition.ComparisonType.GreaterThanOrEquals:
                return comparison >= 0;
            case ParameterCondition.ComparisonType.LessThanOrEquals:
                return comparison <= 0;
        }

        return false;
    }

    private void TriggerRule(SoundTriggerRule rule)
    {
        if (showDebugInfo)
        {
            Debug.Log($"AnimatorSoundTrigger: TriggerRule called for '{rule.ruleName}' - Clip: {(rule.soundClip != null ? rule.soundClip.name : "NULL")}, IsPlaying: {rule.isPlaying}, HasBeenTriggered: {rule.hasBeenTriggered}");
        }

        // Each of these gates returns before any state changes, so a rejected attempt does not
        // update lastTriggerTime or hasBeenTriggered.
        if (rule.soundClip == null)
        {
            if (showDebugInfo)
            {
                Debug.LogWarning($"AnimatorSoundTrigger: Rule '{rule.ruleName}' has no sound clip assigned!");
            }
            return;
        }

        // Check cooldown
        if (rule.cooldown > 0 && Time.time - rule.lastTriggerTime < rule.cooldown)
        {
            if (showDebugInfo)
            {
                Debug.Log($"AnimatorSoundTrigger: Rule '{rule.ruleName}' is on cooldown. Time since last trigger: {Time.time - rule.lastTriggerTime}s");
            }
            return;
        }

        // Check if one-shot and already triggered
        if (rule.oneShot && rule.hasBeenTriggered)
        {
            if (showDebugInfo)
            {
                Debug.Log($"AnimatorSoundTrigger: Rule '{rule.ruleName}' is oneShot and has already been triggered. Skipping.");
            }
            return;
        }

        // Stop other sounds if this interrupts previous
        if (rule.interruptPrevious)
        {
            // Runs before a source is picked, so every pooled source is free and every rule's
            // isPlaying is reset, including this rule's own.
            StopAllSounds();
        }

        // Get an available audio source
        var audioSource = GetNextAudioSource();
        if (audioSource == null)
        {
            if (showDebugInfo)
            {
                Debug.LogWarning("AnimatorSoundTrigger: No available audio sources!");
            }
            return;
        }

        // Stop any existing sound on this audio source before playing the new one
        if (audioSource.isPlaying)
        {
            if (showDebugInfo)
            {
                Debug.Log($"AnimatorSoundTrigger: Stopping AudioSource that was playing clip '{(audioSource.clip != null ? audioSource.clip.name : "NULL")}' to play '{rule.soundClip.name}'");
            }
            audioSource.Stop();
        }
        
        // Double check the audio source is really stopped
        if (audioSource.isPlaying)
        {
            audioSource.Stop();
        }

        // Clear the clip before reassigning to ensure a clean state
        audioSource.clip = null;
        
        // Setup audio source
        audioSource.clip = rule.soundClip;
        // Volume and loop are copied onto the shared source each time, since pooled sources carry
        // over settings from whichever rule used them last.
        audioSource.volume = rule.volume;
        audioSource.loop = rule.loop;
        
        if (showDebugInfo)
        {
            Debug.Log($"AnimatorSoundTrigger: Configuring rule '{rule.ruleName}' - Clip: {(rule.soundClip != null ? rule.soundClip.name : "NULL")}, Volume: {rule.volume}, Loop: {rule.loop}, Category: {rule.soundCategory}");
        }
        
        // Assign mixer group based on rule category
        if (SoundManager.Instance != null)
        {
            // The source keeps this group until its next use, so the category set in
            // InitializeAudioSources only applies to sources that have never played.
            var mixerGroup = SoundManager.Instance.GetMixerGroupForCategory(rule.soundCategory);
            audioSource.outputAudioMixerGroup = mixerGroup;
            
            if (showDebugInfo)
            {
                Debug.Log($"AnimatorSoundTrigger: Setting mixer group for {rule.soundCategory} to {(mixerGroup != null ? mixerGroup.name : "NULL")}");
            }
        }
        else if (showDebugInfo)
        {
            Debug.LogWarning("AnimatorSoundTrigger: SoundManager.Instance is null, cannot set mixer group");
        }

        // Play with delay if specified
        if (rule.delay > 0)
        {
            // The coroutine is stored so StopRule can cancel it; PlayWithDelay removes the entry
            // itself once the wait ends.
            pendingDelayedPlays[rule] = StartCoroutine(PlayWithDelay(audioSource, rule));
        }
        else
        {
            PlaySound(audioSource, rule);
        }

        // Update rule state
        rule.lastTriggerTime = Time.time;
        rule.currentAudioSource = audioSource;
        rule.hasBeenTriggered = true;
        rule.isPlaying = true;
        
        // Verify sound is actually playing after a frame
        StartCoroutine(VerifySoundPlaying(rule, audioSource));

        // Fire events
        OnSoundTriggered?.Invoke(rule.ruleName);
        OnRuleMatched?.Invoke(rule);

        if (logTriggerEvents)
        {
            Debug.Log($"AnimatorSoundTrigger: Triggered rule '{rule.ruleName}'");
        }
    }

    private void StopRule(SoundTriggerRule rule)
    {
        // A pending entry may hold null if the coroutine finished synchronously, so only a real
        // Coroutine is stopped.
        if (pendingDelayedPlays.TryGetValue(rule, out var pending))
        {
            if (pending != null)
            {
                StopCoroutine(pending);
            }
            pendingDelayedPlays.Remove(rule);
        }

        if (rule.currentAudioSource != null && rule.currentAudioSource.isPlaying)
        {
            rule.currentAudioSource.Stop();
        }

        // Cleared, and OnSoundStopped is raised, even if nothing was playing.
        rule.isPlaying = false;
        rule.currentAudioSource = null;
        OnSoundStopped?.Invoke(rule.ruleName);

        if (logTriggerEvents)
        {
            Debug.Log($"AnimatorSoundTrigger: Stopped rule '{rule.ruleName}'");
        }
    }
    
    /// <summary>
    /// Parses a timestamp string in format "mm:ss:ss" or "mm:ss:ms" and converts it to seconds.
    /// Returns 0 if the string is empty or invalid.
    /// </summary>
    private float ParseTimeString(string timeString)
    {
        if (string.IsNullOrEmpty(timeString))
            return 0f;
            
        timeString = timeString.Trim();
        string[] parts = timeString.Split(':');
        
        // Exactly three colon-separated parts are required; "mm:ss" alone is rejected and treated
        // as 0.
        if (parts.Length != 3)
        {
            Debug.LogWarning($"AnimatorSoundTrigger: Invalid time format '{timeString}'. Expected format: mm:ss:ss or mm:ss:ms");
            return 0f;
        }
        
        if (int.TryParse(parts[0], out int minutes) && 
            int.TryParse(parts[1], out int seconds) && 
            int.TryParse(parts[2], out int subSeconds))
        {
            // Convert subseconds to decimal seconds
            // If it's 2 digits (ss), treat as hundredths of a second
            // If it's 3 digits (ms), treat as milliseconds
            float milliseconds;
            // Worked values: "01:05:250" has three sub-second digits, so 60 + 5 + 0.25 = 65.25.
            // "01:05:50" gives 65.5. Any other length is read as hundredths, so "01:05:5" gives
            // 65.05.
            if (parts[2].Length == 3)
            {
                milliseconds = subSeconds / 1000f; // ms to s
            }
            else
            {
                milliseconds = subSeconds / 100f; // hundredths to s
            }
            
            return (minutes * 60f) + seconds + milliseconds;
        }
        
        Debug.LogWarning($"AnimatorSoundTrigger: Failed to parse time string '{timeString}'");
        return 0f;
    }

    private void PlaySound(AudioSource audioSource, SoundTriggerRule rule)
    {
        // Set the audio source time to the specified timestamp if provided
        if (!string.IsNullOrEmpty(rule.startSoundAt))
        {
            float startTime = ParseTimeString(rule.startSoundAt);
            // A result of 0, whether from an empty, malformed or all-zero timestamp, skips
            // seeking.
            if (startTime > 0f && audioSource.clip != null)
            {
                // Clamp to clip length to avoid errors
                startTime = Mathf.Clamp(startTime, 0f, audioSource.clip.length);
                audioSource.time = startTime;
            }
        }
        
        if (showDebugInfo)
        {
            Debug.Log($"AnimatorSoundTrigger: Playing sound for rule '{rule.ruleName}' - Clip: {(audioSource.clip != null ? audioSource.clip.name : "NULL")}, Volume: {audioSource.volume}, IsPlaying: {audioSource.isPlaying}");
        }
        
        // Verify the clip is assigned
        if (audioSource.clip == null)
        {
            Debug.LogError($"AnimatorSoundTrigger: AudioSource clip is null when trying to play rule '{rule.ruleName}'!");
            return;
        }
        
        // Play the sound
        audioSource.Play();
        
        // Log the state right after Play()
        if (showDebugInfo)
        {
            Debug.Log($"AnimatorSoundTrigger: After Play() - IsPlaying: {audioSource.isPlaying}, Clip: {(audioSource.clip != null ? audioSource.clip.name : "NULL")}, Volume: {audioSource.volume}, MixerGroup: {(audioSource.outputAudioMixerGroup != null ? audioSource.outputAudioMixerGroup.name : "NULL")}");
        }
        
        if (!audioSource.isPlaying && showDebugInfo)
        {
            Debug.LogWarning($"AnimatorSoundTrigger: AudioSource.Play() was called but isPlaying is still false for rule '{rule.ruleName}'. This may indicate an issue with the AudioSource or mixer group.");
        }
    }

    private IEnumerator PlayWithDelay(AudioSource audioSource, SoundTriggerRule rule)
    {
        // The delay is read once, when the wait begins; editing rule.delay afterwards does not
        // change this wait.
        yield return new WaitForSeconds(rule.delay);
        // From here StopRule can no longer cancel the play through the coroutine.
        pendingDelayedPlays.Remove(rule);
        PlaySound(audioSource, rule);
        
        // Verify sound is playing after delay
        yield return null; // Wait one frame to ensure Play() has registered
        // The nested check waits one more frame, so the state is confirmed two frames after Play.
        yield return StartCoroutine(VerifySoundPlaying(rule, audioSource));
    }
    
    private IEnumerator VerifySoundPlaying(SoundTriggerRule rule, AudioSource audioSource)
    {
        // After one frame, isPlaying and currentAudioSource are set from whether this source is
        // actually playing.
        yield return null; // Wait one frame to ensure AudioSource state is updated
        
        if (audioSource != null && audioSource.isPlaying)
        {
            rule.isPlaying = true;
            rule.currentAudioSource = audioSource;
            if (showDebugInfo)
            {
                Debug.Log($"AnimatorSoundTrigger: Verified rule '{rule.ruleName}' is playing successfully.");
            }
        }
        else
        {
            // AudioSource failed to start playing - reset state
            rule.isPlaying = false;
            rule.currentAudioSource = null;
            
            if (showDebugInfo)
            {
                Debug.LogWarning($"AnimatorSoundTrigger: Rule '{rule.ruleName}' failed to start playing! AudioSource: {(audioSource != null ? "exists" : "NULL")}, IsPlaying: {(audioSource != null ? audioSource.isPlaying.ToString() : "N/A")}, Clip: {(audioSource != null && audioSource.clip != null ? audioSource.clip.name : "NULL")}");
            }
        }
    }

    private AudioSource GetNextAudioSource()
    {
        // Find available audio source
        for (int i = 0; i < audioSources.Length; i++)
        {
            int index = (currentAudioSourceIndex + i) % audioSources.Length;
            if (!audioSources[index].isPlaying)
            {
                currentAudioSourceIndex = index;
                return audioSources[index];
            }
        }

        // If no available source and overlapping allowed, reuse next one
        if (allowOverlapping)
        {
            // Every source is busy, so the one after the last used index is returned while still
            // playing; TriggerRule then stops it.
            currentAudioSourceIndex = (currentAudioSourceIndex + 1) % audioSources.Length;
            return audioSources[currentAudioSourceIndex];
        }

        return null;
    }

    public void StopAllSounds()
    {
        // Public entry point, also used by interruptPrevious.
        foreach (var audioSource in audioSources)
        {
            audioSource.Stop();
        }

        // Reset all rule states
        foreach (var rule in soundRules)
        {
            rule.isPlaying = false;
            rule.currentAudioSource = null;
        }

        if (logTriggerEvents)
        {
            Debug.Log("AnimatorSoundTrigger: Stopped all sounds");
        }
    }

    // Public methods for runtime control
    public void AddSoundRule(SoundTriggerRule newRule)
    {
        if (newRule == null) return;
        
        soundRules.Add(newRule);
        // Rebuilding the last states from current conditions means a new rule whose conditions
        // already hold will not fire until they go false and then true again.
        BuildRuleLookup();
        InitializeLastStates();
        
        if (showDebugInfo)
        {
            Debug.Log($"AnimatorSoundTrigger: Added rule '{newRule.ruleName}'");
        }
    }

    public bool RemoveSoundRule(string ruleName)
    {
        // Takes the first match in list order, whereas GetSoundRule returns the last rule with a
        // duplicate name.
        var rule = soundRules.FirstOrDefault(r => r.ruleName == ruleName);
        if (rule != null)
        {
            if (rule.isPlaying)
            {
                StopRule(rule);
            }
            
            soundRules.Remove(rule);
            BuildRuleLookup();
            InitializeLastStates();
            
            if (showDebugInfo)
            {
                Debug.Log($"AnimatorSoundTrigger: Removed rule '{ruleName}'");
            }
            return true;
        }
        return false;
    }

    public SoundTriggerRule[] GetSoundRules()
    {
        // A new array is returned, but it holds the same rule objects, so edits to them affect
        // live behaviour.
        return soundRules.ToArray();
    }

    public SoundTriggerRule GetSoundRule(string ruleName)
    {
        // Returns null for unknown names.
        return ruleLookup.GetValueOrDefault(ruleName);
    }

    /// <summary>
    /// Plays a rule by name without checking enabled or its conditions. The clip, cooldown and
    /// oneShot gates in TriggerRule still apply, and lastConditionStates is left unchanged.
    /// </summary>
    public bool TriggerRule(string ruleName)
    {
        var rule = GetSoundRule(ruleName);
        if (rule != null)
        {
            TriggerRule(rule);
            return true;
        }
        return false;
    }

    public bool StopRule(string ruleName)
    {
        var rule = GetSoundRule(ruleName);
        if (rule != null)
        {
            StopRule(rule);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Editor callback when inspector values change; it keeps the pool size at one or more before
    /// Awake reads it.
    /// </summary>
    private void OnValidate()
    {
        // Auto-assign animator
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }

        // Validate settings
        if (maxConcurrentSounds < 1)
        {
            maxConcurrentSounds = 1;
        }

        // Keep priorities non-negative
        for (int i = 0; i < soundRules.Count; i++)
        {
            if (soundRules[i].priority < 0)
            {
                soundRules[i].priority = 0;
            }
        }
    }
}
