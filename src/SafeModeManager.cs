/*
 * Holds a persistent safe-mode flag: Awake loads it through SettingsSaver with the Inspector value
 * as fallback, and SetSafeMode saves a change and raises the static SafeModeChanged event.
 */
using System;
using UnityEngine;

public class SafeModeManager : MonoBehaviour
{
    [SerializeField] private bool safeModeOn = false;
    
    public bool IsSafeMode => safeModeOn;

    public static SafeModeManager Instance { get; private set; }
    public static event Action<bool> SafeModeChanged;

    void Awake()
    {
        Debug.Log("[SafeModeManager] Awake called");
        // A duplicate is destroyed before it can replace Instance or load the setting.
        if (Instance != null && Instance != this)
        {
            Debug.Log("[SafeModeManager] Destroying duplicate instance");
            Destroy(gameObject);
            return;
        }
        Instance = this;
        DontDestroyOnLoad(gameObject);
        Debug.Log("[SafeModeManager] Instance set and DontDestroyOnLoad applied");
        
        // Load saved setting from local storage with fallback to inspector default
        bool inspectorDefault = safeModeOn;
        // The stored value replaces the Inspector default whenever SettingsSaver has one.
        bool loadedValue = SettingsSaver.LoadSafeModeWithFallback(safeModeOn);
        safeModeOn = loadedValue;
        Debug.Log($"[SafeModeManager] Loaded Safe Mode setting: {safeModeOn} (inspector default was: {inspectorDefault})");
    }

    public void SetSafeMode(bool value)
    {
        // Setting the current value does nothing: no save and no event.
        if (safeModeOn == value) return;
        
        safeModeOn = value;
        SettingsSaver.SaveSafeMode(value);
        SafeModeChanged?.Invoke(safeModeOn);
        
        Debug.Log($"[SafeModeManager] Safe Mode set to: {safeModeOn}");
    }
}
