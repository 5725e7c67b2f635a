/*
 * Keeps at most one charge ring in play and starts a cooldown whenever that ring disappears. Each
 * Update first skips dead units and removes the ring while CanFire reports false. When no ring is
 * out and the cooldown has expired, it spawns one under Formation; once that ring is gone, it sets
 * the cooldown from cooldownTime. Separately, an enemy entering this trigger calls Attack when the
 * cooldown is ready.
 */
using UnityEngine;

public class IaiSlashController : WeaponController
{
    [Header("Cooldown Settings")]
    public float cooldownTime = 5f;
    
    /// <summary>
    /// True from a ring's spawn until its disappearance is noticed; despite the name, it marks a
    /// live ring rather than a running countdown.
    /// </summary>
    private bool isCooldownActive;
    private GameObject currentChargeRing;

    private Transform formationTransform;

    protected override void Start()
    {
        base.Start();
        if (weaponData != null)
            ScoreManager.instance.CreateNewRecord(weaponData.WeaponDisplayName, weaponData.Damage, weaponData.Icon, weaponData.OwnerPortrait,weaponData.WeaponLevel);
        isCooldownActive = false;
        GameObject formationObj = GameObject.Find("Formation");
        if (formationObj != null)
        {
            formationTransform = formationObj.transform;
        }
        else
        {
            Debug.LogWarning("Formation object not found in the scene.");
        }
    }

    protected override void Update()
    {
        base.Update();
        
        if (unitStats != null && unitStats.IsKilled())
        {
            return;
        }
        if (CanFire != null && !CanFire.Invoke())
        {
            if (currentChargeRing != null)
            {
                Destroy(currentChargeRing);
                currentChargeRing = null;
                // The ring is removed without setting a cooldown, so a new one can spawn as soon
                // as firing is allowed again.
                isCooldownActive = false;
            }
            return;
        }
        // クールタイムが始まっていない場合
        if (!isCooldownActive)
        {
            // 今のリングが存在しなく、クールタイムの時間が０になったら
            if (currentChargeRing == null && currentCooldown <= 0f)
            {
                // 生成する
                if (formationTransform != null)
                {
                    // Parented to Formation, so the ring follows it and takes its rotation.
                    currentChargeRing = Instantiate(weaponData.Prefab, transform.position, formationTransform.rotation, formationTransform);
                }
                else
                {
                    currentChargeRing = Instantiate(weaponData.Prefab, transform.position, transform.rotation);
                }
                isCooldownActive = true;
            }
        }
        else
        {
            // If the ring is destroyed (by IaiRingBehaviour on collision):
            if (currentChargeRing == null)
            {
                // Reset the cooldown timer after a successful attack.
                currentCooldown = cooldownTime / baseStats.CurrentCooldownSpeed;
                isCooldownActive = false;
            }
        }

        // クールタイムが始まったら、毎フレームクールタイムを減らす
        if (currentCooldown > 0f)
        {
            // May go slightly negative, which still counts as ready.
            currentCooldown -= Time.deltaTime;
        }
    }

    protected override void Attack()
    {
        base.Attack();
        Debug.Log("Performing attack.");
    }

     private void OnTriggerEnter2D(Collider2D other)
     {
         // Attack is blocked while firing is disabled and runs only when the cooldown is ready.
         if (CanFire != null && !CanFire.Invoke()) return;
         // 当たり判定に触れば、Attack関数を呼ぶ
         if (other.CompareTag("GroundEnemy") || other.CompareTag("AirEnemy"))
         {
             if (currentCooldown <= 0f)
             {
                 Attack();
             }
         }
     }

    private void OnDisable()
    {
        if (currentChargeRing != null)
        {
            // isCooldownActive stays true, so after re-enabling, Update sees the missing ring and
            // starts a cooldown.
            Destroy(currentChargeRing);
        }
    }
}
