/*
 * Makes a dash pass through enemies by switching off collisions between the player layer and a
 * list of named layers, and gives the units a phase look for a set time. PlayerMovement's dash
 * coroutine calls OnDashStart, which starts DisableCollidersTemporarily. That coroutine finds
 * every UnitsStats under the "Formation" object (or under this object), turns on Physics2D ignore
 * for each layer pair, and swaps each unit's SpriteRenderer material. When disableDuration has
 * passed, RestoreDashState replays the undo data from the two collections and clears isDisabling.
 * OnDisable does the same restore if the object goes inactive mid-dash.
 */
using System.Collections;
using UnityEngine;

public class DashColliderDisabler : MonoBehaviour
{
    /// <summary>
    /// Checked only in Start, where it just stops the logging, and in OnDashStart, where it blocks
    /// the effect.
    /// </summary>
    [Header("Dash Invincibility Settings")]
    [Tooltip("Enable/disable this gimmick")]
    [SerializeField] private bool gimmickEnabled = true;

    /// <summary>
    /// Not linked in code to PlayerMovement's dashDuration, so the two timings must be kept in step
    /// by hand.
    /// </summary>
    [Tooltip("Duration in seconds that dash invincibility lasts")]
    [SerializeField] private float disableDuration = 0.2f;
    
    [Header("Visual Effect")]
    [Tooltip("Material to apply during dash (phase effect)")]
    [SerializeField] private Material phaseMaterial;

    /// <summary>
    /// Names are turned into layer indices on every dash, and empty or unknown names are skipped
    /// with a warning.
    /// </summary>
    [Header("Collision Matrix (Player vs these layers ignored during dash)")]
    [Tooltip("Layer names. Player layer's collision with each of these is temporarily disabled for the dash duration.")]
    [SerializeField] private string[] layersToIgnoreDuringDash = new string[] { "EnemyAttacks", "GroundEnemy", "EnemyBullet", "AirEnemy" };

    /// <summary>
    /// True from the coroutine's first step until RestoreDashState or the no-units exit, and
    /// OnDashStart and OnDisable both depend on it.
    /// </summary>
    private bool isDisabling;
    /// <summary>
    /// Keyed by GameObject, so a unit met twice in one dash keeps its first, pre-phase material.
    /// </summary>
    private System.Collections.Generic.Dictionary<GameObject, Material> originalMaterials = new System.Collections.Generic.Dictionary<GameObject, Material>();
    /// <summary>
    /// Undo log of layer pairs and their previous ignore flags, replayed in insertion order by
    /// RestoreDashState.
    /// </summary>
    private System.Collections.Generic.List<(int layerA, int layerB, bool prevValue)> restoredCollisionState = new System.Collections.Generic.List<(int, int, bool)>();

    /// <summary>
    /// Only logs the setup and sets no state, so nothing else relies on it having run.
    /// </summary>
    void Start()
    {
        Debug.Log("=== DashColliderDisabler.Start() called ===");
        if (!gimmickEnabled)
        {
            Debug.Log("DashColliderDisabler is disabled on " + gameObject.name);
            return;
        }
        
        Debug.Log("DashColliderDisabler started on " + gameObject.name);
        Debug.Log($"GameObject: {gameObject.name}, GimmickEnabled: {gimmickEnabled}, Disable Duration: {disableDuration}");
        
        // Check if Formation is parent or find it
        GameObject formationObj = GameObject.Find("Formation");
        if (formationObj == null)
        {
            Debug.LogWarning("Could not find Formation GameObject! This component should be on Formation or its child.");
        }
        
        Debug.Log($"DashColliderDisabler on: {gameObject.name}, Formation found: {formationObj != null}");

        // Log hierarchy for debugging
        Debug.Log($"Direct children count: {transform.childCount}");
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            Debug.Log($"  Child {i}: {child.name}");
        }

        // Search in Formation if it exists, otherwise search in current GameObject
        UnitsStats[] units;
        // Uses the same root choice as DisableCollidersTemporarily, so the units logged here are
        // the ones a dash would affect.
        if (formationObj != null && gameObject != formationObj)
        {
            Debug.Log("Searching for UnitsStats in Formation GameObject...");
            units = formationObj.GetComponentsInChildren<UnitsStats>();
        }
        else
        {
            units = GetComponentsInChildren<UnitsStats>();
        }

        Debug.Log($"Found {units.Length} UnitsStats components:");
        foreach (UnitsStats unit in units)
        {
            Debug.Log($"  - {unit.name} (Parent: {unit.transform.parent.name})");
            Collider2D col = unit.GetComponent<Collider2D>();
            if (col != null)
            {
                Debug.Log($"    - Collider2D: {col.GetType().Name}, Enabled: {col.enabled}");
            }
            else
            {
                Debug.Log($"    - No Collider2D found");
            }
        }

        // Also find PlayerMovement to verify connection
        PlayerMovement movement = GameObject.Find("Formation")?.GetComponent<PlayerMovement>();
        if (movement != null)
        {
            Debug.Log("DashColliderDisabler: Found PlayerMovement on Formation");
        }
        else
        {
            Debug.LogWarning("DashColliderDisabler: PlayerMovement not found on Formation object!");
        }
    }

    /// <summary>
    /// If a dash comes while the window is still active, it is dropped rather than extending the
    /// window, and the effect still ends disableDuration after the first call.
    /// </summary>
    public void OnDashStart()
    {
        Debug.Log($"OnDashStart called - enabled: {enabled}, gimmickEnabled: {gimmickEnabled}, isDisabling: {isDisabling}");
        
        if (!enabled)
        {
            Debug.Log("DashColliderDisabler component is disabled, returning");
            return;
        }
        if (!gimmickEnabled)
        {
            Debug.Log("DashColliderDisabler gimmick is disabled, returning");
            return;
        }
        
        if (isDisabling)
        {
            Debug.Log("Already disabling colliders, skipping");
            return;
        }
            
        Debug.Log("Starting DisableCollidersTemporarily coroutine");
        StartCoroutine(DisableCollidersTemporarily());
    }
    
    private IEnumerator DisableCollidersTemporarily()
    {
        // Returns before any state is touched, so a second run can't overwrite the undo data of
        // the active one.
        if (isDisabling)
        {
            Debug.Log("DisableCollidersTemporarily: Already disabling, aborting");
            yield break;
        }
        
        Debug.Log("DisableCollidersTemporarily: Starting coroutine");
        isDisabling = true;

        // Clear previous states
        originalMaterials.Clear();
        restoredCollisionState.Clear();

        // Find Formation object
        GameObject formationObj = GameObject.Find("Formation");
        UnitsStats[] units;

        if (formationObj != null && gameObject != formationObj)
        {
            units = formationObj.GetComponentsInChildren<UnitsStats>();
        }
        else
        {
            units = GetComponentsInChildren<UnitsStats>();
        }

        // Resets isDisabling before exiting so the next dash can try again, and it dumps the
        // hierarchy to show where the units are missing.
        if (units == null || units.Length == 0)
        {
            Debug.LogWarning("DashColliderDisabler: No UnitsStats components found in " + gameObject.name);
            if (formationObj != null)
            {
                LogGameObjectHierarchy(formationObj.transform, 0);
            }
            else
            {
                LogGameObjectHierarchy(transform, 0);
            }
            isDisabling = false;
            yield break;
        }

        // Collision matrix: Player vs each listed layer. Both are physically on the Player layer (UnitsStats child),
        // so we only ignore by layer index — no need to disable Collider2D (which would remove them from game).
        int playerLayerIndex = units[0].gameObject.layer;
        if (layersToIgnoreDuringDash != null)
        {
            foreach (string layerName in layersToIgnoreDuringDash)
            {
                if (string.IsNullOrEmpty(layerName)) continue;
                int otherLayerIndex = LayerMask.NameToLayer(layerName);
                if (otherLayerIndex < 0)
                {
                    Debug.LogWarning("DashColliderDisabler: Layer '" + layerName + "' not found. Skipping.");
                    continue;
                }
                // The layer collision matrix is global, so every object on these layers is
                // affected, not only the units. Because the prior flag is recorded, a pair that
                // was already ignored (true) is restored to true, not to false.
                bool prevIgnore = Physics2D.GetIgnoreLayerCollision(playerLayerIndex, otherLayerIndex);
                restoredCollisionState.Add((playerLayerIndex, otherLayerIndex, prevIgnore));
                Physics2D.IgnoreLayerCollision(playerLayerIndex, otherLayerIndex, true);
            }
        }

        // Apply phase material to all UnitsStats objects (visual effect)
        foreach (UnitsStats unit in units)
        {
            GameObject receiverObject = unit.gameObject;

            // With no phaseMaterial set, no materials are recorded and only the collision change
            // happens.
            if (phaseMaterial != null)
            {
                SpriteRenderer sr = unit.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    if (!originalMaterials.ContainsKey(receiverObject))
                    {
                        originalMaterials[receiverObject] = sr.material;
                    }
                    sr.material = phaseMaterial;
                }
            }
        }

        Debug.Log($"DashColliderDisabler: Ignoring Player vs {restoredCollisionState.Count} layer(s) for {disableDuration}s.");

        // This uses scaled time, so a timeScale of 0 holds the ignore state and the phase material
        // until time runs again. If the object is disabled or destroyed here, OnDisable performs
        // the restore instead.
        yield return new WaitForSeconds(disableDuration);

        RestoreDashState();
    }

    /// <summary>
    /// Coroutines on a disabled behaviour don't resume, so without this the ignore flags and the
    /// phase material would stay in place. StopAllCoroutines keeps a later resume from restoring a
    /// second time.
    /// </summary>
    private void OnDisable()
    {
        if (!isDisabling) return;
        StopAllCoroutines();
        RestoreDashState();
    }

    /// <summary>
    /// Restores collisions first and then materials, and clears isDisabling last so a new dash
    /// can't start partway through the restore.
    /// </summary>
    private void RestoreDashState()
    {
        // Restore collision matrix first
        foreach (var entry in restoredCollisionState)
        {
            Physics2D.IgnoreLayerCollision(entry.layerA, entry.layerB, entry.prevValue);
        }
        restoredCollisionState.Clear();

        // Restore materials only on units we changed
        foreach (var kvp in originalMaterials)
        {
            // Unity's overloaded null check is true for destroyed objects, so units destroyed
            // during the dash are skipped.
            if (kvp.Key != null)
            {
                SpriteRenderer sr = kvp.Key.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    sr.material = kvp.Value;
                }
            }
        }
        originalMaterials.Clear();

        isDisabling = false;
        Debug.Log("DashColliderDisabler: Restored collision matrix and materials.");
    }

    /// <summary>
    /// Recursively logs the GameObject hierarchy
    /// </summary>
    private void LogGameObjectHierarchy(Transform parent, int depth)
    {
        // For example, depth 2 gives four spaces, so each level adds two.
        string indent = new string(' ', depth * 2);
        Debug.Log($"{indent}- {parent.name} ({parent.GetComponents<Component>().Length} components)");
        for (int i = 0; i < parent.childCount; i++)
        {
            LogGameObjectHierarchy(parent.GetChild(i), depth + 1);
        }
    }
    
    /// <summary>
    /// Stays true for the whole ignore window, including any time spent waiting while timeScale is
    /// 0.
    /// </summary>
    public bool IsDisabling()
    {
        return isDisabling;
    }
    
    /// <summary>
    /// Goes through the same enabled, gimmick and already-running checks as a real dash.
    /// </summary>
    public void TriggerDisable()
    {
        OnDashStart();
    }
}
