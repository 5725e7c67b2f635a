/*
 * Keeps up to four party HUD slots in step with formation position objects: a slot is shown only
 * while its position has a direct child tagged Player. On Awake it claims the static instance and
 * hands each slot's PartyHUDController its position object. On enable and on RefreshAllHUDs it
 * re-checks which slots to show. RefreshAllHUDs also waits briefly, then rebinds every
 * PartyHUDController in the scene to the UnitsStats under its position and redraws the weapon and
 * skill icons.
 */
using System.Collections.Generic;
using UnityEngine;

[DefaultExecutionOrder(-100)] // Run before other scripts
public class PartyHUD : MonoBehaviour
{
    // Slot references
    [SerializeField] private GameObject slot1;
    [SerializeField] private GameObject slot2;
    [SerializeField] private GameObject slot3;
    [SerializeField] private GameObject slotCenter;

    // Position references
    public GameObject Position1;
    public GameObject Position2;
    public GameObject Position3;
    public GameObject PositionCenter;

    public static PartyHUD Instance { get; private set; }

    private PartyHUDController partyHUDController;

    /// <summary>
    /// A duplicate destroys itself and returns before touching any slot, so only the instance that
    /// stays wires up positions.
    /// </summary>
    private void Awake()
    {
        if (Instance != null && Instance != this)
        {
            Destroy(gameObject);
            return;
        }
        else
        {
            Instance = this;
        }

        AssignSlotPositions();
    }

    private void OnEnable()
    {
        GetPositionUnits();
    }

    private void AssignSlotPositions()
    {
        AssignPosition(slot1, Position1);
        AssignPosition(slot2, Position2);
        AssignPosition(slot3, Position3);
        AssignPosition(slotCenter, PositionCenter);
    }

    private void AssignPosition(GameObject slot, GameObject position)
    {
        if (slot == null || position == null) return;

        var partyHUDController = slot.GetComponent<PartyHUDController>();
        if (partyHUDController != null)
        {
            partyHUDController.Position = position;
        }
    }

    public void GetPositionUnits()
    {
        if (Position1 != null)
        {
            UpdateSlot(Position1, slot1);
        }

        if (Position2 != null)
        {
            UpdateSlot(Position2, slot2);
        }

        if (Position3 != null)
        {
            UpdateSlot(Position3, slot3);
        }

        if (PositionCenter != null)
        {
            UpdateSlot(PositionCenter, slotCenter);
        }
    }

    private void UpdateSlot(GameObject position, GameObject slot)
    {
        if (position == null || slot == null) return;

        bool hasPlayer = false;
        // Only direct children are checked, and the tag is compared with ==, so a Player nested
        // deeper does not count.
        foreach (Transform child in position.transform)
        {
            if (child.tag == "Player")
            {
                hasPlayer = true;
                break;
            }
        }

        slot.SetActive(hasPlayer);
    }

    public void updateHUDControllerWeapon()
    {
        // Acts on every active PartyHUDController in the scene, including ones that are not under
        // these slots, because FindObjectsOfType skips inactive objects.
        var partyHUDControllers = FindObjectsOfType<PartyHUDController>();
        foreach (var hudController in partyHUDControllers)
        {
            hudController.UpdateWeaponImages();
            hudController.UpdateSkillImages();
        }
    }

    public void RefreshAllHUDs()
    {
        StartCoroutine(RefreshAllHUDsWithDelay());
    }

    private System.Collections.IEnumerator RefreshAllHUDsWithDelay()
    {
        // Positions and controllers are read only after the 0.1 s wait, so units placed under them
        // within that window are picked up.
        yield return new WaitForSeconds(0.1f);

        GetPositionUnits();

        var hudControllers = FindObjectsOfType<PartyHUDController>();
        foreach (var hudController in hudControllers)
        {
            // Takes the first Player-tagged child that has UnitsStats, and skips tagged children
            // that lack it.
            if (hudController.Position == null) continue;

            foreach (Transform child in hudController.Position.transform)
            {
                if (child.CompareTag("Player"))
                {
                    var stats = child.GetComponent<UnitsStats>();
                    if (stats != null)
                    {
                        hudController.SetUnitStats(stats);
                        break;
                    }
                }
            }
        }

        updateHUDControllerWeapon();
    }
}
