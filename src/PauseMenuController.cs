/*
 * Refreshes the three pause-menu slots and the skill group whenever the pause menu is enabled. For
 * each Position object it looks for a Player-tagged direct child with UnitsStats. If one is found,
 * the stats go to that slot's PauseMenu and the slot is shown; otherwise the slot is hidden. The
 * static Instance points to the first controller to wake, and later duplicates destroy their own
 * GameObject.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseMenuController : MonoBehaviour
{
    public static PauseMenuController Instance { get; private set; }

    [SerializeField] private GameObject slot1;
    [SerializeField] private GameObject slot2;
    [SerializeField] private GameObject slot3;
    [SerializeField] private PauseSkillGroup skillGroup;

    public GameObject Position1;
    public GameObject Position2;
    public GameObject Position3;

    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }

    void OnEnable()
    {
        GetPositionUnits();
        skillGroup.UpdateSkillImages();
    }

    public void GetPositionUnits()
    {
        UpdateSlot(Position1, slot1);
        UpdateSlot(Position2, slot2);
        UpdateSlot(Position3, slot3);
    }

    private void UpdateSlot(GameObject position, GameObject slot)
    {
        bool playerFound = false;
        UnitsStats playerStats = null;

        // The first Player-tagged direct child ends the search. A Player without UnitsStats still
        // leaves the slot hidden.
        foreach (Transform child in position.transform)
        {
            if (child.CompareTag("Player"))
            {
                playerFound = true;
                playerStats = child.GetComponent<UnitsStats>();
                break;
            }
        }

        if (playerFound && playerStats != null)
        {
            var pauseMenu = slot.GetComponent<PauseMenu>();
            if (pauseMenu != null)
            {
                // The stats are pushed before SetActive(true), so PauseMenu's skip flag is already
                // set when activation triggers its OnEnable.
                pauseMenu.UpdateSlotDataFromController(playerStats);
            }
            else
            {
                Debug.LogWarning("PauseMenu component not found on slot GameObject");
            }

            slot.SetActive(true);
        }
        else
        {
            // Called with false, SetSlotActive only deactivates the slot itself, because children
            // are recursed into only when activating.
            SetSlotActive(slot, false);
        }
    }

    private void SetSlotActive(GameObject obj, bool active)
    {
        obj.SetActive(active);

        // 자식 오브젝트 처리
        if (active)
        {
            foreach (Transform child in obj.transform)
            {
                SetSlotActive(child.gameObject, true);
            }
        }
    }

    public void UpdateAllSlots()
    {
        GetPositionUnits();
    }
}
