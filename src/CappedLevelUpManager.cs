/*
 * Gives the player a small random boost to one stat. ProcessCappedLevelUp picks a name from
 * availableStats, reads its StatRange, rolls an amount inside it, adds that amount to the matching
 * BaseStats value, and then starts a coroutine that logs the result. A single instance is kept
 * through a lazily found or created Instance, and Awake removes duplicates.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Random = UnityEngine.Random;

/// <summary>
/// One tunable range per stat name, serializable so it shows in the inspector.
/// </summary>
[System.Serializable]
public class StatRange
{
    public string statName;
    public float minValue;
    public float maxValue;
}

public class CappedLevelUpManager : MonoBehaviour
{
    private static CappedLevelUpManager _instance;
    public static CappedLevelUpManager Instance
    {
        get
        {
            // Falls back to searching the scene and then to creating a new object, so Instance
            // never returns null.
            if (_instance == null)
            {
                _instance = FindObjectOfType<CappedLevelUpManager>();
                if (_instance == null)
                {
                    var go = new GameObject("CappedLevelUpManager");
                    _instance = go.AddComponent<CappedLevelUpManager>();
                }
            }
            return _instance;
        }
    }

    [SerializeField] private List<StatRange> statRanges = new List<StatRange>();

    [SerializeField] private List<string> availableStats = new List<string>
    {
        "MoveSpeed",
        "Might",
        "CooldownSpeed",
        "YieldBonus",
        "CritChance",
        "CritDamage",
        "Duration",
        "AttackSize",
        "DamageMitigation",
        "HealthBonus",
        "HealBonus",
        "Evasion"
    };

    private void Awake()
    {
        // A second manager destroys its own GameObject and skips range setup, leaving the first
        // instance in charge.
        if (_instance != null && _instance != this)
        {
            Destroy(gameObject);
            return;
        }
        _instance = this;

        InitializeStatRanges();
    }

    private void InitializeStatRanges()
    {
        // Every stat gets the same default range of 0.1 to 0.3, and the entries are appended to
        // whatever list was serialized.
        foreach (string stat in availableStats)
        {
            StatRange range = new StatRange
            {
                statName = stat,
                minValue = 0.1f,
                maxValue = 0.3f
            };
            statRanges.Add(range);
        }
    }

    public void ProcessCappedLevelUp()
    {
        // The int overload excludes the upper bound, so each listed stat has an equal chance.
        string selectedStat = availableStats[Random.Range(0, availableStats.Count)];
        // Find returns the first entry whose name matches.
        StatRange range = statRanges.Find(r => r.statName == selectedStat);
        // The float overload includes both ends, so with the defaults the boost lies between 0.1
        // and 0.3 inclusive.
        float increase = Random.Range(range.minValue, range.maxValue);

        ApplyStatIncrease(selectedStat, increase);
        StartCoroutine(ShowCappedLevelUpSequence(selectedStat, increase));
    }

    private void ApplyStatIncrease(string statName, float increase)
    {
        // A name with no case here changes nothing.
        switch (statName)
        {
            case "HealthBonus":
                BaseStats.instance.CurrentHealthBonus += increase;
                break;
            case "DamageMitigation":
                BaseStats.instance.CurrentDamageMitigation += increase;
                break;
            case "HealBonus":
                BaseStats.instance.CurrentHealBonus += increase;
                break;
            case "Evasion":
                BaseStats.instance.CurrentEvasion += increase;
                break;
            case "Might":
                BaseStats.instance.CurrentMight += increase;
                break;
            case "CritChance":
                BaseStats.instance.CurrentCritChance += increase;
                break;
            case "CritDamage":
                BaseStats.instance.CurrentCritDamage += increase;
                break;
            case "CooldownSpeed":
                BaseStats.instance.CurrentCooldownSpeed += increase;
                break;
            case "YieldBonus":
                BaseStats.instance.CurrentYieldBonus += increase;
                break;
            case "MoveSpeed":
                BaseStats.instance.CurrentMoveSpeed += increase;
                break;
            case "AttackSize":
                BaseStats.instance.CurrentAttackSize += increase;
                break;
            case "Duration":
                BaseStats.instance.CurrentDuration += increase;
                break;
        }
    }

    private IEnumerator ShowCappedLevelUpSequence(string statName, float increase)
    {
        // Show simple level up message
        Debug.Log($"Capped Level Up! {statName} increased by {increase}");
        // Only waits after logging; nothing follows the delay.
        yield return new WaitForSeconds(2f);
    }

    public void SetStatRange(string statName, float min, float max)
    {
        StatRange range = statRanges.Find(r => r.statName == statName);
        // Unknown names are ignored rather than added.
        if (range != null)
        {
            range.minValue = min;
            range.maxValue = max;
        }
    }
}
