/*
 * Activates a list of scene objects one at a time, in list order, on each call to
 * EnableNextObject. Start can first switch them all off. A single index then advances through the
 * list and is never reset, so each entry is enabled at most once.
 */
using UnityEngine;
using System.Collections.Generic;

public class SequentialObjectEnabler : MonoBehaviour
{
    [System.Serializable]
    public class SequenceItem
    {
        public GameObject objectToEnable;
        [Tooltip("Optional name/description for this item")]
        public string description;
    }

    [Header("Sequence Configuration")]
    [SerializeField] private List<SequenceItem> sequenceObjects = new List<SequenceItem>();

    [Header("Settings")]
    [Tooltip("Should objects be disabled at start?")]
    [SerializeField] private bool disableAllOnStart = true;

    [Header("Debug")]
    [SerializeField] private bool showDebugLogs = true;

    /// <summary>
    /// Index of the next entry to enable; it only grows.
    /// </summary>
    private int currentIndex = 0;

    private void Start()
    {
        if (disableAllOnStart)
        {
            // Disable all objects at start
            foreach (var item in sequenceObjects)
            {
                if (item.objectToEnable != null)
                {
                    item.objectToEnable.SetActive(false);
                }
            }
        }
    }

    public void EnableNextObject()
    {
        // Once the index is past the end, a call does nothing except the optional log.
        if (currentIndex >= sequenceObjects.Count)
        {
            if (showDebugLogs)
            {
                Debug.Log("⚠️ No more objects to enable in the sequence!");
            }
            return;
        }

        SequenceItem item = sequenceObjects[currentIndex];
        
        // Check for null references
        if (item.objectToEnable == null)
        {
            if (showDebugLogs)
            {
                Debug.LogWarning($"⚠️ Null object reference at index {currentIndex}!");
            }
            // Skipping a missing entry and recursing means one call still enables the next real
            // object. For entries [A, null, B], the second call passes index 1 and enables B,
            // leaving the index at 3.
            currentIndex++;
            EnableNextObject(); // Try next item
            return;
        }

        // Enable the object
        item.objectToEnable.SetActive(true);

        if (showDebugLogs)
        {
            string itemName = string.IsNullOrEmpty(item.description) 
                ? item.objectToEnable.name 
                : item.description;
            Debug.Log($"✅ Enabled object [{currentIndex}]: {itemName}");
        }

        currentIndex++;
    }
}
