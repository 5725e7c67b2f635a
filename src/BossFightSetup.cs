using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets up the player for a boss fight and handles post-fight events.
/// Teleports the player to a specific position and manages various systems during boss fights.
/// </summary>
public class BossFightSetup : MonoBehaviour
{
    [Header("Boss Fight Setup")]
    [SerializeField] private Transform teleportPosition;
    [SerializeField] private GameObject playerObject;

    [SerializeField] private AdvancedBossStateMachine bossController;
    [SerializeField] private BossTrigger bossTrigger;
    
    [Header("Boss Camera Bounds")]
    [Tooltip("Tilemap that defines the boss room bounds. If not set, will use custom bounds.")]
    [SerializeField] private UnityEngine.Tilemaps.Tilemap bossBoundsTilemap;
    [Tooltip("Use custom bounds instead of tilemap")]
    [SerializeField] private bool useCustomBounds = false;
    [Tooltip("Custom bounds center (only used if useCustomBounds is true)")]
    [SerializeField] private Vector2 customBoundsCenter = Vector2.zero;
    [Tooltip("Custom bounds size (only used if useCustomBounds is true)")]
    [SerializeField] private Vector2 customBoundsSize = new Vector2(20f, 15f);
    [Tooltip("Camera offset during boss fight. Leave at (0,0,0) to use default camera offset.")]
    [SerializeField] private Vector3 bossCameraOffset = Vector3.zero;
    
    [SerializeField] private CameraMovement cameraMovement;
    
    [Header("Spawner Control")]
    [SerializeField] private bool disableSpawnersOnBossFight = true;
    [Tooltip("If true, uses SpawnManager to control all spawners. If false, controls only specific spawners in the list below.")]
    [SerializeField] private bool useGlobalSpawnerControl = true;
    [Tooltip("Specific spawners to disable during boss fight (only used if useGlobalSpawnerControl is false)")]
    [SerializeField] private List<BaseEnemySpawner> spawnersToDisable = new List<BaseEnemySpawner>();
    
    [Header("Additional Objects Activation")]
    [Tooltip("Additional objects to activate when the fight starts")]
    [SerializeField] private GameObject[] additionalObjectsToActivate = new GameObject[]{};
    [Tooltip("Delay in seconds before activating the additional objects")]
    [SerializeField] private float activationDelay = 0f;
    
    [Header("Debug")]
    [SerializeField] private bool debugMode = false;
    
    // Private variables to store disabled components
    private List<WeaponController> disabledWeapons = new List<WeaponController>();
    private List<Collider2D> disabledColliders = new List<Collider2D>();
    private PlayerMovement disabledPlayerMovement = null;
    
    /// <summary>
    /// Called when the script starts.
    /// </summary>
    private void Start()
    {
        // Initialize references if not set
        if (playerObject == null)
        {
            playerObject = GameObject.FindGameObjectWithTag("Player");
            if (playerObject == null)
            {
                Debug.LogError("BossFightSetup: Player object not found! Make sure the player has the 'Player' tag.");
            }
        }
        
        if (bossController == null)
        {
            // The true argument lets the lookup find a boss and trigger that are inactive at
            // start, since they are often disabled until the fight.
            bossController = FindObjectOfType<AdvancedBossStateMachine>(true);
        }
        
        if (bossTrigger == null)
        {
            bossTrigger = FindObjectOfType<BossTrigger>(true);
        }
        
        if (cameraMovement == null)
        {
            // Unlike BossDeathController, this does not check CameraMovement.Instance first and
            // takes the first object found.
            cameraMovement = FindObjectOfType<CameraMovement>();
            if (cameraMovement == null)
            {
                Debug.LogWarning("BossFightSetup: CameraMovement not found! Boss camera bounds may not work correctly.");
            }
        }
    }
    
    /// <summary>
    /// Sets up the player for a boss fight.
    /// This method is typically called when the boss fight begins.
    /// NOTE: Does not re-enable boss components to avoid triggering patterns during cutscene.
    /// Boss re-enabling should be done separately (e.g., via StartFight() or EnableBossComponents()).
    /// </summary>
    public void SetupBossFight()
    {
        // Without a player nothing is touched, including spawners and the camera, so the scene
        // stays unchanged.
        if (playerObject == null)
        {
            Debug.LogError("BossFightSetup: Player object is null! Cannot setup boss fight.");
            return;
        }
        
        if (debugMode)
        {
            Debug.Log("BossFightSetup: Starting boss fight setup...");
        }
        
        // Teleport the player to the boss fight position
        TeleportPlayer();
        
        // Disable weapon controllers
        DisableWeaponControllers();
        
        // Disable all colliders on player and weapons
        DisableColliders();
        
        // Disable PlayerMovement component
        DisablePlayerMovement();
        
        // Disable spawners during boss fight
        DisableSpawners();
        
        // Configure camera for boss fight
        EnterBossCameraMode();
        
        // Pause camera following for cutscene
        PauseCameraDuringCutscene();
        
        if (debugMode)
        {
            Debug.Log("BossFightSetup: Boss fight setup completed! Camera ready for boss mode (paused for cutscene).");
        }
    }
    
    /// <summary>
    /// Starts the actual boss fight by re-enabling boss components and resuming camera.
    /// This should be called after the pre-boss cutscene completes.
    /// </summary>
    public void StartFight()
    {
        if (debugMode)
        {
            Debug.Log("BossFightSetup: Starting the fight...");
        }
        
        // Re-enable weapon controllers
        ReEnableWeaponControllers();
        
        // Re-enable colliders
        ReEnableColliders();
        
        // Re-enable PlayerMovement component
        ReEnablePlayerMovement();
        
        // Re-enable boss components to start the fight
        EnableBossComponents();
        
        // Resume camera following to track player during boss fight
        ResumeCameraFollowing();
        
        // Activate additional objects if specified
        if (additionalObjectsToActivate != null && additionalObjectsToActivate.Length > 0)
        {
            // The coroutine runs on this component, so disabling or destroying it before the delay
            // passes means the objects are never activated.
            StartCoroutine(ActivateAdditionalObjectsWithDelay());
        }
        
        if (debugMode)
        {
            Debug.Log("BossFightSetup: Fight started successfully!");
        }
    }
    
    /// <summary>
    /// Teleports the player to the designated boss fight position.
    /// </summary>
    private void TeleportPlayer()
    {
        if (teleportPosition != null && playerObject != null)
        {
            playerObject.transform.position = teleportPosition.position;
            if (debugMode)
            {
                Debug.Log($"BossFightSetup: Player teleported to {teleportPosition.position}");
            }
        }
        else
        {
            Debug.LogWarning("BossFightSetup: Teleport position or player object is null!");
        }
    }
    
    /// <summary>
    /// Disables all weapon controllers on the player and its children.
    /// </summary>
    private void DisableWeaponControllers()
    {
        if (playerObject == null) return;
        
        // Find all weapon controllers (including children)
        WeaponController[] weaponControllers = playerObject.GetComponentsInChildren<WeaponController>();
        
        // Drop destroyed entries but keep weapons still held off by an earlier setup call
        disabledWeapons.RemoveAll(w => w == null);
        
        // Disable each weapon controller and store reference
        foreach (WeaponController weapon in weaponControllers)
        {
            // Only components that were enabled are recorded, so ones disabled on purpose stay off
            // after the fight.
            if (weapon.enabled)
            {
                weapon.enabled = false;
                disabledWeapons.Add(weapon);
                
                if (debugMode)
                {
                    Debug.Log($"BossFightSetup: Disabled weapon controller: {weapon.name}");
                }
            }
        }
        
        if (debugMode)
        {
            Debug.Log($"BossFightSetup: Disabled {disabledWeapons.Count} weapon controllers");
        }
    }
    
    /// <summary>
    /// Disables all colliders on the player and its children.
    /// </summary>
    private void DisableColliders()
    {
        if (playerObject == null) return;
        
        // Drop destroyed entries but keep colliders still held off by an earlier setup call
        disabledColliders.RemoveAll(c => c == null);
        
        // Disable colliders on player and all children
        Collider2D[] playerColliders = playerObject.GetComponentsInChildren<Collider2D>();
        foreach (Collider2D collider in playerColliders)
        {
            // Colliders already disabled are not recorded, so re-enabling never switches on one
            // that was meant to be off.
            if (collider.enabled)
            {
                collider.enabled = false;
                disabledColliders.Add(collider);
                
                if (debugMode)
                {
                    Debug.Log($"BossFightSetup: Disabled collider: {collider.name}");
                }
            }
        }
        
        if (debugMode)
        {
            Debug.Log($"BossFightSetup: Disabled {disabledColliders.Count} colliders");
        }
    }
    
    /// <summary>
    /// Disables the PlayerMovement component on the player.
    /// </summary>
    private void DisablePlayerMovement()
    {
        if (playerObject == null) return;
        
        PlayerMovement playerMovement = playerObject.GetComponent<PlayerMovement>();
        if (playerMovement != null && playerMovement.enabled)
        {
            playerMovement.enabled = false;
            // Kept only when this call disabled it; a second setup call finds it already off and
            // leaves the first reference in place.
            disabledPlayerMovement = playerMovement;
            
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Disabled PlayerMovement component");
            }
        }
        else if (debugMode)
        {
            Debug.LogWarning("BossFightSetup: PlayerMovement component not found or already disabled");
        }
    }
    
    /// <summary>
    /// Re-enables all previously disabled weapon controllers.
    /// </summary>
    private void ReEnableWeaponControllers()
    {
        foreach (WeaponController weapon in disabledWeapons)
        {
            // A weapon destroyed during the cutscene is a null Unity object and is skipped.
            if (weapon != null)
            {
                weapon.enabled = true;
                
                if (debugMode)
                {
                    Debug.Log($"BossFightSetup: Re-enabled weapon controller: {weapon.name}");
                }
            }
        }
        
        if (debugMode)
        {
            Debug.Log($"BossFightSetup: Re-enabled {disabledWeapons.Count} weapon controllers");
        }
        
        // Clear the list
        disabledWeapons.Clear();
    }
    
    /// <summary>
    /// Re-enables all previously disabled colliders.
    /// </summary>
    private void ReEnableColliders()
    {
        foreach (Collider2D collider in disabledColliders)
        {
            if (collider != null)
            {
                collider.enabled = true;
                
                if (debugMode)
                {
                    Debug.Log($"BossFightSetup: Re-enabled collider: {collider.name}");
                }
            }
        }
        
        if (debugMode)
        {
            Debug.Log($"BossFightSetup: Re-enabled {disabledColliders.Count} colliders");
        }
        
        // Clear the list
        disabledColliders.Clear();
    }
    
    /// <summary>
    /// Re-enables the PlayerMovement component.
    /// </summary>
    private void ReEnablePlayerMovement()
    {
        if (disabledPlayerMovement != null)
        {
            disabledPlayerMovement.enabled = true;
            
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Re-enabled PlayerMovement component");
            }
            
            disabledPlayerMovement = null;
        }
        else if (debugMode)
        {
            Debug.LogWarning("BossFightSetup: No PlayerMovement component to re-enable");
        }
    }
    
    /// <summary>
    /// Re-enables the boss controller and trigger to start the boss fight.
    /// This is separate from SetupBossFight() to avoid triggering patterns during cutscene.
    /// </summary>
    private void EnableBossComponents()
    {
        if (bossController != null)
        {
            bossController.enabled = true;
            
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Enabled BossController");
            }
        }
        else if (debugMode)
        {
            Debug.LogWarning("BossFightSetup: BossController not assigned or found");
        }
        
        if (bossTrigger != null)
        {
            bossTrigger.enabled = true;
            
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Enabled BossTrigger");
            }
        }
        else if (debugMode)
        {
            Debug.LogWarning("BossFightSetup: BossTrigger not assigned or found");
        }
    }
    
    /// <summary>
    /// Configures the camera for boss fight mode.
    /// </summary>
    private void EnterBossCameraMode()
    {
        if (cameraMovement != null)
        {
            // Flatten the configured offset to 2D (z = 0)
            Vector3 cameraOffset = new Vector3(bossCameraOffset.x, bossCameraOffset.y, 0f);
            
            // Custom bounds win over the tilemap when both are set.
            if (useCustomBounds)
            {
                cameraMovement.EnterBossMode(customBoundsCenter, customBoundsSize, cameraOffset);
            }
            else if (bossBoundsTilemap != null)
            {
                cameraMovement.EnterBossMode(bossBoundsTilemap, cameraOffset);
            }
            else
            {
                Debug.LogWarning("BossFightSetup: No boss bounds configured! Boss camera will use default bounds.");
                // Still offer offset-only boss mode
                if (cameraOffset != Vector3.zero)
                {
                    cameraMovement.SetBossOffset(cameraOffset);
                }
            }
            
            if (debugMode)
            {
                Debug.Log($"BossFightSetup: Camera entered boss mode with offset: {cameraOffset}");
            }
        }
        else if (debugMode)
        {
            Debug.LogWarning("BossFightSetup: CameraMovement not assigned or found");
        }
    }
    
    /// <summary>
    /// Pauses camera following for the pre-boss cutscene.
    /// </summary>
    private void PauseCameraDuringCutscene()
    {
        if (cameraMovement != null)
        {
            cameraMovement.PauseCameraFollowing();
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Camera following paused for cutscene");
            }
        }
    }
    
    /// <summary>
    /// Resumes camera following when the boss fight starts.
    /// </summary>
    private void ResumeCameraFollowing()
    {
        if (cameraMovement != null)
        {
            cameraMovement.ResumeCameraFollowing();
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Camera following resumed for boss fight");
            }
        }
    }
    
    /// <summary>
    /// Disables spawners during boss fight.
    /// </summary>
    private void DisableSpawners()
    {
        if (!disableSpawnersOnBossFight)
        {
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Spawner control disabled, skipping spawner disable.");
            }
            return;
        }
        
        if (useGlobalSpawnerControl)
        {
            // Use SpawnManager to disable all active spawners
            if (SpawnManager.Instance != null)
            {
                // StopActiveSpawners is paired with ResumeTrackedSpawners, so only spawners that
                // SpawnManager tracks as stopped come back.
                SpawnManager.Instance.StopActiveSpawners();
                
                if (debugMode)
                {
                    Debug.Log("BossFightSetup: All active spawners disabled via SpawnManager");
                }
            }
            else if (debugMode)
            {
                Debug.LogWarning("BossFightSetup: SpawnManager instance not found!");
            }
        }
        else
        {
            // Disable only specific spawners in the list
            int disabledCount = 0;
            
            foreach (BaseEnemySpawner spawner in spawnersToDisable)
            {
                // Only running spawners are paused, so the IsPaused check on resume leaves
                // spawners idle before the fight alone.
                if (spawner != null && spawner.IsSpawning)
                {
                    spawner.PauseSpawning();
                    disabledCount++;
                    
                    if (debugMode)
                    {
                        Debug.Log($"BossFightSetup: Disabled spawner: {spawner.name}");
                    }
                }
            }
            
            if (debugMode)
            {
                Debug.Log($"BossFightSetup: Disabled {disabledCount} specific spawners");
            }
        }
    }
    
    /// <summary>
    /// Re-enables spawners after boss fight (can be called after boss is defeated).
    /// </summary>
    private void ReEnableSpawners()
    {
        if (!disableSpawnersOnBossFight)
        {
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Spawner control disabled, skipping spawner re-enable.");
            }
            return;
        }
        
        if (useGlobalSpawnerControl)
        {
            // Re-enable all tracked spawners via SpawnManager
            if (SpawnManager.Instance != null)
            {
                SpawnManager.Instance.ResumeTrackedSpawners();
                
                if (debugMode)
                {
                    Debug.Log("BossFightSetup: All tracked spawners re-enabled via SpawnManager");
                }
            }
            else if (debugMode)
            {
                Debug.LogWarning("BossFightSetup: SpawnManager instance not found!");
            }
        }
        else
        {
            // Re-enable only the specific spawners we disabled
            int enabledCount = 0;
            
            foreach (BaseEnemySpawner spawner in spawnersToDisable)
            {
                // Resumes any listed spawner that is paused, including ones paused by something
                // other than this component.
                if (spawner != null && spawner.IsPaused)
                {
                    spawner.ResumeSpawning();
                    enabledCount++;
                    
                    if (debugMode)
                    {
                        Debug.Log($"BossFightSetup: Re-enabled spawner: {spawner.name}");
                    }
                }
            }
            
            if (debugMode)
            {
                Debug.Log($"BossFightSetup: Re-enabled {enabledCount} specific spawners");
            }
        }
    }
    
    /// <summary>
    /// Coroutine that activates additional objects after an optional delay.
    /// </summary>
    private System.Collections.IEnumerator ActivateAdditionalObjectsWithDelay()
    {
        if (activationDelay > 0f)
        {
            if (debugMode)
            {
                Debug.Log($"BossFightSetup: Waiting {activationDelay} seconds before activating additional objects...");
            }
            // No wait is made at 0, so objects activate in the same frame StartFight is called.
            yield return new WaitForSeconds(activationDelay);
        }
        
        int activated = 0;
        foreach (GameObject obj in additionalObjectsToActivate)
        {
            if (obj != null)
            {
                obj.SetActive(true);
                activated++;
                
                if (debugMode)
                {
                    Debug.Log($"BossFightSetup: Activated additional object: {obj.name}");
                }
            }
        }
        
        if (debugMode)
        {
            Debug.Log($"BossFightSetup: Activated {activated} additional objects");
        }
    }
    
    /// <summary>
    /// Sets the teleport position programmatically.
    /// </summary>
    /// <param name="position">The position to teleport the player to</param>
    public void SetTeleportPosition(Transform position)
    {
        teleportPosition = position;
    }
    
    /// <summary>
    /// Sets the player object programmatically.
    /// </summary>
    /// <param name="player">The player GameObject</param>
    public void SetPlayerObject(GameObject player)
    {
        playerObject = player;
    }
    
    /// <summary>
    /// Sets the boss controller programmatically.
    /// </summary>
    /// <param name="controller">The boss controller</param>
    public void SetBossController(AdvancedBossStateMachine controller)
    {
        bossController = controller;
    }
    
    /// <summary>
    /// Sets the boss trigger programmatically.
    /// </summary>
    /// <param name="trigger">The boss trigger</param>
    public void SetBossTrigger(BossTrigger trigger)
    {
        bossTrigger = trigger;
    }
    
    /// <summary>
    /// Sets the camera movement reference programmatically.
    /// </summary>
    /// <param name="camera">The CameraMovement component</param>
    public void SetCameraMovement(CameraMovement camera)
    {
        cameraMovement = camera;
    }
    
    /// <summary>
    /// Sets the boss bounds tilemap programmatically.
    /// </summary>
    /// <param name="tilemap">The tilemap that defines the boss room bounds</param>
    public void SetBossBoundsTilemap(UnityEngine.Tilemaps.Tilemap tilemap)
    {
        bossBoundsTilemap = tilemap;
        // Picking a tilemap switches off custom bounds so the tilemap takes effect at the next
        // setup.
        useCustomBounds = false;
    }
    
    /// <summary>
    /// Sets custom boss bounds programmatically.
    /// </summary>
    /// <param name="center">Center point of the boss bounds</param>
    /// <param name="size">Size of the boss bounds</param>
    public void SetCustomBossBounds(Vector2 center, Vector2 size)
    {
        customBoundsCenter = center;
        customBoundsSize = size;
        useCustomBounds = true;
    }
    
    /// <summary>
    /// Sets the camera offset for boss fight mode.
    /// </summary>
    /// <param name="offset">Desired camera offset relative to the camera's default offset. Z component is ignored.</param>
    public void SetBossCameraOffset(Vector3 offset)
    {
        bossCameraOffset = new Vector3(offset.x, offset.y, 0f);
        // Applied at once only when the camera is already in boss mode; otherwise it is stored for
        // the next EnterBossCameraMode.
        if (cameraMovement != null && cameraMovement.IsInBossMode())
        {
            cameraMovement.SetBossOffset(bossCameraOffset);
        }
    }
    
    /// <summary>
    /// Exits boss camera mode and returns to normal camera behavior.
    /// </summary>
    public void ExitBossCameraMode()
    {
        if (cameraMovement != null)
        {
            cameraMovement.ExitBossMode();
            
            if (debugMode)
            {
                Debug.Log("BossFightSetup: Camera exited boss mode");
            }
        }
    }
    
    /// <summary>
    /// Method to call when boss fight ends to restore normal game state.
    /// This should be called by the boss when defeated.
    /// </summary>
    public void EndBossFight()
    {
        if (debugMode)
        {
            Debug.Log("BossFightSetup: Ending boss fight...");
        }
        
        // Re-enable spawners
        ReEnableSpawners();
        
        // Exit boss camera mode
        ExitBossCameraMode();
        
        if (debugMode)
        {
            Debug.Log("BossFightSetup: Boss fight ended, spawners and camera restored");
        }
    }
    
    /// <summary>
    /// Public method to manually disable spawners (useful for testing or custom triggers).
    /// </summary>
    public void ManuallyDisableSpawners()
    {
        DisableSpawners();
    }
    
    /// <summary>
    /// Public method to manually re-enable spawners (useful for testing or custom triggers).
    /// </summary>
    public void ManuallyReEnableSpawners()
    {
        ReEnableSpawners();
    }
    
    /// <summary>
    /// Sets whether to disable spawners on boss fight.
    /// </summary>
    /// <param name="disable">If true, spawners will be disabled during boss fight</param>
    public void SetDisableSpawnersOnBossFight(bool disable)
    {
        disableSpawnersOnBossFight = disable;
    }
    
    /// <summary>
    /// Sets whether to use global spawner control via SpawnManager.
    /// </summary>
    /// <param name="useGlobal">If true, uses SpawnManager to control all active spawners</param>
    public void SetUseGlobalSpawnerControl(bool useGlobal)
    {
        useGlobalSpawnerControl = useGlobal;
    }
    
    /// <summary>
    /// Adds a specific spawner to the list of spawners to disable.
    /// </summary>
    /// <param name="spawner">The spawner to add to the disable list</param>
    public void AddSpawnerToDisableList(BaseEnemySpawner spawner)
    {
        // Duplicates are refused so a spawner is paused or resumed only once per pass.
        if (spawner != null && !spawnersToDisable.Contains(spawner))
        {
            spawnersToDisable.Add(spawner);
        }
    }
    
    /// <summary>
    /// Removes a specific spawner from the list of spawners to disable.
    /// </summary>
    /// <param name="spawner">The spawner to remove from the disable list</param>
    public void RemoveSpawnerFromDisableList(BaseEnemySpawner spawner)
    {
        if (spawner != null)
        {
            spawnersToDisable.Remove(spawner);
        }
    }
    
    /// <summary>
    /// Clears the list of spawners to disable.
    /// </summary>
    public void ClearSpawnerDisableList()
    {
        spawnersToDisable.Clear();
    }
    
    /// <summary>
    /// Sets additional objects to activate at the start of the fight.
    /// </summary>
    /// <param name="objects">Array of objects to activate</param>
    public void SetAdditionalObjectsToActivate(GameObject[] objects)
    {
        additionalObjectsToActivate = objects;
    }
    
    /// <summary>
    /// Sets the activation delay in seconds.
    /// </summary>
    /// <param name="delay">Delay in seconds before activating objects</param>
    public void SetActivationDelay(float delay)
    {
        // Negative delays are clamped to 0, which skips the wait.
        activationDelay = Mathf.Max(0f, delay);
    }
}
