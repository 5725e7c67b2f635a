/*
 * Keeps one damage record per weapon display name for damage and DPS readouts. CreateNewRecord
 * must run for a name before RecordDamage can add to it, because RecordDamage ignores names that
 * have no record. GetAllDPS and the reset key both use the current game time from CombatManager.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;

    [SerializeField] private List<DamageRecord> damageRecords = new List<DamageRecord>();
    
    [SerializeField] private KeyCode resetKey = KeyCode.BackQuote;

    void Awake()
    {
        // The first instance becomes the shared one; any later instance destroys its whole
        // GameObject.
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }
    
    void Update()
    {
        if (Input.GetKeyDown(resetKey))
        {
            ResetAllDPSRecords();
        }
    }

    /// <summary>
    /// Every record is reset against the same time value, so all DPS windows restart together.
    /// </summary>
    public void ResetAllDPSRecords()
    {
        float currentTime = CombatManager.instance.GetCurrentGameTime();
        foreach (var record in damageRecords)
        {
            record.ResetDamageStats(currentTime);
        }
    }

    public void RecordDamage(string weaponDisplayName, float damage, Sprite icon, Sprite ownerPortrait)
    {
        var existingRecord = damageRecords.FirstOrDefault(
            r => r.WeaponDisplayName == weaponDisplayName
        );

        // Damage for a name with no record is discarded.
        if (existingRecord != null)
        {
            existingRecord.TotalDamage += damage;
        }
    }

    public void CreateNewRecord(string weaponDisplayName, float damage, Sprite icon, Sprite ownerPortrait, float weaponLevel)
    {
        var existingRecord = damageRecords.FirstOrDefault(
            r => r.WeaponDisplayName == weaponDisplayName);
        // Matching by name keeps display names unique in the list, which GetAllDPS relies on,
        // since ToDictionary throws on a duplicate key.
        if (existingRecord != null)
        {
            // 무기 레벨 갱신
            existingRecord.Icon = icon;
            existingRecord.WeaponLevel = weaponLevel;
        }
        else
        { 
            // A new record starts at zero damage, with the current game time passed as its
            // first-damage time.
            float FirstDamageTime = CombatManager.instance.GetCurrentGameTime();
            // 새 이름이면 새로 추가 (초기 누적 0)
            damageRecords.Add(new DamageRecord(weaponDisplayName, 0f, weaponLevel, FirstDamageTime, icon, ownerPortrait));
        }
    }

    public List<DamageRecord> GetSortedDamageRecords()
    {
        if (damageRecords == null || damageRecords.Count == 0)
        {
            return new List<DamageRecord>();
        }

        // Returns a new sorted list and leaves the stored order unchanged; records with equal
        // damage keep insertion order because OrderByDescending is stable.
        return damageRecords.OrderByDescending(r => r.TotalDamage).ToList();
    }

    public Dictionary<string, float> GetAllDPS()
    {
        float currentTime = CombatManager.instance.GetCurrentGameTime();
        Dictionary<string, float> dpsDict = damageRecords.ToDictionary(
            record => record.WeaponDisplayName,
            record => record.GetDPS(currentTime)
        );
        
        return dpsDict;
    }
}
