/*
 * A barrier that soaks damage and destroys enemy bullets touching it. Its health is scaled by
 * CurrentDuration on Start. Each accepted hit flashes the sprite, starts invincibility frames and
 * may switch to the critical material. At zero health, Kill spawns the break effect and destroys
 * the whole spawned instance. BarrierController.SpawnBarrierForSlot calls InitForSlot with the
 * slot, the topmost parent and the instance root. Kill uses these to keep the break effect and the
 * slot's cooldown indicator alive under the formation and to hand the indicator back to the
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;
using System.Collections;
public class BarrierBehaviour : MeleeWeaponBehaviour
{
    [Header("Health Settings")]
    public float maxHealth = 100f;
    public float currentHealth;
    public Image healthBar;

    [Header("Damage Feedback")]
    public Color damageColor = new Color(1f, 0f, 0f, 1f); // Red tint for damage feedback
    public float damageFlashDuration = 0.2f; // Duration for the flash effect
    /// <summary>
    /// Captured in Start and restored after each damage flash.
    /// </summary>
    private Color originalColor;
    private SpriteRenderer sr;

    [Header("I-Frames")]
    public float invincibilityDuration; // Duration of invincibility in seconds
    /// <summary>
    /// Seconds of invincibility left; this only counts down while isInvincible is set.
    /// </summary>
    private float invincibilityTimer;
    private bool isInvincible = false;

    /// <summary>
    /// Set by Kill so a flash that is still waiting does not restore the color on a dying barrier.
    /// </summary>
    private bool isKilled = false;

    [Header("Materials")]
    public Material NormalMaterial;
    public Material CriticalMaterial;

    [Header("Break Effect")]
    [Tooltip("Spawned on break: same world position as this transform, parent's world rotation, and same world scale as this transform.")]
    [FormerlySerializedAs("breakObject")]
    public GameObject breakPrefab;

    private BarrierController controller;
    private int slotIndex;
    private Transform formationRoot;
    /// <summary>
    /// The instantiated prefab root. It may be this object or an ancestor, since the controller
    /// finds this component with GetComponentInChildren.
    /// </summary>
    private GameObject barrierInstanceRoot;

    public void InitForSlot(BarrierController ctrl, int slot, Transform formation, GameObject instanceRoot)
    {
        controller = ctrl;
        slotIndex = slot;
        formationRoot = formation;
        barrierInstanceRoot = instanceRoot;
    }

    protected override void Start()
    {
        // This multiplies the serialized value in place, e.g. 100 with CurrentDuration 1.5 gives
        // 150.
        maxHealth *= BaseStats.instance.CurrentDuration;
        currentHealth = maxHealth;

        sr = GetComponent<SpriteRenderer>();
        if (sr == null)
        {
            Debug.LogError("No SpriteRenderer found on " + gameObject.name);
            // Without a SpriteRenderer the barrier still takes damage; only the visual steps are
            // skipped.
            return; // Exit if the SpriteRenderer is missing
        }

        originalColor = sr.color; // Store the original color
        UpdateMaterial(); // Set initial material
    }

    void Update()
    {
        // Handle invincibility frames countdown
        if (isInvincible)
        {
            invincibilityTimer -= Time.deltaTime;
            if (invincibilityTimer <= 0f)
            {
                isInvincible = false; // End invincibility
            }
        }
    }

    public void TakeDamage(float dmg)
    {
        // The sound plays on every hit, including hits ignored during invincibility.
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 0.5f);
        }
        
        // Each accepted hit restarts the window. With invincibilityDuration 0.5, of two hits 0.2 s
        // apart only the first applies.
        if (!isInvincible) // Only take damage if not invincible
        {
            currentHealth -= dmg;
            StartCoroutine(DamageFlash());

            // Start invincibility
            invincibilityTimer = invincibilityDuration;
            isInvincible = true;

            // For example, with 150 max health a hit of 80 leaves 70, which is at or below 75, so
            // CriticalMaterial is applied.
            UpdateMaterial(); // Check for critical state

            if (currentHealth <= 0f)
            {
                currentHealth = 0f; // Prevent negative health
                Kill();       // Destroy the object if health is zero
            }
        }
    }

    private IEnumerator DamageFlash()
    {
        if (sr != null)
        {
            sr.color = damageColor; // Change the color to damage feedback color
            // The wait uses scaled time. If a new hit arrives meanwhile, it starts a second flash,
            // and the later one restores the color last.
            yield return new WaitForSeconds(damageFlashDuration);
            if (!isKilled)
            {
                sr.color = originalColor;
            }

        }
        else
        {
            Debug.LogError("SpriteRenderer is null for unit: " + gameObject.name);
        }
    }

    public void Kill()
    {
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(onHitSound, AudioEnums.SoundCategory.SFX, 0.7f, true);
        }

        if (breakPrefab != null)
        {
            Transform originalParent = transform.parent;
            // The effect takes the parent's world rotation when there is a parent, otherwise this
            // barrier's own rotation.
            Quaternion spawnRotation = originalParent != null ? originalParent.rotation : transform.rotation;

            GameObject spawned = originalParent != null
                ? Instantiate(breakPrefab, transform.position, spawnRotation, originalParent)
                : Instantiate(breakPrefab, transform.position, spawnRotation);

            // If parented under the barrier instance (formation slots), move the new object to the formation root
            // so it survives when the instance is destroyed. Standalone instances usually have no parent.
            if (barrierInstanceRoot != null && spawned != null && spawned.transform.IsChildOf(barrierInstanceRoot.transform))
            {
                // A null formationRoot moves the effect to the scene root. The true argument keeps
                // its world position, rotation and scale.
                Transform keepSlot = formationRoot != null ? formationRoot : null;
                spawned.transform.SetParent(keepSlot, true);
            }

            if (spawned != null)
            {
                // This runs after reparenting, so the final parent's scale is taken into account.
                MatchLossyScale(spawned.transform, transform);
            }
        }

        // Only barriers set up through InitForSlot hand their indicator back.
        if (controller != null && formationRoot != null && barrierInstanceRoot != null)
        {
            // The true argument searches inactive children too, so an indicator that is disabled
            // in the prefab is still found.
            BarrierCooldownIndicator ind = barrierInstanceRoot.GetComponentInChildren<BarrierCooldownIndicator>(true);
            if (ind != null)
            {
                // The indicator is moved out of the instance root before that root is destroyed
                // below, and progress 0 marks the start of the cooldown.
                // SetCooldownIndicatorForSlot resets the controller's last progress to -1, so its
                // next update places the indicator at the slot offset. The slot's cooldown was set
                // to full at spawn and only counts down once the barrier reads as null.
                ind.transform.SetParent(formationRoot, true);
                ind.SetProgress(0f);
                controller.SetCooldownIndicatorForSlot(slotIndex, ind);
            }
        }

        isKilled = true;

        // Destroys the whole spawned prefab, together with this object and anything still parented
        // under it.
        Destroy(barrierInstanceRoot);
    }

    // Makes the target transform's lossyScale match the reference transform's lossyScale
    // by adjusting the target's localScale component-wise.
    private static void MatchLossyScale(Transform target, Transform reference)
    {
        Vector3 refLossy = reference.lossyScale;
        Vector3 selfLossy = target.lossyScale;
        const float eps = 1e-6f;
        // Each axis is multiplied by reference over current lossy scale. For example, reference
        // (2,2,1) and effect (1,1,1) with local (1,1,1) give local (2,2,1). The eps floor keeps a
        // zero axis from dividing by zero.
        target.localScale = Vector3.Scale(target.localScale, new Vector3(
            refLossy.x / (Mathf.Abs(selfLossy.x) < eps ? eps : selfLossy.x),
            refLossy.y / (Mathf.Abs(selfLossy.y) < eps ? eps : selfLossy.y),
            refLossy.z / (Mathf.Abs(selfLossy.z) < eps ? eps : selfLossy.z)));
    }

    private void UpdateMaterial()
    {
        if (sr != null)
        {
            // Half is inclusive: exactly 50 of 100 already counts as critical.
            if (currentHealth <= maxHealth / 2f)
            {
                sr.material = CriticalMaterial; // Change to critical material
            }
            else
            {
                sr.material = NormalMaterial; // Revert to normal material
            }
        }
    }

    protected override void OnTriggerStay2D(Collider2D col)
    {
        // Base trigger handling runs first. Then any overlapping EnemyBullet is destroyed on every
        // physics step it stays inside.
        base.OnTriggerStay2D(col);

        if (col.CompareTag("EnemyBullet"))
        {
            Destroy(col.gameObject);
        }
    }

}
