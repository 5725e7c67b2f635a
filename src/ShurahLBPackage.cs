using UnityEngine;

/// <summary>
/// Adds health and might bonuses and, unless told not to, turns off every active weapon under the
/// same parent.
/// </summary>
public class ShurahLBPackage : LBPackage
{
    protected BaseStats baseStats; // Reference to the Player's Current Stats

    [Header("Weapon Control Options")]
    [Tooltip("If true, basic weapons will NOT be disabled. Useful when using WeaponModeV2 to manage weapon states.")]
    public bool skipDisablingWeapons = false;

    protected override void Start()
    {
        // Call base.Start() first to enable the specified GameObjects
        base.Start();

        // Log the package application
        Debug.Log("Shurah LB Package Applying");

        baseStats = BaseStats.instance;

        // Apply stat modifications -> Direct BaseStats
        if (baseStats != null)
        {
            baseStats.CurrentHealthBonus += .3f;
            Debug.Log("Current Health Bonus = " + baseStats.CurrentHealthBonus);
            baseStats.CurrentMight += 0.30f;              // Increases might
            Debug.Log("Current Might Total = " + baseStats.CurrentMight);
        }
        else
        {
            Debug.LogError("ShurahLBPackage: BaseStats instance is null.");
        }

        // Optionally skip disabling weapons (useful when WeaponModeV2 manages weapon states)
        if (!skipDisablingWeapons)
        {
            // base.Start has only queued the enabling for the end of the frame, so weapons listed
            // in objectsToEnable come back on after this disables them.
            DisableBasicWeapons();
        }
        else
        {
            Debug.Log("[ShurahLBPackage] Skipping DisableBasicWeapons() - skipDisablingWeapons is enabled");
        }
    }

    public void DisableBasicWeapons()
    {
        // Get the parent of this GameObject
        Transform parent = transform.parent;

        if (parent != null)
        {
            // Get all WeaponController components in parent's children
            WeaponController[] weaponControllers = parent.GetComponentsInChildren<WeaponController>();

            // Disable all WeaponControllers
            foreach (WeaponController controller in weaponControllers)
            {
                if (controller != null)
                {
                    controller.gameObject.SetActive(false);
                    Debug.Log(controller.name + " has been disabled.");
                }
            }
        }
        else
        {
            Debug.LogWarning("This GameObject has no parent.");
        }
    }
}
