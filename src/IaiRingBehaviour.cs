/*
 * Charges a melee ring while drawing a circle that fills in and shifts colour, then strikes on the
 * first enemy contact. Start derives the charge duration from BaseStats cooldown speed, prepares a
 * LineRenderer and starts ChargeProgress, which each frame extends the arc and blends the colour.
 * OnTriggerStay2D compares elapsed charge with the effective duration to choose the full or weak
 * prefab, scales it by attack size and then destroys this ring. The attackInstantiated flag limits
 * it to one spawn.
 */
using System.Collections;
using UnityEngine;

public class IaiRingBehaviour : MeleeWeaponBehaviour
{
    [Header("Ring Settings")]
    [Tooltip("Base charge duration in seconds. Scaled by BaseStats cooldown speed.")]
    public float chargeTime;
    [Header("Attack Prefabs")]
    public GameObject weakChargePrefab;
    public GameObject fullChargePrefab;

    /// <summary>
    /// Rotated by this object's rotation before being added to its position, so the spawn point
    /// follows the ring's facing.
    /// </summary>
    public Vector3 offset;
    
    public float ringRadius = 1f;
    public int ringSegments = 64;
    public float ringWidth = 0.1f;
    public Color initialColor = Color.white;
    public Color chargedColor = new Color(1f, 0.64f, 0f);
    [Tooltip("Sorting layer name for the ring. Leave empty to use default layer.")]
    public string sortingLayerName = "";
    [Tooltip("Position offset for the ring in local space.")]
    public Vector3 ringPositionOffset = Vector3.zero;
    
    private float currentChargeTime;
    /// <summary>
    /// For example, chargeTime 2 with cooldown speed 1.25 gives 1.6 s. Without BaseStats, or with a
    /// speed of zero or below, chargeTime is used unchanged.
    /// </summary>
    private float effectiveChargeTime;
    private LineRenderer ringRenderer;
    private Transform formationTransform;

    private bool attackInstantiated;
    private bool isFullyCharged;

    protected override void Start()
    {
        currentChargeTime = 0f;
        effectiveChargeTime = (BaseStats.instance != null && BaseStats.instance.CurrentCooldownSpeed > 0f)
            ? (chargeTime / BaseStats.instance.CurrentCooldownSpeed)
            : chargeTime;
        formationTransform = GameObject.Find("Formation").transform;

        SetupRingRenderer();
        StartCoroutine(ChargeProgress());
    }

    private void SetupRingRenderer()
    {
        // Reuses a LineRenderer already on the object when one is present.
        ringRenderer = GetComponent<LineRenderer>();
        if (ringRenderer == null)
        {
            ringRenderer = gameObject.AddComponent<LineRenderer>();
        }
        ringRenderer.useWorldSpace = false;
        // Kept open so a partial arc is not closed back to its start by a straight chord.
        ringRenderer.loop = false;
        ringRenderer.startWidth = ringWidth;
        ringRenderer.endWidth = ringWidth;
        ringRenderer.material = new Material(Shader.Find("Sprites/Default"));
        ringRenderer.startColor = initialColor;
        ringRenderer.endColor = initialColor;
        ringRenderer.sortingOrder = 1;  // より高い値にする
        if (!string.IsNullOrEmpty(sortingLayerName))
        {
             ringRenderer.sortingLayerName = sortingLayerName;  // 適切なレイヤー名に設定する
        }

        // Starts with no points; ChargeProgress fills them in frame by frame.
        ringRenderer.positionCount = 0;
    }

    private IEnumerator ChargeProgress()
    {
        while (currentChargeTime < effectiveChargeTime)
        {
            currentChargeTime += Time.deltaTime;
            float progress = currentChargeTime / effectiveChargeTime;
            // At 0.8 s of 1.6 s, progress is 0.5, so 64 segments yield 32, which is half the
            // circle.
            int visibleSegments = Mathf.RoundToInt(ringSegments * progress);
            UpdateRingPoints(visibleSegments);

            if (!isFullyCharged)
            {
                Color currentColor = Color.Lerp(initialColor, chargedColor, progress);
                ringRenderer.startColor = currentColor;
                ringRenderer.endColor = currentColor;
            }

            yield return null;
        }

        // After the loop, draws exactly the full circle and sets the final colour, because the
        // last frame's progress can overshoot 1.
        UpdateRingPoints(ringSegments);
        ringRenderer.startColor = chargedColor;
        ringRenderer.endColor = chargedColor;

        isFullyCharged = true;
    }

    /// <summary>
    /// リングの表示部分を指定セグメント数だけ描画する。
    /// 指定されたビジブルセグメントの数に応じて、リングのポイントを再計算します。
    /// </summary>
    /// <param name="visibleSegments">表示するセグメント数</param>
    private void UpdateRingPoints(int visibleSegments)
    {
        if (ringRenderer == null) return;
        int points = visibleSegments + 1;
        ringRenderer.positionCount = points;
        for (int i = 0; i <= visibleSegments; i++)
        {
            // Divides by ringSegments rather than visibleSegments, so each point keeps a fixed
            // angle and the arc lengthens as more segments are shown.
            float angle = ((float)i / ringSegments) * 2f * Mathf.PI;
            Vector3 point = new Vector3(
                Mathf.Cos(angle) * ringRadius,
                Mathf.Sin(angle) * ringRadius,
                0f
            ) + ringPositionOffset;
            ringRenderer.SetPosition(i, point);
        }
    }
    
    protected override void OnTriggerStay2D(Collider2D col)
    {
        Debug.Log("IaiRing collided");
        // Guards against spawning again in a later physics step before the Destroy takes effect.
        if (attackInstantiated) return;

        if (col.CompareTag("AirEnemy") || col.CompareTag("GroundEnemy"))
        {
            Vector3 spawnPos = transform.position + transform.rotation * offset;
            GameObject effect;
            // Uses the same comparison that ends ChargeProgress, so the full-charge prefab is
            // spawned only once the charge time has been reached.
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
            // Removes the ring once the strike prefab exists.
            Destroy(gameObject);
        }
    }
}
