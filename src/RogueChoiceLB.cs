/*
 * Shows and applies an LB choice identified by the string ID passed to SetLBId. DisplayLB looks
 * the ID up in RogueChoiceManager's LB pool, keeps the matching RogueLB, sets its voice clip and
 * portrait, and requests localized dialogue and description text, which OnLocaleChanged requests
 * again while enabled. TriggerLB finds the unit named by the asset under the three position
 * objects, activates its LBPackage child and stores a rank update. TriggerLB and CancelLB both
 * hide this object and its parent, remove the ID from the pool and return combat to gameplay.
 */
using UnityEngine;
using UnityEngine.Localization;
using UnityEngine.Localization.Tables;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.Localization.Settings;
using TMPro;
using Rewired;

public class RogueChoiceLB : MonoBehaviour
{
    public TMP_Text lbDialogueText;       // New TMP text for dialogue
    public TMP_Text lbDescriptionText;    // TMP text for description (remains)
    public Image lbPortraitImage;         // The portrait image
    [SerializeField] private SimpleSoundPlayer lbVoicePlayer;
    public FormationSpawnManager formationSpawnManager; // Reference to the formation spawn manager

    public GameObject position1; // Reference to Position1 object
    public GameObject position2; // Reference to Position2 object
    public GameObject position3; // Reference to Position3 object
    // We'll store data in lbId:
    private string lbId;
    /// <summary>
    /// Last RogueLB resolved by DisplayLB; stays null until a lookup succeeds, and OnLocaleChanged
    /// does nothing while it is null.
    /// </summary>
    private RogueLB lastRogueLB;

    void Start()
    {
        // Auto-find FormationSpawnManager if not assigned
        if (formationSpawnManager == null)
        {
            formationSpawnManager = FindObjectOfType<FormationSpawnManager>();
            if (formationSpawnManager == null)
            {
                Debug.LogWarning("[RogueChoiceLB] FormationSpawnManager not found in scene!");
                // Returning here also skips the position lookups below, so without a
                // FormationSpawnManager the positions stay as set in the inspector.
                return;
            }
        }

        // Auto-assign position objects if not assigned in inspector
        if (position1 == null)
        {
            // GameObject.Find matches active objects only, so an inactive Position1 leaves the
            // field null, which FindObjectByName then skips.
            position1 = GameObject.Find("Position1");
        }
        if (position2 == null)
        {
            position2 = GameObject.Find("Position2");
        }
        if (position3 == null)
        {
            position3 = GameObject.Find("Position3");
        }

        // Debug logging to confirm assignments
        Debug.Log($"[RogueChoiceLB] Auto-assigned positions: Position1={position1 != null}, Position2={position2 != null}, Position3={position3 != null}");
    }

    /// <summary>
    /// The subscription lasts only while enabled; TriggerLB and CancelLB deactivate this object,
    /// which removes it through OnDisable.
    /// </summary>
    void OnEnable()
    {
        LocalizationSettings.SelectedLocaleChanged += OnLocaleChanged;
    }

    void OnDisable()
    {
        // Unsubscribe to avoid memory leak
        LocalizationSettings.SelectedLocaleChanged -= OnLocaleChanged;
    }

    /// <summary>
    /// Must be called before DisplayLB, TriggerLB or CancelLB; the first two stop with a warning
    /// while the ID is null or empty.
    /// </summary>
    public void SetLBId(string id)
    {
        lbId = id;
    }

    /// <summary>
    /// Sets the localized dialogue text for the LB
    /// </summary>
    public void SetLBDialogue(string dialogueText)
    {
        if (lbDialogueText != null)
        {
            lbDialogueText.text = dialogueText;
        }
    }

    public void DisplayLB()
    {
        if (string.IsNullOrEmpty(lbId))
        {
            Debug.LogWarning("LB ID is not set!");
            return;
        }

        // Find the matching LBEntry from the LBPool
        var lbEntry = RogueChoiceManager.Instance.LBPool
            .FirstOrDefault(lb => lb.lbId == lbId);

        // FirstOrDefault takes the first entry with a matching ID, or null when none matches;
        // later duplicates are ignored.
        if (lbEntry != null)
        {
            // Cast LBRogueChoice to RogueLB
            var rogueLb = lbEntry.LBRogueChoice as RogueLB;
            // An entry whose LBRogueChoice is not a RogueLB is rejected, leaving lastRogueLB and
            // the UI from any earlier call in place.
            if (rogueLb != null)
            {
                lastRogueLB = rogueLb; // Store the reference

                // Assign voice clip to SimpleSoundPlayer
                if (lbVoicePlayer != null && rogueLb.GetLBVoice() != null)
                {
                    // If either the player or the clip is missing, the player keeps whatever clip
                    // it had.
                    lbVoicePlayer.SetSoundClip(rogueLb.GetLBVoice());
                }
                // 1) Localize lbDialogue
                Debug.Log($"[RogueChoiceLB] Using Keys: Dialogue: {rogueLb.lbDialogue} | Description: {rogueLb.lbDescription}");

                // Both asset strings are used as entry keys in the Characters_base table, not as
                // display text.
                var dialogueLS = new LocalizedString("Characters_base", rogueLb.lbDialogue);
                var descriptionLS = new LocalizedString("Characters_base", rogueLb.lbDescription);

                // Dialogue
                dialogueLS.GetLocalizedStringAsync().Completed += handle =>
                {
                    Debug.Log($"[RogueChoiceLB] Localized dialogue for key '{dialogueLS.TableEntryReference}': {handle.Result}");
                    // Completion is asynchronous, so the texts may change after DisplayLB returns
                    // and dialogue and description can arrive in either order; the portrait below
                    // is set at once.
                    lbDialogueText.text = handle.Result;
                };

                // Description
                descriptionLS.GetLocalizedStringAsync().Completed += handle =>
                {
                    Debug.Log($"[RogueChoiceLB] Localized description for key '{descriptionLS.TableEntryReference}': {handle.Result}");
                    lbDescriptionText.text = handle.Result;
                };

                // 2) Assign the large portrait
                lbPortraitImage.sprite = rogueLb.LBSuperPortrait;
            }
            else
            {
                Debug.LogWarning($"LBRogueChoice for LB entry with ID {lbId} is not of type RogueLB!");
            }
        }
        else
        {
            Debug.LogWarning($"LB entry with ID {lbId} not found in LB pool!");
        }
    }
    void OnLocaleChanged(Locale locale)
    {
        // Re-localize dialogues
        if (lastRogueLB != null)
        {
            // Only the two texts are requested again; the portrait and voice clip do not depend on
            // the locale.
            var dialogueLS = new LocalizedString("Characters_base", lastRogueLB.lbDialogue);
            var descriptionLS = new LocalizedString("Characters_base", lastRogueLB.lbDescription);

            dialogueLS.GetLocalizedStringAsync().Completed += handle => {
                lbDialogueText.text = handle.Result;
            };
            descriptionLS.GetLocalizedStringAsync().Completed += handle => {
                lbDescriptionText.text = handle.Result;
            };
        }
    }

    public void TriggerLB()
    {
        Debug.Log("[RogueChoiceLB] TriggerLB() called with lbId: " + lbId);
        // With no ID the method returns before hiding anything or changing the game state.
        if (string.IsNullOrEmpty(lbId))
        {
            Debug.LogWarning("LB ID is not set!");
            return;
        }

        // Find the matching LBEntry
        var lbEntry = RogueChoiceManager.Instance.LBPool
            .FirstOrDefault(lb => lb.lbId == lbId);

        if (lbEntry != null)
        {
            var rogueLb = lbEntry.LBRogueChoice as RogueLB;
            if (rogueLb != null)
            {
                // This exact GameObject name is searched under Position1, then Position2, then
                // Position3, and the first position with a match wins.
                string originalName = rogueLb.orginalName;
                Debug.Log("OriginalName: " + originalName);

                // Find the target object
                GameObject targetObject = FindObjectByName(position1, originalName)
                                          ?? FindObjectByName(position2, originalName)
                                          ?? FindObjectByName(position3, originalName);

                if (targetObject != null)
                {
                    // Transform.Find with a plain name checks direct children only, so an
                    // LBPackage nested deeper is not found.
                    Transform lbPackageChild = targetObject.transform.Find("LBPackage");
                    if (lbPackageChild != null)
                    {
                        lbPackageChild.gameObject.SetActive(true);
                    }
                    else
                    {
                        Debug.LogWarning($"No object named 'LBPackage' found in children of the object {originalName}");
                    }
                }
                else
                {
                    Debug.LogWarning($"Object with name {originalName} not found in Position 1, Position 2, or Position 3.");
                }

                // ===== STORE LB SWAP UPDATE BEFORE ADDING TO LIST =====
                if (CharacterRankTracker.Instance != null)
                {
                    // targetObject is null when the search failed, so UnitsStats is read only from
                    // a found object.
                    UnitsStats unitStats = targetObject != null ? targetObject.GetComponent<UnitsStats>() : null;
                    if (unitStats != null && unitStats.characterData != null)
                    {
                        // Keyed by the unit's characterData.CharacterId, not by the LB ID.
                        CharacterRankTracker.Instance.StoreLBSwapUpdate(unitStats.characterData.CharacterId);
                        Debug.Log($"[RogueChoiceLB] LB swap update stored for character: {unitStats.characterData.CharacterId}");
                    }
                    else
                    {
                        Debug.LogWarning($"[RogueChoiceLB] Could not find UnitsStats or characterData on targetObject {originalName}");
                    }
                }
                else
                {
                    Debug.LogWarning("[RogueChoiceLB] CharacterRankTracker.Instance is null");
                }
                // ======================================================
            }
            else
            {
                Debug.LogWarning($"LBRogueChoice for LB entry with ID {lbId} is not of type RogueLB!");
            }
        }
        else
        {
            Debug.LogWarning($"LB entry with ID {lbId} not found in LB pool!");
        }

        // Disable the parent objects
        if (transform != null)
        {
            // Deactivating this object runs OnDisable at once and drops the locale subscription,
            // but the rest of this method still executes.
            transform.gameObject.SetActive(false);

            if (transform.parent != null)
            {
                // The steps after this run whether or not the LB entry, target or LBPackage was
                // found.
                transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.LogWarning("Parent or Grandparent object is not set.");
        }

        // IMPORTANT: Remove the LB from the list so it is never selected again.
        RogueChoiceManager.Instance.RemoveFromList("LBPool", lbId);
        RogueInitializeRandomizer.Instance.MarkLBTaken();
        CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
    }

    private GameObject FindObjectByName(GameObject parent, string name)
    {
        if (parent == null) return null;

        // The true argument includes inactive descendants, and the result also holds the parent's
        // own Transform, so the parent itself can match.
        Transform[] allChildren = parent.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in allChildren)
        {
            if (child.gameObject.name == name)
            {
                return child.gameObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Hides and removes the LB like TriggerLB but activates nothing, stores no rank update and
    /// does not call MarkLBTaken; it also runs when lbId is unset.
    /// </summary>
    public void CancelLB()
    {
        // Disable the parent objects
        if (transform != null)
        {
            transform.gameObject.SetActive(false);

            if (transform.parent != null)
            {
                transform.parent.gameObject.SetActive(false);
            }
        }
        else
        {
            Debug.LogWarning("Parent or Grandparent object is not set.");
        }

        // Remove the LB from the list so it is never selected again.
        RogueChoiceManager.Instance.RemoveFromList("LBPool", lbId);
        CombatManager.instance.ChangeState(CombatManager.GameState.Gameplay);
    }
}
