using UnityEngine;

/// <summary>
/// Example script demonstrating how to use the PlayerFollowRotator component.
/// 
/// Add this script to the same GameObject as your PlayerFollowRotator component.
/// 
/// RUNTIME CONTROLS:
/// - Toggle rotation on/off
/// - Cycle through the initial facing directions
/// - Show how to switch between smooth and instant rotation
/// </summary>
public class PlayerFollowRotatorExample : MonoBehaviour
{
    [Header("Example Controls")]
    [SerializeField] private KeyCode toggleRotationKey = KeyCode.R;
    [SerializeField] private KeyCode changeDirectionKey = KeyCode.T;
    [SerializeField] private KeyCode toggleInstantRotationKey = KeyCode.Y;
    
    private PlayerFollowRotator rotator;
    private int currentDirectionIndex = 0;
    
    void Start()
    {
        rotator = GetComponent<PlayerFollowRotator>();
        // Leaving rotator null disables Update and OnGUI, since both return early on null.
        if (rotator == null)
        {
            Debug.LogError("❌ PlayerFollowRotatorExample: No PlayerFollowRotator component found! Please add one to this GameObject.");
            return;
        }
        
        Debug.Log("🎮 PlayerFollowRotator Example Controls:");
        Debug.Log($"   Press {toggleRotationKey} to toggle rotation on/off");
        Debug.Log($"   Press {changeDirectionKey} to cycle through initial facing directions");
        Debug.Log($"   Press {toggleInstantRotationKey} to toggle between smooth and instant rotation");
    }
    
    void Update()
    {
        if (rotator == null) return;
        
        HandleInput();
        DisplayDebugInfo();
    }
    
    /// <summary>
    /// Handle keyboard input for runtime control examples
    /// </summary>
    private void HandleInput()
    {
        // Toggle rotation on/off
        if (Input.GetKeyDown(toggleRotationKey))
        {
            rotator.IsRotationEnabled = !rotator.IsRotationEnabled;
            Debug.Log($"🔄 Rotation {(rotator.IsRotationEnabled ? "ENABLED" : "DISABLED")}");
        }
        
        // Cycle through initial facing directions
        if (Input.GetKeyDown(changeDirectionKey))
        {
            var directions = System.Enum.GetValues(typeof(PlayerFollowRotator.InitialFacingDirection));
            // Wraps back to the first enum value after the last, so repeated presses cycle
            // forever.
            currentDirectionIndex = (currentDirectionIndex + 1) % directions.Length;
            
            // Enum.GetValues returns values in order, so this index maps to the same direction
            // each time.
            var newDirection = (PlayerFollowRotator.InitialFacingDirection)directions.GetValue(currentDirectionIndex);
            rotator.SetInitialFacingDirection(newDirection);
            Debug.Log($"🧭 Initial facing direction changed to: {newDirection}");
        }
        
        // Note: useInstantRotation requires inspector toggle as it's a public field
        if (Input.GetKeyDown(toggleInstantRotationKey))
        {
            // This key only logs a message; it changes no state.
            Debug.Log("⚡ Note: To toggle instant rotation, modify the useInstantRotation field in the inspector");
        }
    }
    
    /// <summary>
    /// Display debug information about the rotator state
    /// </summary>
    private void DisplayDebugInfo()
    {
        // Show debug info every 60 frames to avoid spam
        if (Time.frameCount % 60 == 0)
        {
            float angleDifference = rotator.GetAngleDifferenceFromTarget();
            // Differences within 0.1 degrees count as aligned and are not logged.
            if (Mathf.Abs(angleDifference) > 0.1f) // Only show when there's noticeable difference
            {
                Debug.Log($"📐 Angle difference from target: {angleDifference:F1}°");
            }
        }
    }
    
    /// <summary>
    /// Draw on-screen help for the example controls
    /// </summary>
    void OnGUI()
    {
        if (rotator == null) return;
        
        // Fixed pixel rectangles; the box is 100 high to fit the three 20 pixel label rows below
        // it.
        GUI.Box(new Rect(10, 10, 300, 100), "PlayerFollowRotator Example");
        GUI.Label(new Rect(20, 35, 280, 20), $"Press {toggleRotationKey}: Toggle Rotation ({(rotator.IsRotationEnabled ? "ON" : "OFF")})");
        GUI.Label(new Rect(20, 55, 280, 20), $"Press {changeDirectionKey}: Change Facing Direction");
        GUI.Label(new Rect(20, 75, 280, 20), $"Press {toggleInstantRotationKey}: See Console for Info");
    }
}
