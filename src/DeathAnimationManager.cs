/*
 * Adds a CommonDeathAnimation component to tagged enemies and pushes shared default settings into
 * each one. It lives as a single instance across scene loads: the first copy is kept and any later
 * copy destroys itself in Awake. On Start it can scan the scene by tag; enemies spawned later are
 * handled through OnEnemySpawned. It keeps a list of the components it added, so settings can be
 * re-applied, queried or stripped in bulk.
 */
using UnityEngine;
using System.Collections.Generic;

public class DeathAnimationManager : MonoBehaviour
{
    private static DeathAnimationManager instance;
    public static DeathAnimationManager Instance => instance;

    [Header("Auto-Apply Settings")]
    [SerializeField] private bool autoApplyOnStart = true;
    [SerializeField] private bool applyToExistingEnemies = true;
    [SerializeField] private bool applyToNewEnemies = true;
    
    [Header("Common Death Animation Settings")]
    [SerializeField] private float defaultDeathAnimationDuration = 1f;
    [SerializeField] private AnimationCurve defaultFadeOutCurve = AnimationCurve.EaseInOut(0, 1, 1, 0);
    [SerializeField] private AnimationCurve defaultScaleDownCurve = AnimationCurve.EaseInOut(0, 1, 1, 0.1f);
    [SerializeField] private bool defaultRotateOnDeath = true;
    [SerializeField] private float defaultRotationSpeed = 180f;
    [SerializeField] private bool defaultFadeOutOnDeath = true;
    [SerializeField] private bool defaultScaleDownOnDeath = true;
    [SerializeField] private float defaultDeathSoundVolume = 0.7f;
    [Header("Audio")]
    [SerializeField] private AudioClip defaultDeathSound;
    
    [Header("Enemy Tags")]
    [SerializeField] private string[] enemyTags = { "GroundEnemy", "AirEnemy", "Enemy" };
    
    /// <summary>
    /// Holds only components this manager added; components that were already on an enemy are never
    /// put here.
    /// </summary>
    private List<CommonDeathAnimation> managedDeathAnimations = new List<CommonDeathAnimation>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            // Because the object survives scene loads while Start runs only once, enemies in
            // scenes loaded later are picked up only through OnEnemySpawned or an explicit
            // ApplyToAllEnemiesInScene call.
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    void Start()
    {
        if (autoApplyOnStart)
        {
            ApplyToAllEnemiesInScene();
        }
    }
    
    // Apply common death animation to all existing enemies in the scene
    public void ApplyToAllEnemiesInScene()
    {
        foreach (string tag in enemyTags)
        {
            // Unity throws if a listed tag is not defined in the project's tag settings, which
            // stops the scan for any remaining tags.
            GameObject[] enemiesWithTag = GameObject.FindGameObjectsWithTag(tag);
            
            foreach (GameObject enemy in enemiesWithTag)
            {
                ApplyDeathAnimationToEnemy(enemy);
            }
        }
        
        // The count includes every component added so far, not just the ones added by this scan.
        Debug.Log($"[DeathAnimationManager] Applied common death animation to {managedDeathAnimations.Count} enemies.");
    }
    
    // Apply common death animation to a specific enemy
    public void ApplyDeathAnimationToEnemy(GameObject enemy)
    {
        if (enemy == null)
        {
            return;
        }
        
        // Check if already has a death animation component
        if (enemy.GetComponent<CommonDeathAnimation>() != null)
        {
            Debug.Log($"[DeathAnimationManager] Enemy {enemy.name} already has a death animation component.");
            // This check makes repeated scans harmless: an enemy never gets a second copy, and
            // existing settings are left untouched.
            return;
        }
        
        // Add the common death animation component
        CommonDeathAnimation deathAnimation = enemy.AddComponent<CommonDeathAnimation>();
        
        // Configure it using the manager's default values (optional)
        ConfigureDeathAnimation(deathAnimation);
        
        // AddComponent has already run the new component's Awake, so its recorded scale and color
        // are the enemy's values at this moment.
        managedDeathAnimations.Add(deathAnimation);
        
        Debug.Log($"[DeathAnimationManager] Applied death animation to {enemy.name}");
    }
    
    // Configure death animation settings
    private void ConfigureDeathAnimation(CommonDeathAnimation deathAnimation)
    {
        // Only duration and the rotate, fade and scale flags are copied; the component keeps its
        // own curves, rotation speed, sound clip and volume.
        deathAnimation.SetDeathAnimationDuration(defaultDeathAnimationDuration);
        deathAnimation.SetRotationEnabled(defaultRotateOnDeath);
        deathAnimation.SetFadeOutEnabled(defaultFadeOutOnDeath);
        deathAnimation.SetScaleDownEnabled(defaultScaleDownOnDeath);
    }
    
    // Remove death animation from a specific enemy
    public void RemoveDeathAnimationFromEnemy(GameObject enemy)
    {
        if (enemy == null)
        {
            return;
        }
        
        CommonDeathAnimation deathAnimation = enemy.GetComponent<CommonDeathAnimation>();
        if (deathAnimation != null)
        {
            managedDeathAnimations.Remove(deathAnimation);
            // DestroyImmediate removes the component at once, so its OnDestroy unsubscribes from
            // the death event before this method returns.
            DestroyImmediate(deathAnimation);
            
            Debug.Log($"[DeathAnimationManager] Removed death animation from {enemy.name}");
        }
    }
    
    // Update all death animations with current settings
    public void UpdateAllDeathAnimationSettings()
    {
        foreach (CommonDeathAnimation deathAnimation in managedDeathAnimations)
        {
            if (deathAnimation != null)
            {
                // Pushes the current default values, including any changed in the Inspector since
                // the components were added, and skips components that have been destroyed.
                ConfigureDeathAnimation(deathAnimation);
            }
        }
    }
    
    // Get all managed death animations
    public List<CommonDeathAnimation> GetManagedDeathAnimations()
    {
        // Clean up null references
        managedDeathAnimations.RemoveAll(anim => anim == null);
        // Destroyed components are pruned first, and a copy is returned so callers cannot change
        // the managed list itself.
        return new List<CommonDeathAnimation>(managedDeathAnimations);
    }
    
    // Clear all managed death animations
    public void ClearAllDeathAnimations()
    {
        foreach (CommonDeathAnimation deathAnimation in managedDeathAnimations)
        {
            if (deathAnimation != null)
            {
                DestroyImmediate(deathAnimation);
            }
        }
        
        // The list is emptied even for entries that were already destroyed, so the manager starts
        // from nothing afterwards.
        managedDeathAnimations.Clear();
    }
    
    // Method to be called when new enemies spawn (for commonenemyspawner integration)
    public void OnEnemySpawned(GameObject enemy)
    {
        if (applyToNewEnemies)
        {
            // With applyToNewEnemies off, spawned enemies get no component from this path, though
            // a later full scene scan still reaches them.
            ApplyDeathAnimationToEnemy(enemy);
        }
    }
    
    // Context menu methods
    [ContextMenu("Apply to All Enemies")]
    private void ApplyToAllEnemiesContextMenu()
    {
        ApplyToAllEnemiesInScene();
    }
    
    [ContextMenu("Clear All Death Animations")]
    private void ClearAllDeathAnimationsContextMenu()
    {
        ClearAllDeathAnimations();
    }
    
    [ContextMenu("Update All Settings")]
    private void UpdateAllSettingsContextMenu()
    {
        UpdateAllDeathAnimationSettings();
    }
}
