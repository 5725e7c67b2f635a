/*
 * Keeps a single weapon effect alive on the scene object named "Formation". Start caches that
 * object's transform and registers a score record. Update retries initialization and record
 * creation, destroys the effect once the owner is killed, and pauses while combat is not in its
 * default state. Otherwise it either keeps the existing effect's melee behaviours switched on or
 * spawns a new effect through Attack. The effect instance and its cached behaviour list are shared
 * state that Attack, DestroyCurrentEffect and the enable and disable handlers keep in step.
 */
using UnityEngine;

public class CorruptController : WeaponController
{
    private Transform formationTransform;
    private GameObject currentEffectInstance;
    private MeleeWeaponBehaviour[] _effectMeleeBehaviours;
    /// <summary>
    /// Set once the score record exists, so TryCreateRecord does nothing on the repeated calls made
    /// from Update.
    /// </summary>
    private bool recordCreated;

    protected override void Start()
    {
        base.Start();

        GameObject formation = GameObject.Find("Formation");
        if (formation != null)
        {
            formationTransform = formation.transform;
        }
        else
        {
            Debug.LogError("Formation object not found!");
        }

        TryCreateRecord();
    }

    private void TryCreateRecord()
    {
        if (recordCreated || weaponData == null)
        {
            return;
        }

        ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);
        recordCreated = true;
    }

    protected override void Update()
    {
        // Initialization waits until weaponData is assigned and then runs once.
        if (!initialized && weaponData != null)
        {
            EnsureInitialized();
        }

        TryCreateRecord();

        if (!initialized)
        {
            return;
        }

        if (unitStats == null)
        {
            unitStats = GetComponentInParent<UnitsStats>();
        }

        // The effect goes away as soon as the owner is killed.
        if (unitStats != null && unitStats.IsKilled())
        {
            DestroyCurrentEffect();
            return;
        }

        // Only run while combat is in its default state.
        if (CombatManager.instance != null && CombatManager.instance.currentState != default)
        {
            return;
        }

        PruneInactiveCorruptInstance();

        // An existing effect blocks a new Attack. Each frame its melee behaviours are switched
        // back on if anything turned them off.
        if (HasActiveEffect())
        {
            EnsureEffectMeleeBehavioursEnabled();
            return;
        }

        Attack();
    }

    private void PruneInactiveCorruptInstance()
    {
        if (currentEffectInstance == null)
        {
            return;
        }

        // An inactive effect is only dropped when the formation itself is active (or gone).
        if (!currentEffectInstance.activeInHierarchy)
        {
            // If the formation is inactive, the effect is hidden only because its parent is, so it
            // is kept. Otherwise the inactive effect is destroyed and the next Update spawns a
            // fresh one.
            if (formationTransform == null || formationTransform.gameObject.activeInHierarchy)
            {
                DestroyCurrentEffect();
            }
        }
    }

    private bool HasActiveEffect()
    {
        return currentEffectInstance != null;
    }

    private void DestroyCurrentEffect()
    {
        if (currentEffectInstance != null)
        {
            Destroy(currentEffectInstance);
            currentEffectInstance = null;
        }

        // Cleared even when no instance exists, so the next effect rebuilds its own behaviour
        // list.
        _effectMeleeBehaviours = null;
    }

    /// <summary>
    /// The effect is parented to the formation rather than to this object, so this controller's
    /// enabled state is copied onto it by hand. Disabling the controller hides the effect without
    /// destroying it.
    /// </summary>
    private void OnEnable()
    {
        if (currentEffectInstance != null)
        {
            currentEffectInstance.SetActive(true);
            EnsureEffectMeleeBehavioursEnabled();
        }
    }

    private void OnDisable()
    {
        if (currentEffectInstance != null)
        {
            currentEffectInstance.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        DestroyCurrentEffect();
    }

    protected override void Attack()
    {
        if (formationTransform == null)
        {
            Debug.LogError("Formation object transform is not set!");
            return;
        }

        // The cached list belongs to the previous instance, so it is dropped before the new effect
        // is created.
        _effectMeleeBehaviours = null;
        currentEffectInstance = Instantiate(weaponData.Prefab, formationTransform.position, Quaternion.identity);

        // Apply attack size multiplier
        float sizeMult = BaseStats.instance.CurrentAttackSize;
        // Scale starts from the prefab's own scale. For example, prefab scale 2 at attack size 1.5
        // gives 3, and SetParent keeps that world scale when it reparents the effect.
        Vector3 baseScale = weaponData.Prefab.transform.localScale;
        currentEffectInstance.transform.localScale = baseScale * sizeMult;

        // The effect follows the formation.
        currentEffectInstance.transform.SetParent(formationTransform);

        EnsureEffectMeleeBehavioursEnabled();
    }

    private void EnsureEffectMeleeBehavioursEnabled()
    {
        if (currentEffectInstance == null || !currentEffectInstance.activeInHierarchy)
        {
            return;
        }

        if (_effectMeleeBehaviours == null)
        {
            // Fetched with inactive children included and cached until the effect is replaced or
            // destroyed. Null entries are skipped in case a component was destroyed after caching.
            _effectMeleeBehaviours = currentEffectInstance.GetComponentsInChildren<MeleeWeaponBehaviour>(true);
        }

        for (int i = 0; i < _effectMeleeBehaviours.Length; i++)
        {
            MeleeWeaponBehaviour behaviour = _effectMeleeBehaviours[i];
            if (behaviour != null && !behaviour.enabled)
            {
                behaviour.enabled = true;
            }
        }
    }
}
