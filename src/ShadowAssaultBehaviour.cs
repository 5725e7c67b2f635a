using System.Collections;
using UnityEngine;

/// <summary>
/// Strike parented to an enemy that spawns an impact after a delay, or asks the controller to
/// retarget if the enemy is gone.
/// </summary>
public class ShadowAssaultBehaviour : MeleeWeaponBehaviour
{
    private float impactDelay = 0.6f; // Delay before spawning the impact
    public GameObject impactPrefab; // Prefab of the impact to be spawned
    public GameObject mainTransform; // Reference to the GameObject to be destroyed
    private ShadowAssaultController controller;
    private Transform originalTarget;
    private bool hasCreatedImpact = false;

    protected override void Start()
    {
        base.Start();
        
        if (weaponSound != null)
        {
            SoundManager.Instance.PlaySound(weaponSound, AudioEnums.SoundCategory.SFX, 1.3f);
        }

        // Takes the first controller found in the scene.
        controller = FindObjectOfType<ShadowAssaultController>();
        // The controller parents this strike to its enemy, so the parent is the target.
        originalTarget = transform.parent; // Store reference to target
        
        // Only create impact if we still have a valid target
        StartCoroutine(CreateImpactAfterDelay());
    }

    void Update()
    {

    }

    private IEnumerator CreateImpactAfterDelay()
    {
        yield return new WaitForSeconds(impactDelay);
        
        // Check if we still have a valid target
        if (originalTarget != null && originalTarget.gameObject.activeInHierarchy)
        {
            CreateImpact();
            hasCreatedImpact = true;
        }
        else
        {
            // Target was destroyed, request redirection
            RequestRedirection();
        }
    }

    public void CreateImpact()
    {
        // Spawn the impact prefab at the weapon's position
        GameObject impactObject = Instantiate(impactPrefab, transform.position, Quaternion.identity);
        Vector3 impactScale = impactPrefab.transform.localScale;
        float m_scale = BaseStats.instance.CurrentAttackSize;
        impactObject.transform.localScale = impactScale * m_scale;
        hasCreatedImpact = true;
    }

    private void RequestRedirection()
    {
        // The flag stops a strike that already made its impact, or a second request, from spawning
        // another.
        if (controller != null && !hasCreatedImpact)
        {
            Debug.Log($"ShadowAssaultBehaviour: Requesting redirection from controller. Original target: {(originalTarget != null ? originalTarget.name : "null")}");
            controller.HandleAttackRedirection(originalTarget);
        }
    }

    void OnDestroy()
    {
        // If we're being destroyed without creating our impact, request redirection
        if (!hasCreatedImpact)
        {
            RequestRedirection();
        }

        if (mainTransform != null)
        {
            Destroy(mainTransform);
        }
    }
}
