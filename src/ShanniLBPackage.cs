/*
 * Extends LBPackage so that, after the base Start runs, it raises the shared BaseStats attack size
 * and duration by 0.25 each. Unless skipDisablingWeapons is set, it then deactivates the
 * GameObject of each active WeaponController found under this object's parent. With
 * skipDisablingWeapons set, weapon switching can be left to another component, such as
 * WeaponModeV2.
 */
using UnityEngine;

public class ShanniLBPackage : LBPackage
{
    [Header("Weapon Control Options")]
    [Tooltip("If true, basic weapons will NOT be disabled. Useful when using WeaponModeV2 to manage weapon states.")]
    public bool skipDisablingWeapons = false;
    
    protected BaseStats baseStats;
    protected override void Start()
    {
        // The base setup runs first, so the stat changes and weapon disabling below are applied on
        // top of it.
        base.Start(); // Call the base class Start method
        
        Debug.Log("Shurah LB Package Applying");
        baseStats = BaseStats.instance;
        if (baseStats != null)
        {
            // These values are added, not assigned, so each package that starts stacks another
            // 0.25 on the singleton; for example, an attack size of 1.0 becomes 1.25.
            baseStats.CurrentAttackSize += 0.25f;
            baseStats.CurrentDuration += 0.25f;
        }
        else
        {
            Debug.LogError($"{nameof(AlithLBPackage)}: BaseStats instance is null.");
        }
        
        // Only disable weapons if not using WeaponModeV2
        if (!skipDisablingWeapons)
        {
            DisableBasicWeapons();
        }
        else
        {
            Debug.Log($"[{nameof(ShanniLBPackage)}] Skipping DisableBasicWeapons() - skipDisablingWeapons is enabled");
        }
    }

    public void DisableBasicWeapons()
    {
        // The search begins at the parent, so sibling weapons, weapons on the parent itself and
        // weapons below this object are all included. With no parent, nothing is disabled.
        Transform parentTransform = transform.parent;
        if (parentTransform != null)
        {
            // By default GetComponentsInChildren skips inactive objects, so only weapons that are
            // currently active are found.
            WeaponController[] weaponControllers = parentTransform.GetComponentsInChildren<WeaponController>();
            foreach (var weaponController in weaponControllers)
            {
                if (weaponController != null)
                {
                    // The whole GameObject is deactivated, not just the component, so the weapon
                    // and all its children stop.
                    weaponController.gameObject.SetActive(false);
                    Debug.Log($"{weaponController.name} has been disabled.");
                }
            }
        }
        else
        {
            Debug.LogWarning("This GameObject has no parent.");
        }
    }
}
