/*
 * Deactivates its own GameObject whenever an active Cop exists in the scene, checking on enable
 * and on start as configured. If autoEnableWhenAllCopsDisabled is set, it can reactivate itself
 * when told a Cop was disabled and no Cop remains active. The disableOnControllerFound flag gates
 * only the automatic checks, and ForceEnable and ReEnableAutoDisable flip it at runtime.
 */
using UnityEngine;

public class Thief : MonoBehaviour
{
    [Header("Scene Target Settings")]
    [SerializeField] private bool checkOnEnable = true;
    [SerializeField] private bool checkOnStart = true;
    [SerializeField] private bool showDebugLogs = true;

    [Header("Auto-Disable Behavior")]
    [SerializeField] private bool disableOnControllerFound = true;
    [SerializeField] private bool autoEnableWhenAllCopsDisabled = false;

    private void OnEnable()
    {
        if (checkOnEnable && disableOnControllerFound)
        {
            CheckForController();
        }
    }

    private void Start()
    {
        if (checkOnStart && disableOnControllerFound)
        {
            CheckForController();
        }
    }

    public void CheckForController()
    {
        // Search for any Cop component in the active scene
        Cop activeController = FindObjectOfType<Cop>();

        // FindObjectOfType ignores inactive GameObjects by default, so only a Cop on an active
        // object triggers the deactivation.
        if (activeController != null)
        {
            if (showDebugLogs)
            {
                Debug.Log($"[Thief] {gameObject.name} found Cop, disabling self");
            }
            
            gameObject.SetActive(false);
        }
        else
        {
            if (showDebugLogs)
            {
                Debug.Log($"[Thief] {gameObject.name} no Cop found, staying enabled");
            }
        }
    }

    /// <summary>
    /// Calls the check directly, bypassing the flag, so it can deactivate this object even after
    /// ForceEnable.
    /// </summary>
    public void ManualCheck()
    {
        CheckForController();
    }

    /// <summary>
    /// Only clears the flag; it does not reactivate an object that is already inactive.
    /// </summary>
    public void ForceEnable()
    {
        disableOnControllerFound = false;
        
        if (showDebugLogs)
        {
            Debug.Log($"[Thief] {gameObject.name} force enabled, will not auto-disable");
        }
    }

    public void ReEnableAutoDisable()
    {
        disableOnControllerFound = true;
        
        if (showDebugLogs)
        {
            Debug.Log($"[Thief] {gameObject.name} auto-disable re-enabled");
        }
    }

    /// <summary>
    /// Called when a Cop is disabled. If autoEnableWhenAllCopsDisabled is true and this is the last active Cop, this object will be enabled.
    /// </summary>
    public void OnCopDisabled()
    {
        if (!autoEnableWhenAllCopsDisabled || gameObject.activeInHierarchy) return;

        Cop[] cops = FindObjectsOfType<Cop>();
        bool anyCopActive = false;
        foreach (Cop cop in cops)
        {
            if (cop != null && cop.gameObject.activeInHierarchy)
            {
                anyCopActive = true;
                break;
            }
        }

        if (!anyCopActive)
        {
            // Activation runs OnEnable, and any check made there finds no active Cop, so the
            // object stays on. If a parent is inactive, the object still will not be active in the
            // hierarchy.
            gameObject.SetActive(true);
            if (showDebugLogs)
            {
                Debug.Log($"[Thief] {gameObject.name} auto-enabled because all Cops are disabled");
            }
        }
    }
}
