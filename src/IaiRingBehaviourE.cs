/*
 * Same charge-then-strike flow as the LineRenderer ring, but shows the charge through a particle
 * system's shape arc, which widens from 0 to 360 degrees over the effective charge time. At full
 * charge, live particles and future emissions are recoloured. On the first enemy contact, either
 * the full or the weak prefab is spawned and scaled by attack size, and this object is destroyed.
 */
using UnityEngine;

public class IaiRingBehaviourE : MeleeWeaponBehaviour
{
    [Header("Basic Settings")]
    public ParticleSystem donutParticleSystem;
    [Tooltip("Base charge duration in seconds. Scaled by BaseStats cooldown speed.")]
    public float chargeTime;
    
    public GameObject weakChargePrefab;
    public GameObject fullChargePrefab;
    public Vector3 offset;
    
    private float currentChargeTime;
    private float effectiveChargeTime;
    private ParticleSystem.Particle[] particles;
    private Transform formationTransform;
    private bool attackInstantiated;

    protected override void Start()
    {
        currentChargeTime = 0f;
        effectiveChargeTime = (BaseStats.instance != null && BaseStats.instance.CurrentCooldownSpeed > 0f)
            ? (chargeTime / BaseStats.instance.CurrentCooldownSpeed)
            : chargeTime;
        // Buffer sized to the system's maximum, so GetParticles can copy every live particle.
        particles = new ParticleSystem.Particle[donutParticleSystem.main.maxParticles];
        formationTransform = GameObject.Find("Formation").transform;

        StartCoroutine(ChargeProgress());
    }

    private System.Collections.IEnumerator ChargeProgress()
    {
        // The module is a handle into the particle system, so setting arc on this local variable
        // changes the live system.
        var shape = donutParticleSystem.shape;

        while (currentChargeTime < effectiveChargeTime)
        {
            currentChargeTime += Time.deltaTime;
            // At 0.4 s of a 1.6 s charge, the arc is 90 degrees.
            shape.arc = 360f * (currentChargeTime / effectiveChargeTime);
            yield return null;
        }
        shape.arc = 360f;
        ChangeParticlesColor(new Color(1f, 0.64f, 0f));
    }

    /// <summary>
    /// ParticleSystemの色を変更するメソッド
    /// </summary>
    private void ChangeParticlesColor(Color color)
    {
        var mainModule = donutParticleSystem.main;
        // Recolours particles already emitted; startColor below covers particles emitted
        // afterwards.
        int particleCount = donutParticleSystem.GetParticles(particles);

        for (int i = 0; i < particleCount; i++)
        {
            particles[i].startColor = color;
        }

        donutParticleSystem.SetParticles(particles, particleCount);
        mainModule.startColor = color;
    }
    
    protected override void OnTriggerStay2D(Collider2D col)
    {
        if (attackInstantiated) return;

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            Vector3 spawnPos = transform.position + transform.rotation * offset;
            GameObject effect;
            // Charge counts as full once elapsed time reaches effectiveChargeTime, matching the
            // end of ChargeProgress.
            if (currentChargeTime >= effectiveChargeTime)
            {
                effect = Instantiate(fullChargePrefab, spawnPos, transform.rotation);
            }
            else
            {
                effect = Instantiate(weakChargePrefab, spawnPos, transform.rotation);
            }
            float sizeMultiplier = BaseStats.instance.CurrentAttackSize;
            Vector3 temp = effect.transform.localScale;
            effect.transform.localScale = temp * sizeMultiplier;  // マルチプライヤーを直接適用

            attackInstantiated = true;
            Destroy(gameObject);
        }
    }
}
