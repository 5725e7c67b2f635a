using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Components;
using UnityEngine.Localization.Tables;

/// <summary>
/// Component that allows changing LocalizedString references for LocalizeStringEvent components.
/// Attach this to a GameObject to enable dynamic localization key changes via UnityEvents.
/// </summary>
public class LocalizeStringEventChanger : MonoBehaviour
{
    [Header("LocalizeStringEvent Reference")]
    [Tooltip("The LocalizeStringEvent component to modify. If not assigned, will try to find it on this GameObject.")]
    [SerializeField]
    private LocalizeStringEvent localizeStringEvent;

    [Header("Auto-Find Settings")]
    [Tooltip("If true and localizeStringEvent is not assigned, will automatically find the component on this GameObject.")]
    [SerializeField]
    private bool autoFindComponent = true;

    [Tooltip("If true and localizeStringEvent is not assigned, will search in children as well.")]
    [SerializeField]
    private bool searchInChildren = false;

    [Header("Random Entry Key Selection")]
    [Tooltip("List of entry keys to randomly choose from. Set these in the inspector.")]
    [SerializeField]
    private string[] entryKeys = new string[0];

    private void Awake()
    {
        // Auto-find component if not assigned
        if (localizeStringEvent == null && autoFindComponent)
        {
            if (searchInChildren)
            {
                localizeStringEvent = GetComponentInChildren<LocalizeStringEvent>();
            }
            else
            {
                localizeStringEvent = GetComponent<LocalizeStringEvent>();
            }

            if (localizeStringEvent == null)
            {
                Debug.LogWarning($"LocalizeStringEventChanger: No LocalizeStringEvent component found on {gameObject.name}. Please assign one manually or ensure the component exists on this GameObject.");
            }
        }
    }

    /// <summary>
    /// Change the LocalizeStringEvent to use a new LocalizedString reference with both table name and entry key.
    /// This method is designed to be called from UnityEvents.
    /// </summary>
    /// <param name="tableName">The name of the string table to use (e.g., "bed")</param>
    /// <param name="entryKey">The key within the string table (e.g., "Anomali_quest_bed_clue_sparklight")</param>
    public void ChangeStringReference(string tableName, string entryKey)
    {
        if (localizeStringEvent == null)
        {
            Debug.LogError("LocalizeStringEventChanger: LocalizeStringEvent component is null. Cannot change string reference.");
            return;
        }

        // Rejects the change when either argument is null or empty, and leaves the current
        // reference untouched in that case.
        if (string.IsNullOrEmpty(tableName) || string.IsNullOrEmpty(entryKey))
        {
            Debug.LogWarning($"LocalizeStringEventChanger: Invalid table name or entry key. Table: '{tableName}', Entry: '{entryKey}'");
            return;
        }

        // Create new LocalizedString reference
        LocalizedString newStringReference = new LocalizedString((TableReference)tableName, (TableEntryReference)entryKey);

        localizeStringEvent.StringReference = newStringReference;
        
        // Force refresh the string
        localizeStringEvent.RefreshString();
        
        Debug.Log($"LocalizeStringEventChanger: Changed string reference to Table: '{tableName}', Entry: '{entryKey}'");
    }

    /// <summary>
    /// Change only the entry key while keeping the current table name.
    /// This method is designed to be called from UnityEvents.
    /// </summary>
    /// <param name="entryKey">The new entry key to use</param>
    public void ChangeEntryKey(string entryKey)
    {
        if (localizeStringEvent == null)
        {
            Debug.LogError("LocalizeStringEventChanger: LocalizeStringEvent component is null. Cannot change entry key.");
            return;
        }

        if (string.IsNullOrEmpty(entryKey))
        {
            Debug.LogWarning($"LocalizeStringEventChanger: Invalid entry key: '{entryKey}'");
            return;
        }

        string currentTableName = GetCurrentTableName();
        // An entry key without a table cannot be resolved, so this call is refused and
        // ChangeStringReference is the way to set both at once.
        if (string.IsNullOrEmpty(currentTableName))
        {
            Debug.LogWarning("LocalizeStringEventChanger: Current table name is empty. Use ChangeStringReference() instead.");
            return;
        }

        // Update the entry key while keeping the table name
        localizeStringEvent.StringReference.TableEntryReference = entryKey;
        localizeStringEvent.RefreshString();
        Debug.Log($"LocalizeStringEventChanger: Changed entry key to '{entryKey}' in table '{currentTableName}'");
    }

    /// <summary>
    /// Randomly choose one of the predefined entry keys from the entryKeys array.
    /// This method is designed to be called from UnityEvents.
    /// </summary>
    public void ChangeToRandomEntryKey()
    {
        if (entryKeys == null || entryKeys.Length == 0)
        {
            Debug.LogWarning("LocalizeStringEventChanger: No entry keys configured. Please set entryKeys in the inspector.");
            return;
        }

        // Filter out null or empty entry keys
        string[] validEntryKeys = System.Array.FindAll(entryKeys, key => !string.IsNullOrEmpty(key));
        
        if (validEntryKeys.Length == 0)
        {
            Debug.LogWarning("LocalizeStringEventChanger: No valid entry keys found in the list. All entries are null or empty.");
            return;
        }

        // Randomly select an entry key
        int randomIndex = Random.Range(0, validEntryKeys.Length);
        string selectedEntryKey = validEntryKeys[randomIndex];

        // Change to the selected random entry key
        ChangeEntryKey(selectedEntryKey);
        
        Debug.Log($"LocalizeStringEventChanger: Changed to random entry key '{selectedEntryKey}' (selected from {validEntryKeys.Length} valid keys)");
    }

    /// <summary>
    /// Change only the table name while keeping the current entry key.
    /// This method is designed to be called from UnityEvents.
    /// </summary>
    /// <param name="tableName">The new table name to use</param>
    public void ChangeTableName(string tableName)
    {
        if (localizeStringEvent == null)
        {
            Debug.LogError("LocalizeStringEventChanger: LocalizeStringEvent component is null. Cannot change table name.");
            return;
        }

        if (string.IsNullOrEmpty(tableName))
        {
            Debug.LogWarning($"LocalizeStringEventChanger: Invalid table name: '{tableName}'");
            return;
        }

        string currentEntryKey = GetCurrentEntryKey();
        if (string.IsNullOrEmpty(currentEntryKey))
        {
            Debug.LogWarning("LocalizeStringEventChanger: Current entry key is empty. Use ChangeStringReference() instead.");
            return;
        }

        // Update only the table reference while keeping the entry key
        localizeStringEvent.StringReference.TableReference = tableName;
        localizeStringEvent.RefreshString();
        Debug.Log($"LocalizeStringEventChanger: Changed table name to '{tableName}' with entry key '{currentEntryKey}'");
    }

    /// <summary>
    /// Set the LocalizeStringEvent component manually (useful for dynamic assignment).
    /// </summary>
    /// <param name="component">The LocalizeStringEvent component to use</param>
    public void SetLocalizeStringEvent(LocalizeStringEvent component)
    {
        localizeStringEvent = component;
        if (localizeStringEvent == null)
        {
            Debug.LogWarning("LocalizeStringEventChanger: Set LocalizeStringEvent to null.");
        }
    }

    /// <summary>
    /// Get the current LocalizeStringEvent component.
    /// </summary>
    /// <returns>The current LocalizeStringEvent component</returns>
    public LocalizeStringEvent GetLocalizeStringEvent()
    {
        return localizeStringEvent;
    }

    /// <summary>
    /// Get the current table name from the LocalizeStringEvent.
    /// </summary>
    /// <returns>The current table name, or empty string if not set</returns>
    public string GetCurrentTableName()
    {
        if (localizeStringEvent == null)
        {
            return string.Empty;
        }
        return localizeStringEvent.StringReference.TableReference;
    }

    /// <summary>
    /// Get the current entry key from the LocalizeStringEvent.
    /// </summary>
    /// <returns>The current entry key, or empty string if not set</returns>
    public string GetCurrentEntryKey()
    {
        if (localizeStringEvent == null)
        {
            return string.Empty;
        }
        return localizeStringEvent.StringReference.TableEntryReference;
    }

    /// <summary>
    /// Force refresh the current string after changes.
    /// This can be called if you want to manually refresh after external changes.
    /// </summary>
    public void RefreshString()
    {
        if (localizeStringEvent == null)
        {
            Debug.LogError("LocalizeStringEventChanger: LocalizeStringEvent component is null. Cannot refresh string.");
            return;
        }

        localizeStringEvent.RefreshString();
    }
}
