using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Every healCooldown seconds, heals one injured party unit, or Joey when his health is low, and
/// then lets an enabled HealingGimmick change the targets.
/// </summary>
public class HealController : MonoBehaviour
{
    public float healAmount;
    public float healCooldown;
    public GameObject healFlashPrefab;
    public GameObject healEffectPrefab;
    public Transform unitToHeal;
    private List<UnitsStats> playerUnitsStats;
    private GameObject formation;
    private Coroutine healingCoroutine; // Store a reference to the coroutine
    [Header("Joey priority")]
    [Tooltip("When Joey's current HP is below this fraction of max, he is always chosen over random targets (if he needs healing).")]
    [SerializeField, Range(0f, 1f)]
    private float joeyPriorityHealthThreshold = 0.3f;

    // HealingGimmick integration
    private HealingGimmick healingGimmick;
    /// <summary>
    /// Kept even while the gimmick is disabled so GetJoeyUnitsStats can read its center unit;
    /// healingGimmick is null unless the gimmick is enabled.
    /// </summary>
    private HealingGimmick healingGimmickAnyState;

    void Start()
    {
        playerUnitsStats = new List<UnitsStats>();
        formation = GameObject.Find("Formation");

        if (formation == null)
        {
            Debug.LogError("Formation object not found!");
        }

        // Find HealingGimmick script in the scene (may be disabled at first)
        healingGimmickAnyState = FindObjectOfType<HealingGimmick>();
        healingGimmick = healingGimmickAnyState;
        
        if (healingGimmick != null && healingGimmick.enabled)
        {
            Debug.Log("HealController: HealingGimmick found and will be used for modified healing behavior");
        }
        else if (healingGimmick != null && !healingGimmick.enabled)
        {
            healingGimmick = null;
        }

        StartHealingCoroutine();
    }

    void Update()
    {
        if (formation != null)
        {
            // Rescans the whole formation every frame so units added later get picked up; Contains
            // keeps each unit in the list once.
            AddUnitsToListFromHierarchy(formation.transform);
        }

        // Check if HealingGimmick became available (it might be enabled after HealController starts)
        if (healingGimmickAnyState == null)
        {
            healingGimmickAnyState = FindObjectOfType<HealingGimmick>();
        }

        // Check if HealingGimmick became available (it might be enabled after HealController starts)
        if (healingGimmick == null || !healingGimmick.enabled)
        {
            healingGimmick = FindObjectOfType<HealingGimmick>();
            if (healingGimmick != null && !healingGimmick.enabled)
            {
                healingGimmick = null;
            }
        }

        // Check if the coroutine is running; if not, restart it
        if (healingCoroutine == null && gameObject.activeInHierarchy)
        {
            Debug.LogWarning("HealingCoroutine was not running. Restarting it.");
            StartHealingCoroutine();
        }
    }

    void AddUnitsToListFromHierarchy(Transform parent)
    {
        foreach (Transform child in parent)
        {
            UnitsStats unit = child.GetComponent<UnitsStats>();
            if (unit != null && !playerUnitsStats.Contains(unit))
            {
                playerUnitsStats.Add(unit);
            }
            AddUnitsToListFromHierarchy(child); // Recursively add children
        }
    }

    /// <summary>
    /// Stops any running loop first, so the calls from OnEnable, Start and Update never leave two
    /// healing loops running.
    /// </summary>
    void StartHealingCoroutine()
    {
        // Stop the existing coroutine if it exists
        if (healingCoroutine != null)
        {
            StopCoroutine(healingCoroutine);
        }

        // Start a new coroutine and store the reference
        healingCoroutine = StartCoroutine(HealingCoroutine());
    }

    /// <summary>
    /// Lookup order: the gimmick's center unit, then a registered unit named "Joey", then a scene
    /// search by name. Returns null if none is found.
    /// </summary>
    private UnitsStats GetJoeyUnitsStats()
    {
        // Use HealingGimmick's saved center unit if available (for reliability when Joey's position changes)
        if (healingGimmickAnyState != null)
        {
            UnitsStats centerUnit = healingGimmickAnyState.GetCenterUnit();
            if (centerUnit != null)
            {
                return centerUnit;
            }
        }

        // Fallback: search registered party or Find by name
        foreach (var unit in playerUnitsStats)
        {
            if (unit != null && unit.gameObject.name == "Joey")
            {
                return unit;
            }
        }

        GameObject joeyObj = GameObject.Find("Joey");
        return joeyObj != null ? joeyObj.GetComponent<UnitsStats>() : null;
    }

    IEnumerator HealingCoroutine()
    {
        while (true)
        {
            // Waits before healing, so the first heal lands healCooldown seconds after the loop
            // starts.
            yield return new WaitForSeconds(healCooldown);

            // Filter units that need healing
            var injuredUnits = playerUnitsStats.FindAll(unit => unit.CurrentHealth < unit.ModifiedMaxHealth && !unit.IsKilled());
            if (injuredUnits.Count > 0)
            {
                List<UnitsStats> healingTargets = new List<UnitsStats>();
                
                // Joey priority: when Joey's HP is low, he is always the one healed first
                UnitsStats joey = GetJoeyUnitsStats();
                // Example: with threshold 0.3 and max health 200, Joey takes priority only below
                // 60 HP; above that he is just part of the random pick.
                bool joeyNeedsHeal = joey != null && injuredUnits.Contains(joey) && joey.CurrentHealth < joey.ModifiedMaxHealth * joeyPriorityHealthThreshold;
                if (joeyNeedsHeal)
                {
                    healingTargets.Add(joey);
                }
                else
                {
                    // Normal behavior: pick one random target
                    int randomUnitIndex = Random.Range(0, injuredUnits.Count);
                    healingTargets.Add(injuredUnits[randomUnitIndex]);
                }
                
                // Apply HealingGimmick modifications if active
                if (healingGimmick != null && healingGimmick.enabled)
                {
                    // The gimmick may return a different list, and every unit in it is healed
                    // below.
                    healingTargets = healingGimmick.ModifyHealingTargets(healingTargets);
                }

                // Apply healing to all targets
                for (int i = 0; i < healingTargets.Count; i++)
                {
                    UnitsStats healingTarget = healingTargets[i];
                    // healAmount is a fraction of max health, and CurrentHealBonus adds percent
                    // points. Example: 0.1 + 5/100 = 0.15, so a unit with 200 max health gets 30
                    // HP.
                    float healBonus = healAmount + (BaseStats.instance.CurrentHealBonus/100f) ;
                    float healthToRestore = healingTarget.ModifiedMaxHealth * healBonus;
                    Debug.Log("Health to Restore = " + healthToRestore);

                    // Capped so a heal never raises health above ModifiedMaxHealth.
                    healingTarget.CurrentHealth = Mathf.Min(healingTarget.CurrentHealth + healthToRestore, healingTarget.ModifiedMaxHealth);

                    // HealEffect instances follow this field; with several targets it ends on the
                    // last one, and older effects move there too.
                    unitToHeal = healingTarget.transform;

                    // Use the controller's transform for spawning the flash
                    GameObject flash = Instantiate(healFlashPrefab, transform.position, Quaternion.identity);
                    flash.transform.SetParent(transform);

                    // Instantiate the heal effect at the unit's position
                    GameObject healEffectInstance = Instantiate(healEffectPrefab, unitToHeal.position, Quaternion.identity);

                    Debug.Log("Healed unit: " + unitToHeal.name);

                    // Apply PartyHealRateReduced splash heal if active
                    if (healingGimmick != null && healingGimmick.enabled && 
                        healingGimmick.GetCenterUnit() != null && healingTarget != healingGimmick.GetCenterUnit())
                    {
                        UnitsStats centerUnit = healingGimmick.GetCenterUnit();
                        float splashMultiplier = 0.3f;
                        float splashHeal = healBonus * splashMultiplier;
                        float splashHealAmount = centerUnit.ModifiedMaxHealth * splashHeal;
                        
                        centerUnit.CurrentHealth = Mathf.Min(centerUnit.CurrentHealth + splashHealAmount, centerUnit.ModifiedMaxHealth);
                        Debug.Log($"HealingGimmick: Joey received 30% splash heal = {splashHealAmount}");
                    }
                }
            }

            yield return null;
        }
    }

    /// <summary>
    /// Dead units and null entries are left as they are.
    /// </summary>
    public void HealPartyToFullHealth()
    {
        foreach (var unit in playerUnitsStats)
        {
            if (unit != null && !unit.IsKilled())
            {
                unit.CurrentHealth = unit.ModifiedMaxHealth;
            }
        }
    }

    private void OnDisable()
    {
        // Stop the coroutine when the script is disabled
        if (healingCoroutine != null)
        {
            StopCoroutine(healingCoroutine);
            healingCoroutine = null;
        }
    }

    /// <summary>
    /// OnEnable runs before Start, so Start's own call replaces this loop once.
    /// </summary>
    private void OnEnable()
    {
        // Restart the coroutine when the script is enabled
        StartHealingCoroutine();
    }
}
