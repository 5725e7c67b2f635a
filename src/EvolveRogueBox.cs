/*
 * Fills an evolution choice card from a RogueEvolve asset and, when the card is chosen, applies
 * the evolution and closes the choice screen. PopulateEvolveBox stores the asset in rogueEvolve,
 * sets three sprites and starts four localized lookups, and SetTextOrDisable writes each result to
 * its text field. A locale change replays PopulateEvolveBox from that stored field. Choosing goes
 * through TriggerEvolvedWeaponControllerCoroutine, which shuts off EventTrigger input, waits in
 * real time, passes the evolved controller to FormationSpawnManager, removes the evolve from
 * RogueEvolveChecker, hides the grandparent object and returns CombatManager to Gameplay.
 * PopulateEvolveBox must run before the coroutine, because the coroutine reads rogueEvolve.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.ResourceManagement.AsyncOperations;
using Rewired;
using UnityEngine.Localization;
using UnityEngine.Localization.Settings;

public class EvolveRogueBox : MonoBehaviour
{
    [Header("UI Elements")]
    public Image baseImage;
    public Image characterPortrait;
    public TextMeshProUGUI evolveWeaponName;
    public TextMeshProUGUI evolveWeaponDescription1;
    public TextMeshProUGUI evolveWeaponDescription2;
    public TextMeshProUGUI evolveGag;
    public Image oldWeaponImage;

    private FormationSpawnManager formationSpawnManager;
    private RogueEvolveChecker rogueEvolveChecker;
    private RogueEvolve rogueEvolve;

    private void Awake()
    {
        // Both managers are looked up once by type and may stay null; the coroutine checks them
        // before using them.
        formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
        rogueEvolveChecker = FindObjectOfType<RogueEvolveChecker>();
    }
    
    void OnEnable()
    {
        // The handler is attached only while the card is enabled, so a hidden card does not
        // re-localize; OnDisable removes it again.
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    private void OnDisable()
    {
        // Unsubscribe from locale change events
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }
    
    private void OnLocaleChanged(Locale locale)
    {
        // Refresh text when language changes (only if we have active data)
        if (rogueEvolve != null)
        {
            // Wraps the stored asset in a new entry because PopulateEvolveBox reads
            // WeaponEvolveRogueChoice and casts it back to RogueEvolve.
            RogueEvolvePool.EvolveEntry entry = new RogueEvolvePool.EvolveEntry { WeaponEvolveRogueChoice = rogueEvolve };
            PopulateEvolveBox(entry);
        }
    }

    public void PopulateEvolveBox(RogueEvolvePool.EvolveEntry evolveEntry)
    {
        // A failed cast leaves rogueEvolve null, which also stops later locale refreshes.
        rogueEvolve = evolveEntry.WeaponEvolveRogueChoice as RogueEvolve;

        if (rogueEvolve == null)
        {
            Debug.LogError("WeaponEvolveRogueChoice is not of type RogueEvolve.");
            return;
        }

        baseImage.sprite = rogueEvolve.CenterPixel;
        characterPortrait.sprite = rogueEvolve.FullCharacterPortrait;
        oldWeaponImage.sprite = rogueEvolve.OldWeaponIcon;

        // Each lookup completes independently, so the four texts may update in any order; all four
        // use the RogueChoiceWeapon table and take their keys from the asset's fields.
        var nameOp = new LocalizedString("RogueChoiceWeapon", rogueEvolve.displayName).GetLocalizedStringAsync();
        nameOp.Completed += handle => SetTextOrDisable(evolveWeaponName, handle);

        var desc1Op = new LocalizedString("RogueChoiceWeapon", rogueEvolve.Description1).GetLocalizedStringAsync();
        desc1Op.Completed += handle => SetTextOrDisable(evolveWeaponDescription1, handle);

        var desc2Op = new LocalizedString("RogueChoiceWeapon", rogueEvolve.Description2).GetLocalizedStringAsync();
        desc2Op.Completed += handle => SetTextOrDisable(evolveWeaponDescription2, handle);

        var gagOp = new LocalizedString("RogueChoiceWeapon", rogueEvolve.newEvolveGag).GetLocalizedStringAsync();
        gagOp.Completed += handle => SetTextOrDisable(evolveGag, handle);
    }

    public void InstantiateEvolvedWeaponController()
    {
        // Applies the evolution with no added delay.
        TriggerEvolvedWeaponControllerCoroutine(0f);
    }

    public void TriggerEvolvedWeaponControllerCoroutine(float waitTime)
    {
        EventTrigger eventTrigger = GetComponent<EventTrigger>();

        if (eventTrigger != null)
        {
            // Turning off the EventTrigger stops further pointer events from reaching its handlers
            // while the coroutine waits.
            eventTrigger.enabled = false;
        }
        else
        {
            Debug.LogWarning("[EvolveRogueBox] No EventTrigger component found!");
        }

        StartCoroutine(InstantiateEvolvedWeaponControllerCoroutine(waitTime));
    }

    public IEnumerator InstantiateEvolvedWeaponControllerCoroutine(float waitTime)
    {
        // The wait uses real time, so the delay still runs out when Time.timeScale is zero during
        // the choice screen.
        yield return new WaitForSecondsRealtime(waitTime);

        Debug.Log("InstantiateEvolvedWeaponControllerCoroutine called.");

        // The evolve is removed from RogueEvolveChecker only when the weapon was actually evolved.
        if (formationSpawnManager != null && rogueEvolve.weaponControllerE != null)
        {
            Debug.Log("formationSpawnManager and rogueEvolve.weaponControllerE are set. Evolving weapon.");
            formationSpawnManager.EvolveWeapon(rogueEvolve.weaponControllerE);

            if (rogueEvolveChecker != null)
            {
                rogueEvolveChecker.RemoveChosenEvolve(rogueEvolve.upgradeId);
            }
            else
            {
                Debug.LogWarning("RogueEvolveChecker is not set.");
            }
        }
        else
        {
            Debug.LogWarning("FormationSpawnManager or weaponControllerE is not set.");
        }

        // Only the grandparent is deactivated; both levels are checked first so the chain exists
        // before it is walked.
        if (transform.parent != null && transform.parent.parent != null)
        {
            transform.parent.parent.gameObject.SetActive(false);
            Debug.Log("Disabled parent object: " + transform.parent.name);

            if (transform.parent.parent != null)
            {
                transform.parent.parent.gameObject.SetActive(false);
                Debug.Log("Disabled grandparent object: " + transform.parent.parent.name);
            }
            else
            {
                Debug.LogWarning("Grandparent object is not set.");
            }

        }
        else
        {
            Debug.LogWarning("Parent or Grandparent object is not set.");
        }

        // Runs even when the evolution was skipped, so choosing a card always ends the choice
        // state.
        CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
        Debug.Log("Changed game state to Gameplay.");
    }
    
    private void SetTextOrDisable(TextMeshProUGUI textObj, AsyncOperationHandle<string> handle)
    {
        // Hides the field when the result is blank or looks like a missing-entry message; for
        // example, any result that starts with "No " is hidden. Any other text is shown, and the
        // field is re-enabled, which undoes a hide from an earlier populate.
        string result = handle.Result;
        if (string.IsNullOrWhiteSpace(result) ||
            result.Contains("No entry found") ||
            result.Contains("missing key") ||
            result.StartsWith("No "))
        {
            if (textObj != null)
                textObj.gameObject.SetActive(false);
        }
        else
        {
            if (textObj != null)
            {
                textObj.text = result;
                textObj.gameObject.SetActive(true);
            }
        }
    }
}
