using System.Linq;
using UnityEngine;

/// <summary>
/// Keeps up to maxBarriers barriers alive at once, each slot with its own barrier reference,
/// cooldown timer and optional cooldown indicator; arrays are only allocated when the prefab passes
/// validation.
/// </summary>
public class BarrierController : WeaponController
{
    [Header("Multi-Barrier")]
    [Tooltip("Maximum number of barriers this controller can have at once. Each has its own cooldown.")]
    [Min(1)]
    public int maxBarriers = 1;

    [Tooltip("Position and rotation for each barrier slot. If empty or shorter than maxBarriers, missing slots use default (forward, no rotation).")]
    public BarrierSlotConfig[] slotConfigs = { new BarrierSlotConfig() };

    // Runtime per-slot state (length = maxBarriers)
    private BarrierBehaviour[] barriers;
    private float[] cooldowns;

    // One cooldown indicator per slot
    private BarrierCooldownIndicator[] cooldownIndicators; // still store them so we can destroy
    private float[] lastIndicatorProgress;
    private const float IndicatorProgressStep = 0.02f; // update style only every 2% change (saves GPU)

    protected override void Start()
    {
        base.Start();

        if (!ValidateBarrierPrefab())
            return;

        EnsureSlotConfigs();

        // All four per-slot arrays share length maxBarriers, so every slot index below maxBarriers
        // is valid in each of them.
        barriers = new BarrierBehaviour[maxBarriers];
        cooldowns = new float[maxBarriers];
        cooldownIndicators = new BarrierCooldownIndicator[maxBarriers];
        lastIndicatorProgress = new float[maxBarriers];

        // Runs before any spawn, so only barriers from earlier runs carry the "Barrier" tag when
        // this sweep happens.
        CleanupExistingBarriers();

        ScoreManager.instance.CreateNewRecord(
            weaponData.WeaponDisplayName,
            weaponData.Damage,
            weaponData.Icon,
            weaponData.OwnerPortrait,
            weaponData.WeaponLevel
        );
    }

    private void OnDestroy()
    {
        if (cooldownIndicators == null) return;
        for (int i = 0; i < cooldownIndicators.Length; i++)
        {
            if (cooldownIndicators[i] != null && cooldownIndicators[i].gameObject != null)
                Destroy(cooldownIndicators[i].gameObject);
        }
    }

    /// <summary>
    /// Ensures the weapon prefab exists and has a BarrierBehaviour component.
    /// </summary>
    private bool ValidateBarrierPrefab()
    {
        if (weaponData?.Prefab == null)
        {
            Debug.LogError("BarrierController: weaponData.Prefab is not set.", this);
            return false;
        }

        var barrier = weaponData.Prefab.GetComponentInChildren<BarrierBehaviour>();
        if (barrier == null)
        {
            Debug.LogError($"BarrierController: Prefab '{weaponData.Prefab.name}' must have a BarrierBehaviour component (on root or a child).", this);
            return false;
        }

        return true;
    }

    /// <summary>
    /// Makes sure slotConfigs has at least maxBarriers entries (fills missing ones with default).
    /// </summary>
    private void EnsureSlotConfigs()
    {
        // A longer array is kept as is; only a null or short one is rebuilt, keeping existing
        // entries and filling the rest with defaults.
        if (slotConfigs != null && slotConfigs.Length >= maxBarriers)
            return;

        var newArr = new BarrierSlotConfig[maxBarriers];
        for (int i = 0; i < maxBarriers; i++)
            newArr[i] = slotConfigs != null && i < slotConfigs.Length ? slotConfigs[i] : new BarrierSlotConfig();
        slotConfigs = newArr;
    }

    /// <summary>
    /// Destroys any existing barrier objects left over from a previous run or scene.
    /// </summary>
    private void CleanupExistingBarriers()
    {
        // Matches every object tagged "Barrier" in the scene, not only those spawned by this
        // controller.
        GameObject[] existingBarriers = GameObject.FindGameObjectsWithTag("Barrier");
        foreach (GameObject barrier in existingBarriers)
        {
            Destroy(barrier);
        }
    }

    /// <summary>
    /// Handles cooldowns and spawning for each barrier slot.
    /// </summary>
    protected override void Update()
    {
        // A destroyed owner compares equal to null under Unity's overloaded equality, so the
        // reference is dropped and barrier logic keeps running without it.
        if (unitStats != null)
        {
            if (unitStats.gameObject == null)
            {
                unitStats = null;
            }
            else if (unitStats.IsKilled())
                return;
        }

        // Only run barrier logic when there are barriers managed by this controller.
        if (barriers == null)
            return;

        Transform topmostParent = GetTopmostParent();
        float cooldownDuration = GetCooldownDuration();

        for (int slotIndex = 0; slotIndex < maxBarriers; slotIndex++)
        {
            // If a barrier from this slot is active, hide the indicator and skip.
            if (barriers[slotIndex] != null)
            {
                HideCooldownIndicator(slotIndex);
                continue;
            }

            // While on cooldown, update the slot's indicator.
            if (cooldowns[slotIndex] > 0f)
            {
                UpdateCooldownIndicator(slotIndex, cooldownDuration);
                // Cooldown can go slightly negative on the last tick; the next frame treats
                // anything at or below zero as ready.
                cooldowns[slotIndex] -= Time.deltaTime;
                continue;
            }

            // Ready to spawn: hide indicator, optionally respect CanFire.
            HideCooldownIndicator(slotIndex);

            // A refused fire check leaves the slot ready and retries every frame.
            if (CanFire != null && !CanFire())
                continue;

            SpawnBarrierForSlot(slotIndex, topmostParent);
        }
    }

    /// <summary>
    /// Registers the cooldown indicator UI instance for a slot. Destroys any previous one in that slot.
    /// </summary>
    public void SetCooldownIndicatorForSlot(int slotIndex, BarrierCooldownIndicator indicator)
    {
        if (cooldownIndicators == null || slotIndex < 0 || slotIndex >= cooldownIndicators.Length)
            return;

        if (cooldownIndicators[slotIndex] != null && cooldownIndicators[slotIndex].gameObject != null)
            Destroy(cooldownIndicators[slotIndex].gameObject);

        cooldownIndicators[slotIndex] = indicator;
        if (lastIndicatorProgress != null && slotIndex < lastIndicatorProgress.Length)
            lastIndicatorProgress[slotIndex] = -1f; // force first update
    }

    /// <summary>
    /// Updates the cooldown indicator UI for a slot so progress matches remaining cooldown.
    /// Position/rotation set only while no progress has been recorded yet (last progress negative).
    /// Style updated only when progress has changed by at least IndicatorProgressStep (saves GPU).
    /// </summary>
    private void UpdateCooldownIndicator(int slotIndex, float cooldownDuration)
    {
        var indicator = cooldownIndicators[slotIndex];
        if (indicator == null) return;

        // Position and rotation are applied once per indicator, while the recorded progress is
        // still negative.
        if (slotIndex < slotConfigs.Length && lastIndicatorProgress[slotIndex] < 0f)
        {
            var config = slotConfigs[slotIndex];
            indicator.transform.localPosition = config.positionOffset;
            indicator.transform.localRotation = Quaternion.Euler(0f, 0f, config.rotationOffsetDegrees);
        }

        // For example, 3 s cooldown with 0.75 s left gives progress 0.75; the value can exceed 1
        // once the timer passes zero.
        float progress = 1f - (cooldowns[slotIndex] / cooldownDuration);
        float last = lastIndicatorProgress[slotIndex];
        // Endpoints always push an update so the indicator never sticks a step short of empty or
        // full.
        if (Mathf.Abs(progress - last) >= IndicatorProgressStep || progress >= 1f || progress <= 0f)
        {
            lastIndicatorProgress[slotIndex] = progress;
            indicator.SetProgress(progress);
        }
        indicator.SetActive(true);
    }

    /// <summary>
    /// Hides the cooldown indicator for a specific slot (used once the barrier is back).
    /// </summary>
    private void HideCooldownIndicator(int slotIndex)
    {
        if (cooldownIndicators == null || slotIndex >= cooldownIndicators.Length)
            return;

        if (cooldownIndicators[slotIndex] != null)
            cooldownIndicators[slotIndex].SetActive(false);
    }

    /// <summary>
    /// Finds the top-most parent of this weapon in the hierarchy.
    /// </summary>
    private Transform GetTopmostParent()
    {
        Transform t = transform;
        while (t.parent != null)
            t = t.parent;
        return t;
    }

    /// <summary>
    /// Effective cooldown in seconds, taking player stats into account.
    /// </summary>
    private float GetCooldownDuration()
    {
        // Fallback to base weaponCooldown if stats are missing.
        if (baseStats == null || baseStats.CurrentCooldownSpeed <= 0f)
            return weaponCooldown;

        // For example, weaponCooldown 6 with CurrentCooldownSpeed 1.5 gives a 4 s cooldown.
        return weaponCooldown / baseStats.CurrentCooldownSpeed;
    }

    /// <summary>
    /// Spawns a barrier for one slot, applies position/rotation offsets, and registers it.
    /// </summary>
    private void SpawnBarrierForSlot(int slotIndex, Transform topmostParent)
    {
        // Destroy ready (same-slot) indicator when we spawn the barrier.
        if (cooldownIndicators != null && slotIndex < cooldownIndicators.Length && cooldownIndicators[slotIndex] != null)
        {
            // The indicator is destroyed, not just hidden, so the slot needs a new one from
            // SetCooldownIndicatorForSlot before it can show progress again.
            Destroy(cooldownIndicators[slotIndex].gameObject);
            cooldownIndicators[slotIndex] = null;
        }

        var config = slotConfigs[slotIndex];

        GameObject barrierObj = Instantiate(weaponData.Prefab);
        barrierObj.tag = "Barrier";

        // Allow BarrierBehaviour to be on the root or any child of the prefab.
        BarrierBehaviour barrier = barrierObj.GetComponentInChildren<BarrierBehaviour>();
        if (barrier == null)
        {
            Destroy(barrierObj);
            Debug.LogError("BarrierController: Spawned prefab has no BarrierBehaviour (root or child).", this);
            return;
        }

        // Apply configured offsets in topmost parent's local space.
        Vector3 worldOffset = topmostParent.TransformDirection(config.positionOffset);
        barrierObj.transform.position = topmostParent.position + worldOffset;
        barrierObj.transform.rotation = topmostParent.rotation * Quaternion.Euler(0f, 0f, config.rotationOffsetDegrees);
        // Parenting happens after placement so the world position and rotation set above are kept.
        barrierObj.transform.parent = topmostParent;

        barrier.InitForSlot(this, slotIndex, topmostParent, barrierObj);
        barriers[slotIndex] = barrier;
        // Cooldown is armed at spawn but does not count down until the barrier reference clears.
        cooldowns[slotIndex] = GetCooldownDuration();
    }

    /// <summary>
    /// Attack hook: spawns a barrier in the first slot if it is free and off cooldown.
    /// </summary>
    protected override void Attack()
    {
        base.Attack();

        if (barriers == null || maxBarriers == 0)
            return;

        // Only slot 0 is served here; other slots spawn only from Update.
        if (barriers[0] != null || cooldowns[0] > 0f)
            return;

        SpawnBarrierForSlot(0, GetTopmostParent());
    }
}
