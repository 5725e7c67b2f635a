/*
 * Mirrors the inventory's passive items into six fixed icon-and-level pairs on the pause screen.
 * Entry i of InventoryManager.passiveItemSlots drives Skill{i+1}. Entries past the end of the
 * list, null entries, entries without data, and entries without an icon all hide that pair. The
 * manager reference is found in Awake and looked up again on demand if it was missing.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PauseSkillGroup : MonoBehaviour
{
    public Image Skill1;
    public Image Skill2;
    public Image Skill3;
    public Image Skill4;
    public Image Skill5;
    public Image Skill6;

    public TextMeshProUGUI Skill1Lv;
    public TextMeshProUGUI Skill2Lv;
    public TextMeshProUGUI Skill3Lv;
    public TextMeshProUGUI Skill4Lv;
    public TextMeshProUGUI Skill5Lv;
    public TextMeshProUGUI Skill6Lv;

    private InventoryManager inventoryManager;

    void Awake()
    {
        inventoryManager = FindObjectOfType<InventoryManager>();
        if (inventoryManager == null)
        {
            Debug.LogError("InventoryManager not found in the scene!");
            return;
        }
        Debug.Log("InventoryManager found in Awake.");

    }

    void Start()
    {

    }

    void Update()
    {

    }

    public void UpdateSkillImages()
    {
        // Looked up again here so that a manager appearing after Awake is still found.
        if (inventoryManager == null)
        {
            inventoryManager = FindObjectOfType<InventoryManager>();
            if (inventoryManager == null)
            {
                Debug.LogError("UpdateSkillImages: InventoryManager is null.");
                return;
            }
        }

        Debug.Log($"UpdateSkillImages called. InventoryManager is {(inventoryManager == null ? "null" : "not null")}");

        var skillSlots = inventoryManager.passiveItemSlots;
        Image[] skillImages = { Skill1, Skill2, Skill3, Skill4, Skill5, Skill6 };
        TextMeshProUGUI[] skillLevels = { Skill1Lv, Skill2Lv, Skill3Lv, Skill4Lv, Skill5Lv, Skill6Lv };

        for (int i = 0; i < skillImages.Length; i++)
        {
            if (skillImages[i] == null)
            {
                continue;
            }

            // Example: with four passive items, Skill1 to Skill4 show icons and levels, while
            // Skill5 and Skill6 are disabled.
            if (i < skillSlots.Count && skillSlots[i] != null && skillSlots[i].passiveItemData != null)
            {
                if (skillSlots[i].passiveItemData.Icon != null)
                {
                    skillImages[i].sprite = skillSlots[i].passiveItemData.Icon;
                    skillLevels[i].text = skillSlots[i].passiveItemData.Level.ToString();
                    skillImages[i].enabled = true;
                    skillLevels[i].enabled = true;
                }
                else
                {
                    skillImages[i].enabled = false;
                    skillLevels[i].enabled = false;
                }
            }
            else
            {
                skillImages[i].enabled = false;
                skillLevels[i].enabled = false;
            }
        }
    }
}
