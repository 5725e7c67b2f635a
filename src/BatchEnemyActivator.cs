/*
 * Turns on the damage and movement behaviour of enemies grouped under this object. ActivateEnemies
 * finds every EnemyStats below it and enables the Collider2D and EnemyMovement on the same
 * GameObject as each one. It then enables one component of each type listed in the inspector. It
 * only sets enabled flags on components and does not activate any GameObject.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Activates the enemies placed under this object.
/// This activator will search all child objects for EnemyStats components and enable their Collider2D 
/// and EnemyMovement components, allowing them to take damage and move.
/// </summary>
public class BatchEnemyActivator : MonoBehaviour
{
    [Header("Additional Components")]
    [Tooltip("Additional components to enable on each enemy when activated. " +
             "These components will be searched for on each enemy GameObject.")]
    [SerializeField] private List<MonoBehaviour> additionalComponentsToEnable = new List<MonoBehaviour>();
    
    [Header("Debug")]
    [SerializeField] private bool enableDebugLogs = false;

    public void ActivateEnemies()
    {
        // Find all EnemyStats components in child objects (including inactive ones)
        EnemyStats[] enemies = GetComponentsInChildren<EnemyStats>(true);
        
        if (enemies == null || enemies.Length == 0)
        {
            if (enableDebugLogs)
            {
                Debug.LogWarning($"BatchEnemyActivator on {gameObject.name}: No EnemyStats components found in children.");
            }
            return;
        }

        int activatedCount = 0;
        
        // Enable each enemy's components
        foreach (EnemyStats enemyStats in enemies)
        {
            if (enemyStats == null) continue;
            
            // Enable Collider2D
            Collider2D collider = enemyStats.GetComponent<Collider2D>();
            if (collider != null)
            {
                collider.enabled = true;
                if (enableDebugLogs)
                {
                    Debug.Log($"Enabled Collider2D on {enemyStats.gameObject.name}");
                }
            }
            
            // Enable EnemyMovement
            EnemyMovement enemyMovement = enemyStats.GetComponent<EnemyMovement>();
            if (enemyMovement != null)
            {
                enemyMovement.enabled = true;
                if (enableDebugLogs)
                {
                    Debug.Log($"Enabled EnemyMovement on {enemyStats.gameObject.name}");
                }
            }
            
            // Enable additional components
            foreach (MonoBehaviour component in additionalComponentsToEnable)
            {
                if (component == null) continue;
                
                // GetComponent returns only the first match, so an enemy with two components of a
                // listed type gets just one of them enabled.
                MonoBehaviour additionalComponent = enemyStats.GetComponent(component.GetType()) as MonoBehaviour;
                if (additionalComponent != null)
                {
                    additionalComponent.enabled = true;
                    if (enableDebugLogs)
                    {
                        Debug.Log($"Enabled {component.GetType().Name} on {enemyStats.gameObject.name}");
                    }
                }
            }
            
            // Counts every non-null enemy visited, even one where no component was found to
            // enable.
            activatedCount++;
        }

        if (enableDebugLogs)
        {
            Debug.Log($"BatchEnemyActivator on {gameObject.name}: Activated {activatedCount} enemy(ies).");
        }
    }
}
