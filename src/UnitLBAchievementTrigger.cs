using UnityEngine;

/// <summary>
/// Unlocks a Steam achievement when the unit's LBPackage child becomes active during combat (e.g. PowerupShu, PowerupAli).
/// Attach to a unit prefab; set the achievement API name to match Steamworks.
/// </summary>
public class UnitLBAchievementTrigger : MonoBehaviour
{
    private const string LBPackageChildName = "LBPackage";

    [Tooltip("Steam achievement API name to unlock when this unit receives an LB upgrade in combat (e.g. PowerupShu, PowerupAli). Must match Steamworks Stats & Achievements.")]
    [SerializeField] private string achievementApiName = "";

    private bool _lbWasActive;

    private void OnEnable()
    {
        // Records the state at enable so an LBPackage that is already active does not count as
        // newly activated.
        _lbWasActive = IsLBPackageActive();
    }

    private void Update()
    {
        bool lbActiveNow = IsLBPackageActive();
        // Fires only on the inactive-to-active edge; the edge is consumed even if the unlock is
        // refused outside combat, so it is not retried until the package goes inactive and active
        // again.
        if (lbActiveNow && !_lbWasActive)
            TryUnlockAchievement();
        _lbWasActive = lbActiveNow;
    }

    private bool IsLBPackageActive()
    {
        // Find searches direct children only, and by name each frame; a renamed or nested
        // LBPackage is never seen.
        Transform lb = transform.Find(LBPackageChildName);
        // activeSelf ignores whether the unit itself is active in the hierarchy.
        return lb != null && lb.gameObject.activeSelf;
    }

    private void TryUnlockAchievement()
    {
        if (string.IsNullOrEmpty(achievementApiName))
            return;
        if (!IsDuringCombat())
            return;
        if (SteamAchievements.IsUnlocked(achievementApiName))
            return;
        SteamAchievements.Unlock(achievementApiName);
    }

    /// <summary>
    /// True when LB is activated during combat (Gameplay or RogueChoice) and not after game over.
    /// </summary>
    private static bool IsDuringCombat()
    {
        if (CombatManager.instance == null)
            return false;
        if (CombatManager.instance.isGameOver)
            return false;
        var state = CombatManager.instance.currentState;
        // Only Gameplay and RogueChoice count, and only while the game is not over.
        return state == CombatManager.GameState.Gameplay || state == CombatManager.GameState.RogueChoice;
    }
}
