using UnityEngine;
using System.Collections.Generic;

public class BarrierController : WeaponController
{
    private GameObject formation;

    // Defaults for 4 slots, all Z=0; used when configuredSlots list is empty
    private static readonly float[] DefaultRotationOffsetDegrees = { 45f, 315f, 225f, 135f };
    private static readonly Vector3[] DefaultPositionOffsets = {
        new Vector3(0f, 0f, 0f),
        new Vector3(0f,  0f, 0f),
        new Vector3(0f,  0f, 0f),
        new Vector3(0f,  0f, 0f)
    };

    private BarrierCooldownIndicator[] _cachedCooldownIndicators;

    protected override bool SpawnBehindUnit => true;

    /// <summary>
    /// Your three ways (each with local rotation and position) for new instances.
    /// In the Inspector: set this list's size to 1, 2, or 3, then set each element's
    /// Rotation Offset (degrees) and Position Offset. Instances are created from this list first.
    /// </summary>
    [Header("Barrier slots (one rotation + position per way)")]
    [Tooltip("Size = number of ways: 1, 2, or 3. Each element has local rotation and position for that way.")]
    public List<BarrierSlotConfig> configuredSlots = new List<BarrierSlotConfig>();

    protected override void Start()
    {
        base.Start();
        var formationTransform = transform.parent?.parent;
        formation = formationTransform != null ? formationTransform.gameObject : null;
    }

    /// <summary>
    /// A new instance is allowed only once the formation exists and the indicator cache is ready.
    /// </summary>
    protected override bool ShouldSpawnNewInstance() => EnsureCooldownCaches();

    protected override GameObject ResolveAttackParent() => formation;

    protected override void Attack()
    {
        base.Attack();

        if (equippedInstances == null || equippedInstances.Count == 0 || !EnsureCooldownCaches())
        {
            return;
        }

        ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait, weaponData.WeaponLevel);

        // The count already includes the instance the base attack added, so the slot is count
        // minus one, clamped to 0 to 3.
        int spawnSlot = Mathf.Clamp(equippedInstances.Count - 1, 0, 3);
        // A count of 1 gives slot 0; the test only changes it when the clamp hid a larger count.
        if (spawnSlot == 0 && _cachedCooldownIndicators.Length > equippedInstances.Count - 1 && _cachedCooldownIndicators[equippedInstances.Count - 1] != null)
            spawnSlot = equippedInstances.Count - 1;

        int newSlot = spawnSlot;
        while (newSlot < _cachedCooldownIndicators.Length && _cachedCooldownIndicators[newSlot] == null) newSlot++;
        if (newSlot >= _cachedCooldownIndicators.Length)
        {
            Debug.LogWarning("[BarrierController] Too many barrier instances; backup will not have a full cooldown bar.");
        }
        else
        {
            spawnSlot = newSlot;
        }

        SpawnAtActiveCooldownIndicator(spawnSlot);
        // The slot's indicator is now tied to the live barrier; its entry is cleared until the
        // barrier breaks and hands it back.
        _cachedCooldownIndicators[spawnSlot] = null;

        // Once the ring is full, all bars reset after the cooldown ends.
        if (equippedInstances.Count >= maxInstances)
        {
            StartCoroutine(WaitForAllBarriersThenResetIndicators());
        }
    }

    /// <summary>
    /// Called by a destroyed barrier to assign cooldown progress to a backup slot only.
    /// Invalid or already-filled slots are ignored (defensive against duplicate kills).
    /// </summary>
    public void SetCooldownIndicatorForSlot(int slot, BarrierCooldownIndicator ind)
    {
        // Also ignores calls made before the cache exists would throw, so the cache must be built
        // first.
        if (slot < 0 || slot >= _cachedCooldownIndicators.Length || ind == null)
        {
            return;
        }

        if (_cachedCooldownIndicators[slot] == null)
        {
            _cachedCooldownIndicators[slot] = ind;
            return;
        }

        // The slot already has an indicator, so the extra one is destroyed, not kept.
        Destroy(ind.gameObject);
    }

    /// <summary>
    /// After the full ring is spawned (4 barriers), resets all cooldown indicators to empty and waits
    /// for each barrier to die before allowing a new instance.
    /// </summary>
    private System.Collections.IEnumerator WaitForAllBarriersThenResetIndicators()
    {
        yield return StartCoroutine(WaitForCooldownToEnd());
        EnsureCooldownCaches();
        for (int i = 0; i < _cachedCooldownIndicators.Length && i < maxInstances; i++)
        {
            if (_cachedCooldownIndicators[i] != null)
            {
                _cachedCooldownIndicators[i].SetProgress(0f);
            }
        }
    }

    private bool EnsureCooldownCaches()
    {
        if (formation == null)
        {
            return false;
        }

        if (_cachedCooldownIndicators == null)
        {
            // Built once only; later calls never scan again, so indicators added afterwards are
            // missed.
            _cachedCooldownIndicators = new BarrierCooldownIndicator[4];
            BarrierCooldownIndicator[] all = formation.GetComponentsInChildren<BarrierCooldownIndicator>(true);
            // The first four indicators in hierarchy order fill slots 0 to 3; extra ones are
            // ignored.
            for (int i = 0; i < all.Length && i < 4; i++)
            {
                _cachedCooldownIndicators[i] = all[i];
            }
        }

        return true;
    }

    /// <summary>
    /// Spawns a barrier at the slot's current cooldown indicator; the indicator stays in place and
    /// shows remaining barrier lifetime via SetProgress(lifeRemaining / lifeDuration).
    /// </summary>
    private void SpawnAtActiveCooldownIndicator(int slot)
    {
        if (formation == null || _cachedCooldownIndicators == null || slot < 0 || slot >= _cachedCooldownIndicators.Length)
        {
            Debug.LogWarning($"[BarrierController] SpawnAtActiveCooldownIndicator: invalid formation, cache, or slot {slot}.");
            return;
        }

        // A cleared entry means a live barrier still holds this slot's indicator.
        if (slot >= _cachedCooldownIndicators.Length || _cachedCooldownIndicators[slot] == null)
        {
            Debug.LogWarning($"[BarrierController] SpawnAtActiveCooldownIndicator: no cooldown indicator in slot {slot}; backup barriers need four indicators (cache may have refreshed if spawning).");
            return;
        }

        if (weaponData.Amount <= 0 || weaponData.Prefab == null)
        {
            Debug.LogWarning($"[BarrierController] SpawnAtActiveCooldownIndicator: Amount={weaponData.Amount} or Prefab is null for slot {slot}.");
            return;
        }

        GameObject instance = Instantiate(weaponData.Prefab);
        // Added before the checks below that can fail, so the count includes it from here on.
        equippedInstances.Add(instance);
        var lt = instance.GetComponent<LifeTime>();
        // noLife stops LifeTime from destroying the barrier; it ends only when it breaks.
        if (lt != null) lt.noLife = true;

        // With Radius 1, a default orbit of 2 and an area stat of 1.5, the radius is 3.
        float finalArcRadius = weaponData.Radius * defaultOrbitRadius * BaseStats.instance.CurrentArea;
        (float rotOffset, Vector3 posOffset) = GetSpawnPositionForSlot(slot);

        parentFormation = formation;
        var cooldownIndicator = _cachedCooldownIndicators[slot];
        var transformAsChild = instance.transform;

        // The barrier starts at the indicator with a zero radius and jumps straight to its full
        // orbit.
        initialArcTransform = cooldownIndicator.transform;
        initialArcRadius = 0;
        instantOrbitalRadius = true;
        customSizeMultiplier = true;
        // These settings are read by SetEquippedWeaponProperties, so they must be set before it
        // runs.
        customSizeValue = 4;

        SetEquippedWeaponProperties(transformAsChild, finalArcRadius, rotOffset, posOffset);
        AddResizeFacingCorrection(instance.transform);

        cooldownIndicator.SetTarget(instance.transform);

        // Size goes back to 1 so later spawns that share these fields are not scaled by 4.
        customSizeValue = 1;

        instance.AddComponent<NotifyOnDeath>().Init(this, formation, cooldownIndicator.transform);
    }

    /// <summary>
    /// Returns spawn position for the given slot: uses defaults when configuredSlots is empty.
    /// </summary>
    private (float rotationOffsetDegrees, Vector3 positionOffset) GetSpawnPositionForSlot(int slot)
    {
        if (configuredSlots != null && configuredSlots.Count > 0)
        {
            // Slots past the list end reuse the last entry: with 2 entries, slots 2 and 3 use
            // entry 1.
            int i = Mathf.Clamp(slot, 0, configuredSlots.Count - 1);
            var cfg = configuredSlots[i];
            return (cfg.rotationOffsetDegrees, cfg.positionOffset);
        }
        return (slot < DefaultRotationOffsetDegrees.Length ? DefaultRotationOffsetDegrees[slot] : 0f,
                slot < DefaultPositionOffsets.Length ? DefaultPositionOffsets[slot] : Vector3.zero);
    }
}
