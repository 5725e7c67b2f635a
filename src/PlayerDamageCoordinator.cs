/*
 * Buffers damage requests made during a frame and applies them together in LateUpdate, Joey's
 * first. If a Joey unit is killed by its hit, every request still pending that frame is dropped,
 * so other units take no damage in the frame Joey falls.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 同帧内收集 Player 受伤请求，并在 LateUpdate 中统一结算（Joey 优先）。
/// </summary>
public class PlayerDamageCoordinator : MonoBehaviour
{
    public static PlayerDamageCoordinator Instance { get; private set; }

    private struct PendingDamage
    {
        public UnitsStats Unit;
        public float Damage;
    }

    private readonly List<PendingDamage> _pending = new List<PendingDamage>();

    void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this) Instance = null;
    }

    public void RequestDamage(UnitsStats unit, float damage)
    {
        if (unit == null || unit.gameObject == null) return;
        _pending.Add(new PendingDamage { Unit = unit, Damage = damage });
    }

    void LateUpdate()
    {
        if (_pending.Count == 0) return;

        // List.Sort is not stable, so apart from putting Joey first, the order of requests within
        // a frame may change.
        _pending.Sort((a, b) =>
        {
            bool aJ = a.Unit != null && a.Unit.IsJoey(); // Joey 优先结算
            bool bJ = b.Unit != null && b.Unit.IsJoey();
            if (aJ && !bJ) return -1;
            if (!aJ && bJ) return 1;
            return 0;
        });

        for (int i = 0; i < _pending.Count; i++)
        {
            var p = _pending[i];
            if (p.Unit == null || p.Unit.gameObject == null) continue;

            p.Unit.ApplyDamageImmediate(p.Damage);

            // Joey 被立即击杀：不再结算本帧其他待命伤害
            if (p.Unit.IsJoey() && p.Unit.IsKilled())
            {
                // Clearing here keeps the skipped requests from being replayed on the next frame.
                _pending.Clear();
                return;
            }
        }
        _pending.Clear();
    }
}
