/*
 * Adds a DashSpawnGimmick to its own GameObject at startup, copies this script's inspector fields
 * into it once, and offers keys and an on-screen panel for testing. Later edits to these fields do
 * not reach the gimmick, except the enable flag, which the T key pushes across.
 */
using UnityEngine;

/// <summary>
/// Example script showing how to add DashSpawnGimmick to a player
/// </summary>
public partial class DashSpawnGimmickExample : MonoBehaviour
{
    [Header("Gimmick Settings")]
    [Tooltip("Enable/disable the dash spawn gimmick")]
    public bool enableGimmick = true;
    
    [Tooltip("The prefab to spawn at dash end locations")]
    public GameObject spawnPrefab;
    
    [Tooltip("Static offset from player position when spawning")]
    public Vector3 spawnOffset = Vector3.zero;
    
    [Tooltip("Forward offset: How far ahead in dash direction to spawn (in world units)")]
    public float forwardOffset = 0f;
    
    [Tooltip("Should spawned objects face the dash direction?")]
    public bool faceDashDirection = true;
    
    [Tooltip("Auto-destroy spawned objects?")]
    public bool autoDestroy = true;
    
    [Tooltip("Time before destroying spawned objects (in seconds)")]
    public float destroyTime = 5f;
    
    [Tooltip("Spawn prefab X seconds before dash ends (0 = at dash end)")]
    public float spawnBeforeDashEnds = 0f;
    
    [Tooltip("Additional delay after calculated spawn time (in seconds)")]
    public float additionalSpawnDelay = 0f;

    private DashSpawnGimmick dashSpawnGimmick;

    void Start()
    {
        // Add the gimmick component
        dashSpawnGimmick = gameObject.AddComponent<DashSpawnGimmick>();
        
        // Configure the gimmick
        if (spawnPrefab != null)
        {
            // Skipped when null, so the fresh gimmick keeps its own unassigned field.
            dashSpawnGimmick.SetSpawnPrefab(spawnPrefab);
        }
        
        dashSpawnGimmick.spawnOffset = spawnOffset;
        dashSpawnGimmick.forwardOffset = forwardOffset;
        dashSpawnGimmick.faceDashDirection = faceDashDirection;
        dashSpawnGimmick.spawnBeforeDashEnds = spawnBeforeDashEnds;
        dashSpawnGimmick.additionalSpawnDelay = additionalSpawnDelay;
        // Goes through the setter, which also logs, and enableDebugLogging is not copied, so it
        // stays at the gimmick's default of true.
        dashSpawnGimmick.SetAutoDestroy(autoDestroy, destroyTime);
        
        // Enable/disable gimmick
        dashSpawnGimmick.enabled = enableGimmick;
        
        Debug.Log($"DashSpawnGimmickExample: Gimmick {(enableGimmick ? "enabled" : "disabled")}");
    }

    void Update()
    {
        // Test controls for the gimmick
        if (Input.GetKeyDown(KeyCode.T))
        {
            // The local flag is flipped too so the OnGUI label matches the gimmick.
            enableGimmick = !enableGimmick;
            if (dashSpawnGimmick != null)
            {
                dashSpawnGimmick.enabled = enableGimmick;
                Debug.Log($"DashSpawnGimmickExample: Gimmick {(enableGimmick ? "enabled" : "disabled")}");
            }
        }
        
        // ManualSpawn skips the dash checks and spawn delay and places the prefab immediately.
        if (Input.GetKeyDown(KeyCode.M) && dashSpawnGimmick != null)
        {
            // Manual spawn test
            dashSpawnGimmick.ManualSpawn();
        }
    }

    void OnGUI()
    {
        // The labels read this script's own fields, so a prefab changed on the gimmick through
        // SetSpawnPrefab does not show here.
        GUI.Box(new Rect(10, 10, 350, 120), "Dash Spawn Gimmick Status");
        GUI.Label(new Rect(20, 35, 330, 20), "Gimmick: " + (enableGimmick ? "ENABLED" : "DISABLED"));
        GUI.Label(new Rect(20, 55, 330, 20), "Spawn Prefab: " + (spawnPrefab != null ? spawnPrefab.name : "Not assigned"));
        GUI.Label(new Rect(20, 75, 330, 20), "Press T to toggle gimmick");
        GUI.Label(new Rect(20, 95, 330, 20), "Press M to manually spawn");
    }
}
