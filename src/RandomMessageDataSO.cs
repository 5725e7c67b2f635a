/*
 * Holds an editable list of strings and hands one back per call to GetRandomMessage. It uses
 * either a shuffled pass over the non-empty entries or independent random draws. The shuffle path
 * is taken only when shuffleOnStart is set and shuffledIndices has been built by
 * InitializeShuffle, which OnEnable, AddMessage, RemoveMessageAt and Reshuffle call. Otherwise
 * GetRandomIndex draws each time. lastSelectedIndex and the shuffle state exist only at runtime
 * and are shared by these methods.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "RandomMessageData", menuName = "UI/Random Message Data")]
public class RandomMessageDataSO : ScriptableObject
{
    [Header("Messages")]
    [SerializeField] [TextArea(2, 4)] private List<string> messages = new List<string>();
    
    [Header("Settings")]
    [SerializeField] private bool allowDuplicateConsecutive = false;
    [SerializeField] private bool shuffleOnStart = false;
    
    [Header("Debug Info")]
    [SerializeField] private bool showDebugInfo = false;
    
    // Runtime data (not serialized)
    private int lastSelectedIndex = -1;
    private List<int> shuffledIndices;
    private int shufflePosition = 0;
    
    // Public properties
    public int MessageCount => messages?.Count ?? 0;
    /// <summary>
    /// Returns a read-only view of the list, not a copy, so later edits show through; it is null
    /// when the list is null.
    /// </summary>
    public System.Collections.Generic.IReadOnlyList<string> Messages => messages?.AsReadOnly();
    
    void OnEnable()
    {
        // OnEnable runs when the asset is loaded, so the first pass exists before any call when
        // shuffling is on.
        if (shuffleOnStart)
        {
            InitializeShuffle();
        }
    }
    
    /// <summary>
    /// Gets a random message from the collection
    /// </summary>
    public string GetRandomMessage()
    {
        if (messages == null || messages.Count == 0)
        {
            if (showDebugInfo)
                Debug.LogWarning($"RandomMessageDataSO ({name}): No messages available");
            return string.Empty;
        }
        
        // Filter out empty messages
        var validMessages = new List<int>();
        // Null and empty strings are never returned. Valid indices are rebuilt on every call, so
        // edits take effect at once on the random path.
        for (int i = 0; i < messages.Count; i++)
        {
            if (!string.IsNullOrEmpty(messages[i]))
                validMessages.Add(i);
        }
        
        if (validMessages.Count == 0)
        {
            if (showDebugInfo)
                Debug.LogWarning($"RandomMessageDataSO ({name}): All messages are empty");
            return string.Empty;
        }
        
        int selectedIndex;
        
        // Use shuffled order if enabled
        if (shuffleOnStart && shuffledIndices != null)
        {
            selectedIndex = GetNextShuffledIndex(validMessages);
        }
        else
        {
            // Use simple random selection
            selectedIndex = GetRandomIndex(validMessages);
        }
        
        // Recorded on both paths, though only GetRandomIndex reads it.
        lastSelectedIndex = selectedIndex;
        
        if (showDebugInfo)
            Debug.Log($"RandomMessageDataSO ({name}): Selected message {selectedIndex}: \"{messages[selectedIndex]}\"");
        
        return messages[selectedIndex];
    }
    
    /// <summary>
    /// Gets a specific message by index
    /// </summary>
    public string GetMessageByIndex(int index)
    {
        // An out-of-range index or a null list gives an empty string, and so does a null entry.
        if (messages == null || index < 0 || index >= messages.Count)
        {
            if (showDebugInfo)
                Debug.LogWarning($"RandomMessageDataSO ({name}): Invalid index {index}. Valid range: 0-{messages?.Count - 1}");
            return string.Empty;
        }
        
        return messages[index] ?? string.Empty;
    }
    
    /// <summary>
    /// Adds a message to the collection
    /// </summary>
    public void AddMessage(string message)
    {
        if (messages == null)
            messages = new List<string>();
            
        messages.Add(message);
        
        // Rebuilding here restarts the pass at position 0, so messages already shown in the
        // current pass can come again.
        if (shuffleOnStart)
        {
            InitializeShuffle(); // Reinitialize shuffle with new message
        }
        
        if (showDebugInfo)
            Debug.Log($"RandomMessageDataSO ({name}): Added message: \"{message}\"");
    }
    
    /// <summary>
    /// Removes a message by index
    /// </summary>
    public bool RemoveMessageAt(int index)
    {
        if (messages == null || index < 0 || index >= messages.Count)
            return false;
            
        string removedMessage = messages[index];
        messages.RemoveAt(index);
        
        if (shuffleOnStart)
        {
            InitializeShuffle(); // Reinitialize shuffle
        }
        
        if (showDebugInfo)
            Debug.Log($"RandomMessageDataSO ({name}): Removed message at index {index}: \"{removedMessage}\"");
            
        return true;
    }
    
    /// <summary>
    /// Clears all messages
    /// </summary>
    public void ClearMessages()
    {
        if (messages != null)
        {
            messages.Clear();
            // Runtime state is reset along with the list; -1 matches no index, so the next draw is
            // unrestricted.
            lastSelectedIndex = -1;
            shuffledIndices = null;
            shufflePosition = 0;
            
            if (showDebugInfo)
                Debug.Log($"RandomMessageDataSO ({name}): All messages cleared");
        }
    }
    
    /// <summary>
    /// Reshuffles the message order
    /// </summary>
    public void Reshuffle()
    {
        // Does nothing unless shuffling is enabled.
        if (shuffleOnStart)
        {
            InitializeShuffle();
            if (showDebugInfo)
                Debug.Log($"RandomMessageDataSO ({name}): Messages reshuffled");
        }
    }
    
    /// <summary>
    /// Initializes the shuffled order of message indices
    /// </summary>
    private void InitializeShuffle()
    {
        if (messages == null || messages.Count == 0)
            return;
            
        // Create list of valid message indices
        shuffledIndices = new List<int>();
        for (int i = 0; i < messages.Count; i++)
        {
            if (!string.IsNullOrEmpty(messages[i]))
                shuffledIndices.Add(i);
        }
        
        // Fisher-Yates shuffle algorithm
        for (int i = shuffledIndices.Count - 1; i > 0; i--)
        {
            // Swaps each slot, working from the end, with a random slot at or before it. The
            // integer Random.Range excludes its max, hence i + 1. For [0,1,2], i=2 picks from
            // 0..2, then i=1 picks from 0..1.
            int randomIndex = Random.Range(0, i + 1);
            (shuffledIndices[i], shuffledIndices[randomIndex]) = (shuffledIndices[randomIndex], shuffledIndices[i]);
        }
        
        shufflePosition = 0;
    }
    
    /// <summary>
    /// Gets the next index from the shuffled list
    /// </summary>
    private int GetNextShuffledIndex(List<int> validMessages)
    {
        if (shuffledIndices == null || shuffledIndices.Count == 0)
        {
            InitializeShuffle();
        }
        
        if (shuffledIndices == null || shuffledIndices.Count == 0)
        {
            // Fallback to random if shuffle failed
            return GetRandomIndex(validMessages);
        }
        
        // Move to next position in shuffle
        if (shufflePosition >= shuffledIndices.Count)
        {
            // A fresh pass begins here, and its first index may equal the last index of the
            // previous pass, because allowDuplicateConsecutive is not applied on this path.
            InitializeShuffle(); // Reshuffle when we reach the end
        }
        
        int selectedIndex = shuffledIndices[shufflePosition];
        shufflePosition++;
        
        return selectedIndex;
    }
    
    /// <summary>
    /// Gets a random index, avoiding consecutive duplicates if enabled
    /// </summary>
    private int GetRandomIndex(List<int> validMessages)
    {
        if (validMessages.Count == 1)
            return validMessages[0];
            
        // Up to 10 draws try to avoid repeating lastSelectedIndex, so a repeat is still possible.
        // With two valid messages, each draw repeats with chance 1/2, which leaves about 1 in 1024
        // after ten draws.
        int attempts = 0;
        int selectedIndex;
        
        do
        {
            selectedIndex = validMessages[Random.Range(0, validMessages.Count)];
            attempts++;
        }
        while (!allowDuplicateConsecutive && selectedIndex == lastSelectedIndex && attempts < 10 && validMessages.Count > 1);
        
        return selectedIndex;
    }
}
