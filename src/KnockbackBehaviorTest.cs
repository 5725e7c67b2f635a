using UnityEngine;

/// <summary>
/// Test component to demonstrate the KnockbackBehavior system.
/// Attach this to a weapon prefab to test different knockback behaviors.
/// </summary>
public class KnockbackBehaviorTest : MonoBehaviour
{
    /// <summary>
    /// Development helper that writes a knockback mode straight into the weapon's ScriptableObject,
    /// so the change is shared by every weapon using that asset.
    /// </summary>
    [Header("Test Configuration")] [SerializeField]
    private KnockbackBehavior testBehavior;

    [SerializeField] private float testKnockbackForce = 5f;
    [SerializeField] private float testDuration = 0.5f;

    [Header("Debug Info")] [SerializeField]
    private bool showDebugInfo = true;

    private WeaponScriptableObject weaponData;

    /// <summary>
    /// Test method to demonstrate knockback behavior differences
    /// </summary>
    private void Start()
    {
        // This is just for demonstration - in actual use, you'd configure this in WeaponScriptableObject
        var meleeWeapon = GetComponent<MeleeWeaponBehaviour>();
        if (meleeWeapon != null)
        {
            weaponData = meleeWeapon.weaponData;
            if (weaponData != null)
            {
                // Writes the serialized testBehavior into the shared asset at startup, overriding
                // whatever the asset had.
                weaponData.KnockbackBehavior = testBehavior;
                Debug.Log($"Test: Set knockback behavior to {testBehavior}");
            }
        }

        var projectileWeapon = GetComponent<ProjectileWeaponBehaviour>();
        if (projectileWeapon != null)
        {
            // When both behaviours are present, the projectile weapon's data wins because it is
            // assigned last.
            weaponData = projectileWeapon.weaponData;
            if (weaponData != null)
            {
                weaponData.KnockbackBehavior = testBehavior;
                Debug.Log($"Test: Set knockback behavior to {testBehavior}");
            }
        }
    }

    /// <summary>
    /// Debug method to show current knockback behavior
    /// </summary>
    private void Update()
    {
        if (showDebugInfo && weaponData != null)
        {
            // Logs every frame while showDebugInfo is on.
            Debug.Log($"Current Knockback Behavior: {weaponData.KnockbackBehavior}");
        }
    }

    /// <summary>
    /// Test different knockback behaviors
    /// </summary>
    [ContextMenu("Test Away From Weapon Center")]
    public void TestAwayFromWeaponCenter()
    {
        SetKnockbackBehavior(KnockbackBehavior.AwayFromWeaponCenter);
    }

    [ContextMenu("Test Away From Player")]
    public void TestAwayFromPlayer()
    {
        SetKnockbackBehavior(KnockbackBehavior.AwayFromPlayer);
    }

    [ContextMenu("Test Pull To Center")]
    public void TestPullToCenter()
    {
        SetKnockbackBehavior(KnockbackBehavior.PullToCenter);
    }

    private void SetKnockbackBehavior(KnockbackBehavior behavior)
    {
        // Does nothing until Start has found weaponData, so the context-menu items have no effect
        // before play starts or on an object without a weapon behaviour.
        if (weaponData != null)
        {
            weaponData.KnockbackBehavior = behavior;
            Debug.Log($"Knockback behavior changed to: {behavior}");
        }
    }
}
