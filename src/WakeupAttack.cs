/*
 * Spawns spawnPrefab at a unit's position whenever any UnitsStats in the scene raises OnRevive.
 * Units found on enable, including inactive ones, are subscribed, and a rescan every
 * rescanInterval seconds catches later ones; the dictionary lets each unit get one handler.
 * Disabling detaches every stored handler and clears the dictionary.
 */
using UnityEngine;
using System.Collections.Generic;

public class WakeupAttack : MonoBehaviour
{
    [Header("Spawn Settings")]
    [Tooltip("Prefab to spawn when the unit revives")]
    public GameObject spawnPrefab;

    // Track current subscriptions so we can detach
    private readonly Dictionary<UnitsStats, System.Action> unitToHandler = new Dictionary<UnitsStats, System.Action>();
    // Seconds between scans; keeps overhead low
    public float rescanInterval = 1f;
    private float rescanTimer = 0f;

    void OnEnable()
    {
        SubscribeAllUnitsInScene();
    }

    void OnDisable()
    {
        UnsubscribeAll();
    }

    void Update()
    {
        // Unscaled time keeps the rescan running while Time.timeScale is zero.
        rescanTimer += Time.unscaledDeltaTime;
        if (rescanTimer >= rescanInterval)
        {
            rescanTimer = 0f;
            SubscribeAllUnitsInScene();
        }
    }

    void SubscribeAllUnitsInScene()
    {
        UnitsStats[] units = FindObjectsOfType<UnitsStats>(true);
        for (int i = 0; i < units.Length; i++)
        {
            UnitsStats unit = units[i];
            if (unit == null)
            {
                continue;
            }
            // Without this skip, each rescan would add another handler and spawn duplicates per
            // revive.
            if (unitToHandler.ContainsKey(unit))
            {
                continue;
            }
            // The exact delegate is stored because unsubscribing needs that same instance; a fresh
            // lambda would not match.
            System.Action handler = () => HandleReviveFor(unit);
            unit.OnRevive += handler;
            unitToHandler[unit] = handler;
        }
    }

    void UnsubscribeAll()
    {
        foreach (KeyValuePair<UnitsStats, System.Action> kvp in unitToHandler)
        {
            // Destroyed units compare equal to null under Unity's overload and are skipped.
            if (kvp.Key != null)
            {
                kvp.Key.OnRevive -= kvp.Value;
            }
        }
        unitToHandler.Clear();
    }

    void HandleReviveFor(UnitsStats unit)
    {
        if (spawnPrefab == null)
        {
            return;
        }
        if (unit == null)
        {
            return;
        }
        Instantiate(spawnPrefab, unit.transform.position, Quaternion.identity);
    }
}
