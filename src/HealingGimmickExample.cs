using UnityEngine;

/// <summary>
/// Example script showing how to set up the Healing Gimmick.
/// This demonstrates the basic setup for the healing prioritization gimmick.
/// </summary>
public partial class HealingGimmickExample : MonoBehaviour
{
    [Header("Gimmick Settings")]
    [Tooltip("Enable/disable the healing gimmick")]
    public bool enableGimmick = true;
    
    [Tooltip("The center position GameObject (optional - will auto-find if not set)")]
    public Transform centerPosition;
    
    private HealingGimmick healingGimmick;
    
    private void Start()
    {
        // Add the healing gimmick component
        healingGimmick = gameObject.AddComponent<HealingGimmick>();
        
        // Configure the gimmick
        if (centerPosition != null)
        {
            healingGimmick.centerPosition = centerPosition;
        }
        
        // If this disables the component, its Start never runs while it stays disabled, so the
        // HealController check is put off until it is turned on.
        healingGimmick.enabled = enableGimmick;
        
        Debug.Log($"HealingGimmickExample: Gimmick {(enableGimmick ? "enabled" : "disabled")}");
    }
    
    /// <summary>
    /// Method to toggle the gimmick on/off during gameplay (for testing).
    /// </summary>
    private void Update()
    {
        // Press T to toggle gimmick (example)
        if (Input.GetKeyDown(KeyCode.T))
        {
            // The flag flips even when there is no gimmick, so the on-screen label can disagree
            // with the real state.
            enableGimmick = !enableGimmick;
            if (healingGimmick != null)
            {
                healingGimmick.enabled = enableGimmick;
                Debug.Log($"HealingGimmickExample: Gimmick {(enableGimmick ? "enabled" : "disabled")}");
            }
        }
    }
    
    /// <summary>
    /// Optional: Display gimmick status in the game view (for testing).
    /// </summary>
    private void OnGUI()
    {
        GUI.Box(new Rect(10, 10, 300, 100), "Healing Gimmick Status");
        GUI.Label(new Rect(20, 35, 280, 20), $"Gimmick: {(enableGimmick ? "ENABLED" : "DISABLED")}");
        GUI.Label(new Rect(20, 55, 280, 20), "Press T to toggle gimmick");
        GUI.Label(new Rect(20, 75, 280, 20), "Center unit will always be healed");
    }
}
