/*
 * Adds keyboard controls and an on-screen panel for testing the enemy knockback controller. Start
 * takes the controller singleton and disables this component if it is absent. Otherwise it
 * subscribes to the knockback event, so every knockback is logged with its force and the enemy's
 * resistance; OnDestroy unsubscribes. Each frame, when the debug UI is on, one key flips knockback
 * on or off and another shows or hides the panel. A third key triggers knockback on the living
 * enemy nearest the Player-tagged object. The panel draws the controller's debug text line by
 * line, followed by the key list.
 */
using UnityEngine;

/// <summary>
/// Enemy Knockback Debugger - Helper script for testing and debugging enemy knockback
/// Provides keyboard shortcuts and debug visualizations for the knockback system
/// </summary>
public class EnemyKnockbackDebugger : MonoBehaviour
{
    [Header("Debug Settings")]
    [SerializeField] private bool enableDebugUI = true;
    [SerializeField] private bool showDebugInfo = true;
    [SerializeField] private KeyCode toggleKnockbackKey = KeyCode.K;
    [SerializeField] private KeyCode debugInfoKey = KeyCode.I;
    
    [Header("Test Settings")]
    [SerializeField] private KeyCode testKnockbackKey = KeyCode.T;
    
    private EnemyKnockbackController knockbackController;
    private bool debugInfoVisible = false;
    /// <summary>
    /// Local copy of the on/off setting; it starts true and only this component's toggle changes
    /// it.
    /// </summary>
    private bool knockbackEnabledState = true; // Default state
    
    private void Start()
    {
        // Initialization with error handling
        knockbackController = EnemyKnockbackController.Instance;
        if (knockbackController == null)
        {
            Debug.LogWarning("⚠️ EnemyKnockbackController not found! Make sure it's in the scene.");
            // Disabling stops Update and OnGUI; OnDestroy still runs, and removing a handler that
            // was never added is a no-op.
            enabled = false;
            return;
        }
        
        // Subscribe to knockback events for feedback
        EnemyKnockbackController.OnEnemyKnockedBack += OnEnemyKnockedBack;
        
        Debug.Log("🎯 EnemyKnockbackDebugger initialized");
        Debug.Log("Controls:");
        Debug.Log($"  {toggleKnockbackKey} - Toggle knockback system");
        Debug.Log($"  {debugInfoKey} - Toggle debug info display");
        Debug.Log($"  {testKnockbackKey} - Test knockback on closest enemy");
    }
    
    private void OnDestroy()
    {
        // Clean unsubscription
        EnemyKnockbackController.OnEnemyKnockedBack -= OnEnemyKnockedBack;
    }
    
    private void Update()
    {
        // With the debug UI off, none of the three keys respond.
        if (!enableDebugUI) return;
        
        HandleInput();
    }
    
    private void HandleInput()
    {
        // Toggle knockback system
        if (Input.GetKeyDown(toggleKnockbackKey))
        {
            ToggleKnockbackSystem();
        }
        
        // Toggle debug info display
        if (Input.GetKeyDown(debugInfoKey))
        {
            ToggleDebugInfo();
        }
        
        // Test knockback on closest enemy
        if (Input.GetKeyDown(testKnockbackKey))
        {
            TestKnockbackOnClosestEnemy();
        }
    }
    
    private void ToggleKnockbackSystem()
    {
        if (knockbackController == null) return;
        
        // The current state is the one this key last set, starting from enabled; each press
        // flips it.
        bool currentState = knockbackEnabledState;
        knockbackEnabledState = !currentState;
        knockbackController.SetKnockbackEnabled(!currentState);
        Debug.Log($"🎯 Knockback system toggled to: {!currentState}");
    }
    
    private void ToggleDebugInfo()
    {
        debugInfoVisible = !debugInfoVisible;
        Debug.Log($"📊 Debug info display: {(debugInfoVisible ? "ON" : "OFF")}");
    }
    
    private void TestKnockbackOnClosestEnemy()
    {
        if (knockbackController == null) return;
        
        // Find all enemies in scene
        EnemyStats[] enemies = FindObjectsOfType<EnemyStats>();
        if (enemies.Length == 0)
        {
            Debug.Log("❌ No enemies found to test knockback on");
            return;
        }
        
        // Find player to calculate distance
        Transform playerTransform = FindPlayerTransform();
        if (playerTransform == null)
        {
            Debug.Log("❌ Player not found for knockback test");
            return;
        }
        
        // Find closest enemy
        EnemyStats closestEnemy = null;
        // Starting at float.MaxValue ensures the first living enemy checked becomes the closest.
        float closestDistance = float.MaxValue;
        
        foreach (EnemyStats enemy in enemies)
        {
            // Check if enemy is valid and not dead
            if (enemy == null || enemy.IsKilled) continue;
            
            // Vector2.Distance drops the z component, so distance is measured in the XY plane
            // only.
            float distance = Vector2.Distance(enemy.transform.position, playerTransform.position);
            // Strict less-than keeps the earlier enemy in the array when two are equally close.
            if (distance < closestDistance)
            {
                closestEnemy = enemy;
                closestDistance = distance;
            }
        }
        
        if (closestEnemy != null)
        {
            // Apply knockback directly
            knockbackController.TriggerKnockback(closestEnemy);
            Debug.Log($"🧪 Test knockback applied to {closestEnemy.name}");
        }
        else
        {
            // Reached when every enemy found is dead or destroyed.
            Debug.Log("❌ No valid enemies found for knockback test");
        }
    }
    
    private Transform FindPlayerTransform()
    {
        GameObject playerObj = GameObject.FindGameObjectWithTag("Player");
        // Null when no object carries the Player tag.
        return playerObj?.transform;
    }
    
    /// <summary>
    /// Handler for knockback events - provides debug feedback
    /// </summary>
    private void OnEnemyKnockedBack(EnemyStats enemy, float force)
    {
        Debug.Log($"💥 Enemy {enemy.name} was knocked back with force {force:F2} (resistance: {enemy.knockbackResistance:F2})");
    }
    
    private void OnGUI()
    {
        // The panel needs all three flags; showDebugInfo is only set in the inspector, so when it
        // is off the info key cannot show the panel.
        if (!enableDebugUI || !showDebugInfo || !debugInfoVisible) return;
        
        if (knockbackController == null) return;
        
        // Display debug info
        GUILayout.BeginArea(new Rect(10, 10, 300, 200));
        GUILayout.BeginVertical("box");
        
        GUILayout.Label("Enemy Knockback Debug Info");
        GUILayout.Space(5);
        
        // Each newline-separated line of the controller's debug text becomes its own label.
        string[] debugLines = knockbackController.GetDebugInfo().Split('\n');
        foreach (string line in debugLines)
        {
            GUILayout.Label(line);
        }
        
        GUILayout.Space(10);
        GUILayout.Label("Controls:");
        GUILayout.Label($"  {toggleKnockbackKey} - Toggle knockback");
        GUILayout.Label($"  {debugInfoKey} - Toggle this info");
        GUILayout.Label($"  {testKnockbackKey} - Test knockback");
        
        // Begin and End calls must stay paired in reverse order, or IMGUI reports layout errors.
        GUILayout.EndVertical();
        GUILayout.EndArea();
    }
}
