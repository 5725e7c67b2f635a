/*
 * Offers the player two characters drawn at random from the manager's character pool, skipping any
 * whose ID is already a key in the chosen-character map. Each enable caches the pool and Rewired
 * player 0, fills the left and right CharRogueBox, then over the next frames wires wrap-around
 * button navigation and sets the EventSystem selection. When only one character remains, the left
 * box is hidden and only the right box is filled. Disabling clears both boxes and reactivates
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Localization.Settings;
using UnityEngine.Localization;
using UnityEngine.Localization.Tables;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.EventSystems;
using Rewired;

public class RogueChoiceCharController : MonoBehaviour
{
    [Header("Left Rogue Box")]
    public CharRogueBox leftRogueBox;   // Reference to LeftRogueBox component

    [Header("Right Rogue Box")]
    public CharRogueBox rightRogueBox;  // Reference to RightRogueBox component

    /// <summary>
    /// Same list object as RogueChoiceManager.Instance.CharacterPool, refreshed on every enable;
    /// filtering builds new lists and never modifies it.
    /// </summary>
    private List<RogueCharacterPool.CharacterEntry> characterPool;
    private Player rewiredPlayer;

    /// <summary>
    /// The pool and player must be cached before RollForRogueBoxes reads them, and the selection
    /// coroutine starts after the roll so it sees which boxes the roll left active.
    /// </summary>
    void OnEnable()
    {
        characterPool = RogueChoiceManager.Instance.CharacterPool;
        rewiredPlayer = ReInput.players.GetPlayer(0);
        RollForRogueBoxes();  // Draw 2 characters and populate both boxes
        StartCoroutine(SelectCharChoiceAfterUIReady());
    }

    void OnDisable()
    {
        ClearAllRogueBoxes();
    }

    public void ClearAllRogueBoxes()
    {
        leftRogueBox.ClearRogueBox();
        rightRogueBox.ClearRogueBox();
        // Reactivating both boxes undoes the single-choice hiding, so the next roll starts with
        // two visible boxes.
        leftRogueBox.gameObject.SetActive(true);
        rightRogueBox.gameObject.SetActive(true);
    }

    /// <summary>
    /// Returns without filling the boxes when the pool is null or empty or every entry is already
    /// chosen, so the boxes keep what the last clear left in them.
    /// </summary>
    public void RollForRogueBoxes()
    {
        if (characterPool != null && characterPool.Count > 0)
        {
            // Filter out characters that are already in the team
            var chosenCharacters = RogueChoiceManager.Instance?.ChosenCharacter;
            var availableCharacters = characterPool;

            if (chosenCharacters != null && chosenCharacters.Count > 0)
            {
                // Keeps entries whose characterId is not a ChosenCharacter key; for example, pool
                // IDs 1, 2, 3 with 1 and 3 chosen leaves only 2.
                availableCharacters = characterPool.Where(character =>
                    !chosenCharacters.ContainsKey(character.characterId)
                ).ToList();

                // If no characters are available after filtering, show a warning
                if (availableCharacters.Count == 0)
                {
                    Debug.LogWarning("[RogueChoiceCharController] All characters are already in the team. Cannot draw new characters.");
                    return;
                }

                // Debug log to show which characters were excluded
                var excludedCharacters = characterPool.Where(character =>
                    chosenCharacters.ContainsKey(character.characterId)
                ).ToList();

                if (excludedCharacters.Count > 0)
                {
                    Debug.Log($"[RogueChoiceCharController] Excluded {excludedCharacters.Count} character(s) already in team: {string.Join(", ", excludedCharacters.Select(c => c.characterId))}");
                }
            }

            // Take up to 2 unique characters from the available pool
            var selectedCharacters = availableCharacters
                .OrderBy(x => Random.value)
                .ToList();

            // OrderBy with one Random.value key per entry shuffles the list; the first two
            // positions are distinct entries unless the pool itself repeats one.
            if (selectedCharacters.Count >= 2)
            {
                var firstTwoCharacters = selectedCharacters.Take(2).ToList();

                // Show both boxes
                leftRogueBox.gameObject.SetActive(true);

                // Populate both rogue boxes with the selected characters
                leftRogueBox.PopulateRogueBox(firstTwoCharacters[0]);
                rightRogueBox.PopulateRogueBox(firstTwoCharacters[1]);
            }
            else
            {
                // If only 1 character is available, hide left box and show right box
                leftRogueBox.gameObject.SetActive(false);

                // Reached only with exactly one entry, because an empty list returned earlier; in
                // the ID example above, the right box shows character 2.
                rightRogueBox.PopulateRogueBox(selectedCharacters[0]);
                // Gamepad: keep gamepad auto-select for single-character choices
                if (IsUsingGamepadInput())
                    StartCoroutine(AutoSelectSingleChoice());
            }
        }
        else
        {
            Debug.LogWarning("CharacterPool is null or does not contain any characters.");
        }
    }

    /// <summary>
    /// Shuffles the whole pool the same way and takes at most two entries, without the team filter
    /// that RollForRogueBoxes applies; a one-entry pool yields one entry.
    /// </summary>
    List<RogueCharacterPool.CharacterEntry> DrawTwoUniqueCharacters()
    {
        var selectedCharacters = characterPool
            .OrderBy(x => Random.value)
            .ToList()
            .Take(2)
            .ToList();

        return selectedCharacters;
    }


    /// <summary>
    /// Counts as gamepad when any joystick is connected, when either UI axis moves past 0.1, or
    /// when submit or cancel fires this frame; with no player it returns false.
    /// </summary>
    private bool IsUsingGamepadInput()
    {
        if (rewiredPlayer == null)
            return false;
        float axisH = rewiredPlayer.GetAxis("UIHorizontal");
        float axisV = rewiredPlayer.GetAxis("UIVertical");
        bool submitPressed = rewiredPlayer.GetButtonDown("UISubmit");
        bool cancelPressed = rewiredPlayer.GetButtonDown("UICancel");
        return ReInput.controllers.GetControllerCount(ControllerType.Joystick) > 0 ||
               Mathf.Abs(axisH) > 0.1f || Mathf.Abs(axisV) > 0.1f ||
               submitPressed || cancelPressed;
    }

    private IEnumerator AutoSelectSingleChoice()
    {
        // Acts one frame after the roll, and only if the right box is still active in the
        // hierarchy at that point.
        yield return null;
        if (rightRogueBox != null && rightRogueBox.gameObject.activeInHierarchy)
        {
            // Simulate clicking the single choice for gamepad users
            rightRogueBox.SetSelection(true);
            rightRogueBox.SetFocusState(true);
            Debug.Log("[RogueChoiceCharController] Auto-selected single choice for gamepad user");
        }
    }

    IEnumerator SelectCharChoiceAfterUIReady()
    {
        // Frame 1: After full activation.
        yield return null;
        // Wire navigation + assign EventSystem selection.
        ApplyCharBoxNavigationAndEventSelection();

        // Frame 2: re-apply so selection sticks.
        yield return new WaitForEndOfFrame();
        ApplyCharBoxNavigationAndEventSelection();
    }

    /// <summary>
    /// Central place for Character choice box navigation and EventSystem selection.
    /// Call after boxes are enabled - whether via Coroutine or immediately.
    /// </summary>
    private void ApplyCharBoxNavigationAndEventSelection()
    {
        // Both boxes need a Button on their own GameObject; if either is missing, neither
        // navigation nor selection changes.
        if (leftRogueBox == null || rightRogueBox == null)
            return;

        var leftButton = leftRogueBox.GetComponent<UnityEngine.UI.Button>();
        var rightButton = rightRogueBox.GetComponent<UnityEngine.UI.Button>();
        if (leftButton == null || rightButton == null)
            return;

        bool leftActive = leftRogueBox.gameObject.activeInHierarchy;
        bool rightActive = rightRogueBox.gameObject.activeInHierarchy;

        // Navigation is rewritten only when both boxes are active: each button points to the other
        // for both left and right, so either direction toggles between them. With one box active,
        // its navigation is left as it was.
        if (leftActive && rightActive)
        {
            UnityEngine.UI.Navigation navLeft = leftButton.navigation;
            navLeft.mode = Navigation.Mode.Explicit;
            navLeft.selectOnRight = rightButton;
            navLeft.selectOnLeft = rightButton;
            leftButton.navigation = navLeft;

            UnityEngine.UI.Navigation navRight = rightButton.navigation;
            navRight.mode = Navigation.Mode.Explicit;
            navRight.selectOnLeft = leftButton;
            navRight.selectOnRight = leftButton;
            rightButton.navigation = navRight;
        }

        var eventSystem = UnityEngine.EventSystems.EventSystem.current;
        if (eventSystem == null)
            return;

        // Prefers the left button; the right one is chosen only when the left is inactive or not
        // interactable, and nothing is selected when neither qualifies.
        UnityEngine.UI.Button toSelect = null;
        if (leftActive && leftButton.IsInteractable())
            toSelect = leftButton;
        else if (rightActive && rightButton.IsInteractable())
            toSelect = rightButton;

        if (toSelect != null)
            eventSystem.SetSelectedGameObject(toSelect.gameObject);
    }
}
