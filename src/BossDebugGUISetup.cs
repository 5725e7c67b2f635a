using System;
using UnityEngine;

/// <summary>
/// Configuration settings for the Boss Debug GUI system.
/// </summary>
[Serializable]
public class BossDebugGUISettings
{
    /// <summary>
    /// These values are copied into BossDebugGUI's private fields of the same names by
    /// ConfigureDebugGUI.
    /// </summary>
    [Header("GUI Configuration")]
    public bool enableDebugGUI = true;
    public KeyCode toggleKey = KeyCode.F1;
    
    [Header("GUI Appearance")]
    public int guiWidth = 350;
    public int guiHeight = 600;
    public int margin = 20;
    
    [Header("Auto Setup")]
    public bool autoFindBoss = true;
    public bool createGUIOnStart = true;
}

/// <summary>
/// Setup and configuration helper for the Boss Debug GUI system.
/// Automatically creates and configures BossDebugGUI components with proper boss references.
/// </summary>
public class BossDebugGUISetup : MonoBehaviour
{
    [Header("Setup Configuration")]
    [SerializeField]
    private BossDebugGUISettings settings = new BossDebugGUISettings();
    
    [Header("Manual References (Optional)")]
    [SerializeField]
    private AdvancedBossStateMachine targetBoss;
    [SerializeField]
    private BossDebugGUI existingDebugGUI;
    
    private BossDebugGUI createdDebugGUI;
    
    void Start()
    {
        // With createGUIOnStart off, nothing happens until SetupDebugGUI is invoked from the
        // context menu or from code.
        if (settings.createGUIOnStart)
        {
            SetupDebugGUI();
        }
    }
    
    /// <summary>
    /// Set up boss debug GUI with automatic or manual boss detection
    /// </summary>
    [ContextMenu("Setup Debug GUI")]
    public void SetupDebugGUI()
    {
        // The overlay is found or created before the boss check. A new overlay object can
        // therefore exist even when setup then fails for lack of a boss.
        BossDebugGUI debugGUI = GetOrCreateDebugGUI();
        AdvancedBossStateMachine boss = GetTargetBoss();
        
        if (boss == null)
        {
            Debug.LogError("BossDebugGUISetup: No AdvancedBossStateMachine found! Please assign one manually or ensure one exists in the scene.");
            return;
        }
        
        if (debugGUI == null)
        {
            Debug.LogError("BossDebugGUISetup: Failed to create or find BossDebugGUI component!");
            return;
        }
        
        ConfigureDebugGUI(debugGUI, boss);
        
        Debug.Log($"Boss Debug GUI successfully setup for boss: {boss.name}");
    }
    
    /// <summary>
    /// Get existing debug GUI or create a new one
    /// </summary>
    private BossDebugGUI GetOrCreateDebugGUI()
    {
        // Check for manually assigned GUI first
        if (existingDebugGUI != null)
        {
            // Priority order: manually assigned overlay, then one created earlier, then any
            // overlay in the scene, and only then a new one.
            return existingDebugGUI;
        }
        
        // Check if already created
        if (createdDebugGUI != null)
        {
            return createdDebugGUI;
        }
        
        // Look for existing BossDebugGUI component
        var existing = FindObjectOfType<BossDebugGUI>();
        if (existing != null)
        {
            // An overlay found in the scene is stored as created, so RemoveDebugGUI will destroy
            // it too.
            createdDebugGUI = existing;
            return existing;
        }
        
        // Create new GameObject with BossDebugGUI component
        GameObject debugGUIObject = new GameObject("BossDebugGUI");
        createdDebugGUI = debugGUIObject.AddComponent<BossDebugGUI>();
        
        // Keep it persistent across scenes
        if (Application.isPlaying)
        {
            DontDestroyOnLoad(debugGUIObject);
        }
        
        return createdDebugGUI;
    }
    
    /// <summary>
    /// Get target boss for debug GUI
    /// </summary>
    private AdvancedBossStateMachine GetTargetBoss()
    {
        // Check for manually assigned boss first
        if (targetBoss != null)
        {
            return targetBoss;
        }
        
        // Checks this GameObject before searching the scene. With autoFindBoss off and no assigned
        // boss, the method returns null.
        if (settings.autoFindBoss)
        {
            // Look for AdvancedBossStateMachine on this GameObject
            var bossOnThis = GetComponent<AdvancedBossStateMachine>();
            if (bossOnThis != null)
            {
                return bossOnThis;
            }
            
            // Look for AdvancedBossStateMachine in scene
            var boss = FindObjectOfType<AdvancedBossStateMachine>();
            if (boss != null)
            {
                return boss;
            }
        }
        
        return null;
    }
    
    /// <summary>
    /// Configure the debug GUI with the specified boss and settings
    /// </summary>
    private void ConfigureDebugGUI(BossDebugGUI debugGUI, AdvancedBossStateMachine boss)
    {
        // Set boss reference
        debugGUI.SetBossStateMachine(boss);
        
        // Apply settings using reflection for private fields
        var debugGUIType = typeof(BossDebugGUI);
        
        // Set GUI visibility
        var showDebugField = debugGUIType.GetField("showDebugGUI", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (showDebugField != null)
        {
            // This overwrites any visibility toggled earlier with the value from the settings.
            showDebugField.SetValue(debugGUI, settings.enableDebugGUI);
        }
        
        // Set toggle key
        var toggleKeyField = debugGUIType.GetField("toggleKey", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (toggleKeyField != null)
        {
            toggleKeyField.SetValue(debugGUI, settings.toggleKey);
        }
        
        // Set GUI dimensions
        var guiWidthField = debugGUIType.GetField("guiWidth", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (guiWidthField != null)
        {
            guiWidthField.SetValue(debugGUI, settings.guiWidth);
        }
        
        var guiHeightField = debugGUIType.GetField("guiHeight", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (guiHeightField != null)
        {
            guiHeightField.SetValue(debugGUI, settings.guiHeight);
        }
        
        var marginField = debugGUIType.GetField("margin", 
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        if (marginField != null)
        {
            marginField.SetValue(debugGUI, settings.margin);
        }
    }
    
    /// <summary>
    /// Toggle debug GUI visibility at runtime
    /// </summary>
    [ContextMenu("Toggle Debug GUI")]
    public void ToggleDebugGUI()
    {
        if (createdDebugGUI != null)
        {
            createdDebugGUI.ToggleGUI();
        }
        else if (existingDebugGUI != null)
        {
            existingDebugGUI.ToggleGUI();
        }
        else
        {
            var debugGUI = FindObjectOfType<BossDebugGUI>();
            if (debugGUI != null)
            {
                debugGUI.ToggleGUI();
            }
            else
            {
                Debug.LogWarning("No BossDebugGUI found to toggle!");
            }
        }
    }
    
    /// <summary>
    /// Remove debug GUI from scene
    /// </summary>
    [ContextMenu("Remove Debug GUI")]
    public void RemoveDebugGUI()
    {
        // Only an overlay held in createdDebugGUI is destroyed. A manually assigned
        // existingDebugGUI is left in place.
        if (createdDebugGUI != null)
        {
            // Destroy is only valid in play mode. The context menu can run in edit mode, where
            // DestroyImmediate is needed.
            if (Application.isPlaying)
            {
                Destroy(createdDebugGUI.gameObject);
            }
            else
            {
                DestroyImmediate(createdDebugGUI.gameObject);
            }
            createdDebugGUI = null;
        }
        
        Debug.Log("Boss Debug GUI removed.");
    }
    
    /// <summary>
    /// Update boss reference at runtime
    /// </summary>
    public void SetTargetBoss(AdvancedBossStateMachine boss)
    {
        targetBoss = boss;
        
        // If neither overlay reference is set, only targetBoss changes, and it is used on the next
        // SetupDebugGUI.
        var debugGUI = createdDebugGUI ?? existingDebugGUI;
        if (debugGUI != null)
        {
            debugGUI.SetBossStateMachine(boss);
        }
    }
    
    /// <summary>
    /// Update debug GUI settings at runtime
    /// </summary>
    public void SetDebugGUISettings(BossDebugGUISettings newSettings)
    {
        // The new settings are not pushed to an existing overlay until SetupDebugGUI runs again.
        settings = newSettings;
    }
    
    /// <summary>
    /// Get the current debug GUI instance
    /// </summary>
    public BossDebugGUI GetDebugGUI()
    {
        return createdDebugGUI ?? existingDebugGUI;
    }
    
    /// <summary>
    /// Check if debug GUI is currently active
    /// </summary>
    public bool IsDebugGUIActive()
    {
        var debugGUI = GetDebugGUI();
        // This reports whether the overlay's GameObject is active, not whether the panel is
        // currently shown through the toggle.
        return debugGUI != null && debugGUI.gameObject.activeInHierarchy;
    }
}
