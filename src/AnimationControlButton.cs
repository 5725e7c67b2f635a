/*
 * Drives a UI Button that steps an Animator's integer "Part" parameter forward or back, or
 * restarts a fixed state, depending on the button type. Awake hooks the click handler. Update
 * polls the parameter every frame to set whether the button can be pressed. The click handler
 * rereads the parameter and checks the same bounds before changing anything, so what the button
 * shows and what it does agree.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AnimationControlButton : MonoBehaviour
{
    [SerializeField] private ButtonType buttonType;
    [SerializeField] private Animator targetAnimator;
    
    [Header("Replay Settings")]
    [SerializeField] private List<int> replayablePartValues = new List<int>();
    
    /// <summary>
    /// Upper bound for Next, and it is inclusive: with maxPartValue 3, Next is pressable on parts 0
    /// to 2, and a click on part 2 sets 3.
    /// </summary>
    [SerializeField] private int maxPartValue;
    /// <summary>
    /// Number appended to "Part" to build the state name that Replay plays; for example, 2 plays
    /// the state "Part2" on layer 0.
    /// </summary>
    [SerializeField] private int replayStartPart;
    
    private Button button;
    private const string PART_PARAMETER = "Part"; // matches your animation parameter name

    public enum ButtonType
    {
        Next,
        Previous,
        Replay
    }

    private void Awake()
    {
        button = GetComponent<Button>();
        if (button == null)
        {
            Debug.LogError("No Button component found! 😱");
            return;
        }

        button.onClick.AddListener(OnButtonClick);
    }

    private void Start()
    {
        if (targetAnimator == null)
        {
            Debug.LogError("Target Animator not assigned! 😱");
            return;
        }

        // Set initial button state for replay button
        if (buttonType == ButtonType.Replay)
        {
            button.interactable = false;
        }
    }

    // Update button state every frame to catch parameter changes
    private void Update()
    {
        UpdateButtonState();
    }

    private void UpdateButtonState()
    {
        if (targetAnimator == null || button == null)
        {
            return;
        }

        int currentPart = targetAnimator.GetInteger(PART_PARAMETER);
        
        switch (buttonType)
        {
            case ButtonType.Next:
                button.interactable = currentPart < maxPartValue;
                break;

            case ButtonType.Previous:
                // Previous has a fixed floor of 0, so part 1 can step back to 0 but part 0 cannot
                // go lower.
                button.interactable = currentPart > 0;
                break;

            case ButtonType.Replay:
                button.interactable = replayablePartValues.Contains(currentPart);
                break;
        }
    }

    private void OnButtonClick()
    {
        int currentPart = targetAnimator.GetInteger(PART_PARAMETER);

        switch (buttonType)
        {
            case ButtonType.Next:
                if (currentPart < maxPartValue)
                {
                    targetAnimator.SetInteger(PART_PARAMETER, currentPart + 1);
                }
                break;

            case ButtonType.Previous:
                if (currentPart > 0)
                {
                    targetAnimator.SetInteger(PART_PARAMETER, currentPart - 1);
                }
                break;

            case ButtonType.Replay:
                if (replayablePartValues.Contains(currentPart))
                {
                    AnimatorStateInfo stateInfo = targetAnimator.GetCurrentAnimatorStateInfo(0);
                    string partName = "Part" + replayStartPart.ToString();
                    // Replay leaves the Part parameter as it is; it jumps layer 0 to the named
                    // state at normalized time 0, restarting it from the beginning.
                    targetAnimator.Play(partName, 0, 0f);
                }
                break;
        }
    }

    // Public method to set the target animator if needed
    public void SetTargetAnimator(Animator animator)
    {
        targetAnimator = animator;
    }
    
    // Public method to set the max part value
    public void SetMaxPartValue(int value)
    {
        maxPartValue = value;
    }

    // Public method to set the replayable part values
    public void SetReplayablePartValues(List<int> values)
    {
        // Stores the caller's list itself, so later changes to that list are seen by both the
        // per-frame check and the click handler.
        replayablePartValues = values;
    }

    // Public method to set the replay start part
    public void SetReplayStartPart(int part)
    {
        replayStartPart = part;
    }
}
