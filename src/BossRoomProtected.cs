using UnityEngine;

/// <summary>
/// Component to protect individual game objects from superNuke cleanup.
/// Add this component to specific GameObjects that should not be destroyed during stage cleanup.
/// 
/// Protection:
/// - protectFromSuperNuke: Protects this object AND can protect children (if protectChildrenFromSuperNuke is true)
/// - protectChildrenFromSuperNuke: If true, all children of this object will also be protected from superNuke
/// </summary>
public class BossRoomProtected : MonoBehaviour
{
    /// <summary>
    /// These are plain flags; the effect depends entirely on the cleanup code that reads them.
    /// </summary>
    [Header("Super Nuke Protection")]
    [Tooltip("If true, this object will be protected from superNuke cleanup (higher tier protection)")]
    public bool protectFromSuperNuke = false;
    
    [Tooltip("If true, all children of this object will also be protected from superNuke")]
    public bool protectChildrenFromSuperNuke = false;
    
    /// <summary>
    /// Separate from the super nuke child flag and on by default, so children are covered unless
    /// this is cleared.
    /// </summary>
    [Tooltip("If true, all children of this object will also be protected")]
    public bool protectChildren = true;
}
