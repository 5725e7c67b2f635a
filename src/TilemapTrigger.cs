using UnityEngine;

/// <summary>
/// Each entry into the trigger flips between the two indices, so crossing back and forth alternates
/// the tilemap.
/// </summary>
public class TilemapTrigger : MonoBehaviour
{
    [Header("Tilemap Settings")]
    [SerializeField]
    private int firstTilemapIndex = 0; // First tilemap index to switch to

    [SerializeField]
    private int secondTilemapIndex = 1; // Second tilemap index to switch to

    [SerializeField]
    private bool startWithFirstTilemap = true; // Which tilemap to start with

    private CameraMovement cameraMovement;
    private bool isUsingFirstTilemap;

    // Start is called before the first frame update
    void Start()
    {
        cameraMovement = FindObjectOfType<CameraMovement>();
        // The flag starts at the default, so the first crossing switches to the other tilemap.
        isUsingFirstTilemap = startWithFirstTilemap;

        if (cameraMovement == null)
        {
            Debug.LogError("⚠️ CameraMovement script not found in the scene!");
        }
        else
        {
            Debug.Log("✅ CameraMovement script found successfully.");
        }

        // Validate tilemap indexes
        if (firstTilemapIndex == secondTilemapIndex)
        {
            // Equal indices still toggle the flag, but the camera then never actually changes
            // tilemap.
            Debug.LogWarning("⚠️ First and second tilemap indices are the same!");
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // Check if camera movement is available
        if (cameraMovement == null) return;

        // Check if it's the player
        if (other.gameObject.name == "Joey")
        {
            // Toggle between tilemaps
            isUsingFirstTilemap = !isUsingFirstTilemap;
            int targetTilemapIndex = isUsingFirstTilemap ? firstTilemapIndex : secondTilemapIndex;

            // Switch to appropriate tilemap
            cameraMovement.SetTilemapAtIndex(targetTilemapIndex);
            Debug.Log($"🔄 Switching to {(isUsingFirstTilemap ? "first" : "second")} tilemap (Index: {targetTilemapIndex})");
        }
    }

    // Method to reset to default tilemap
    public void ResetToDefault()
    {
        isUsingFirstTilemap = startWithFirstTilemap;
        int defaultIndex = startWithFirstTilemap ? firstTilemapIndex : secondTilemapIndex;
        // Unlike OnTriggerEnter2D this has no null check, so calling it when CameraMovement was
        // not found throws.
        cameraMovement.SetTilemapAtIndex(defaultIndex);
        Debug.Log($"🔄 Reset to default tilemap (Index: {defaultIndex})");
    }
}
