/*
 * Builds a set of upgrade choice boxes each time this object is enabled and removes them when it
 * is disabled. RollForRogueBoxes makes three rolls, and each roll prefers either the weapon pool
 * or the skill pool held by RogueChoiceManager, falling back to the other. Each roll instantiates
 * a new-item or an upgrade prefab under rogueBoxParent, depending on whether the drawn id is
 * already in the manager's ChosenRogue. A set of drawn ids keeps an upgrade from appearing twice
 * in one set, and the list of created boxes lets ClearAllRogueBoxes destroy them later.
 */
using System.Collections.Generic;
using UnityEngine;

public class RogueChoiceWeaponController : MonoBehaviour
{
    [Header("Rogue Box Prefabs")]
    public GameObject rogueBoxNewSkill;      
    public GameObject rogueBoxNewWeapon;     
    public GameObject rogueBoxSkillUpgrade;  
    public GameObject rogueBoxWeaponUpgrade; 

    [Header("Parent Object for Rogue Boxes")]
    public Transform rogueBoxParent; // Parent object for instantiated boxes

    /// <summary>
    /// Holds the ids drawn during the current set only; it is cleared at the end of
    /// RollForRogueBoxes so the next activation starts fresh.
    /// </summary>
    private HashSet<string> chosenUpgradeIds = new HashSet<string>(); // Track chosen upgrades
    /// <summary>
    /// May contain null entries for rolls that produced no box.
    /// </summary>
    private List<GameObject> instantiatedRogueBoxes = new List<GameObject>();

    /// <summary>
    /// Rolling on enable and clearing on disable ties one set of boxes to each activation of this
    /// object.
    /// </summary>
    private void OnEnable()
    {
        RollForRogueBoxes();
    }

    private void OnDisable()
    {
        ClearAllRogueBoxes();
    }

    private void RollForRogueBoxes()
    {
        // With both pools empty, no boxes are created.
        if (IsAllPoolsEmpty())
        {
            HandleEmptyPools();
            return;
        }

        int boxCount = 3; // Number of boxes to roll
        for (int i = 0; i < boxCount; i++)
        {
            bool preferWeapon;
            if (RogueChoiceManager.Instance != null)
            {
                // Weapons are preferred for the first 12 rolls; 50/50 afterwards
                preferWeapon = (RogueChoiceManager.Instance.AdvanceWeaponSkillRollIndex() < 12) || (Random.value > 0.5f);
            }
            else
            {
                preferWeapon = Random.value > 0.5f;
            }

            bool rolled = false;

            if (preferWeapon)
            {
                // Short-circuiting means the second pool is only tried when the first returns
                // false, either because it is empty or because no unused id was drawn.
                rolled = TryRollFromWeaponPool() || TryRollFromSkillPool();
            }
            else
            {
                rolled = TryRollFromSkillPool() || TryRollFromWeaponPool();
            }

            if (rolled)
            {
                // chosenUpgradeIds is updated inside TryRollFromWeaponPool / TryRollFromSkillPool
            }
            else
            {
                // If both pools exhausted, add placeholder empty box
                instantiatedRogueBoxes.Add(null);
            }
        }
        
        chosenUpgradeIds.Clear();
    }

    private void HandleEmptyPools()
    {
    }

    private bool IsAllPoolsEmpty()
    {
        // True only when both pools are empty; a single empty pool is handled by the fallback in
        // each roll.
        return RogueChoiceManager.Instance.ActualWeaponPool.Count == 0 && RogueChoiceManager.Instance.SkillPool.Count == 0;
    }

    private bool TryRollFromWeaponPool()
    {
        var weaponPool = RogueChoiceManager.Instance.ActualWeaponPool;
        if (weaponPool.Count == 0) return false;

        RogueWeaponPool.WeaponEntry chosenWeapon;
        string upgradeId;
        int attempts = 0;
        do
        {
            // Draws at random until the id is unused in this set and gives up after 11 draws:
            // attempts 0 to 10 pass, and the check at 11 returns false. A pool whose ids are all
            // taken therefore fails instead of looping forever.
            if (attempts++ > 10) return false;
            chosenWeapon = weaponPool[Random.Range(0, weaponPool.Count)];
            upgradeId = GetWeaponUpgradeId(chosenWeapon);
        } while (chosenUpgradeIds.Contains(upgradeId));
        // Recorded before the box is made, so later rolls in this set skip it.
        chosenUpgradeIds.Add(upgradeId);

        Debug.Log("Weapon rolled UpgradeId: " + upgradeId);

        GameObject boxInstance;
        // An id already present in ChosenRogue gets the upgrade prefab; otherwise the new-weapon
        // prefab is used.
        if (!IsWeaponAlreadyChosen(upgradeId))
        {
            boxInstance = Instantiate(rogueBoxNewWeapon, rogueBoxParent);
        }
        else
        {
            boxInstance = Instantiate(rogueBoxWeaponUpgrade, rogueBoxParent);
        }
        instantiatedRogueBoxes.Add(boxInstance);
        
        // Both components are looked up because either prefab may have been used; whichever is
        // present is filled with the drawn entry.
        WeaponUpRogueBox weaponUpBox = boxInstance.GetComponent<WeaponUpRogueBox>();
        NewWeaponRogueBox newWeaponBox = boxInstance.GetComponent<NewWeaponRogueBox>(); 

        if (weaponUpBox != null) weaponUpBox.PopulateRogueBox(chosenWeapon);
        if (newWeaponBox != null) newWeaponBox.PopulateRogueBox(chosenWeapon); 

        return true;
    }

    private bool TryRollFromSkillPool()
    {
        var skillPool = RogueChoiceManager.Instance.SkillPool;
        if (skillPool.Count == 0) return false;

        RogueSkillPool.SkillEntry chosenSkill;
        string upgradeId;
        int attempts = 0;
        do
        {
            // The same bounded redraw as the weapon pool, keyed on the skill's Id.
            if (attempts++ > 10) return false;
            chosenSkill = skillPool[Random.Range(0, skillPool.Count)];
            upgradeId = GetSkillUpgradeId(chosenSkill);
        } while (chosenUpgradeIds.Contains(upgradeId));
        chosenUpgradeIds.Add(upgradeId);
        
        Debug.Log("[RogueChoiceWeaponController] Skill rolled UpgradeId: " + upgradeId);

        GameObject boxInstance;
        // IsSkillNew is the inverse of the ChosenRogue check, so a skill not yet taken gets the
        // new-skill prefab.
        bool isNew = IsSkillNew(upgradeId);
        Debug.Log($"[RogueChoiceWeaponController] IsSkillNew={isNew} -> using {(isNew ? "NewSkill" : "SkillUpgrade")} prefab");
        if (isNew)
        {
            boxInstance = Instantiate(rogueBoxNewSkill, rogueBoxParent);
        }
        else
        {
            boxInstance = Instantiate(rogueBoxSkillUpgrade, rogueBoxParent);
        }
        instantiatedRogueBoxes.Add(boxInstance);

        SkillUpRogueBox skillUpBox = boxInstance.GetComponent<SkillUpRogueBox>();
        NewSkillRogueBox newSkillBox = boxInstance.GetComponent<NewSkillRogueBox>();

        Debug.Log($"[RogueChoiceWeaponController] skillUpBox={(skillUpBox!=null)} newSkillBox={(newSkillBox!=null)}");

        if (skillUpBox != null) { Debug.Log("[RogueChoiceWeaponController] Calling SkillUpRogueBox.PopulateRogueBox"); skillUpBox.PopulateRogueBox(chosenSkill); }
        if (newSkillBox != null) { Debug.Log("[RogueChoiceWeaponController] Calling NewSkillRogueBox.PopulateRogueBox"); newSkillBox.PopulateRogueBox(chosenSkill); }

        return true;
    }

    private bool IsWeaponAlreadyChosen(string upgradeId)
    {
        return RogueChoiceManager.Instance.ChosenRogue.ContainsKey(upgradeId);
    }

    private string GetWeaponUpgradeId(RogueWeaponPool.WeaponEntry weapon)
    {
        return weapon.upgradeId;
    }

    private string GetSkillUpgradeId(RogueSkillPool.SkillEntry skill)
    {
        return skill.Id;
    }

    private bool IsSkillNew(string upgradeId)
    {
        return !RogueChoiceManager.Instance.ChosenRogue.ContainsKey(upgradeId);
    }

    public void ClearAllRogueBoxes()
    {
        foreach (GameObject box in instantiatedRogueBoxes)
        {
            // Null placeholders from failed rolls are skipped, and the list is emptied afterwards
            // either way.
            if (box != null)
            {
                Destroy(box);
            }
        }
        instantiatedRogueBoxes.Clear();
    }
}
