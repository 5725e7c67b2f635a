/*
 * Runs a floor puzzle in which plates must be stepped on in order: each plate carries an order
 * index, and a stepped plate is checked against the expected index. A correct step marks the plate
 * completed, advances the index and switches the other plates off for a timed pause, after which
 * they return and the next target's event fires. A wrong step fires an event and puts that plate
 * on a cooldown. Start registers a PlateController for every plate, which SetPlateActive relies
 * on. The pause coroutines share remainingDisableTime and isInDisabledPeriod, and stop counting
 * while the dialogue flag is set.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class SequentialPuzzleManager : MonoBehaviour
{
    [System.Serializable]
    public class PuzzlePlate
    {
        public GameObject plateObject;      // The plate GameObject
        public UnityEvent onCorrectStep;    // Event when step is correct (for VFX/SFX)
        public UnityEvent onBecomeTarget;   // Event when this plate becomes the next target
        /// <summary>
        /// Compared with currentExpectedIndex, which starts at 0 and rises by one per correct step;
        /// list position plays no part.
        /// </summary>
        public int orderIndex;              // Order in the sequence
    }

    [Header("Puzzle Configuration")]
    [SerializeField] private List<PuzzlePlate> puzzlePlates = new List<PuzzlePlate>();
    /// <summary>
    /// Length of the pause after the start and after each correct step, counted in seconds of
    /// non-dialogue time.
    /// </summary>
    [SerializeField] private float plateDisableTime = 1f;  // Adjustable disable time

    /// <summary>
    /// Every disable and re-enable loop skips these plates; only CompletePuzzle switches them off.
    /// </summary>
    private HashSet<GameObject> completedPlates = new HashSet<GameObject>();  // Track completed plates

    [Header("Wrong Step Settings")]
    [SerializeField] private float wrongStepCooldown = 5f;  // Configurable cooldown period

    [Header("Events")]
    public UnityEvent onPuzzleStart;
    public UnityEvent onPuzzleComplete;
    public UnityEvent onWrongPlateStep;  // Added for audio system integration

    private bool isPuzzleActive;
    private int currentExpectedIndex;
    private Dictionary<GameObject, PlateController> plateControllers = new Dictionary<GameObject, PlateController>();
    /// <summary>
    /// Maps a wrongly stepped plate to the Time.time at which it accepts steps again.
    /// </summary>
    private Dictionary<GameObject, float> plateCooldowns = new Dictionary<GameObject, float>();
    private bool isDialogueActive = false;
    /// <summary>
    /// Seconds left in the current pause, kept so ResumeFromDialogue can restart the count; zero
    /// when no pause is pending.
    /// </summary>
    private float remainingDisableTime = 0f;
    private Coroutine disablePlatesCoroutine;  // Hold reference to coroutine
    /// <summary>
    /// PlateController reads this through ArePlatesDisabled and ignores triggers while it is set.
    /// </summary>
    private bool isInDisabledPeriod = false;  // New flag to track if we're in the disabled period

    /// <summary>
    /// Toggles both the plate's trigger collider, through its registered controller, and a direct
    /// child named Selector; a plate with no registered controller still has its Selector toggled.
    /// </summary>
    private void SetPlateActive(GameObject plateObject, bool active)
    {
        if (plateControllers.TryGetValue(plateObject, out PlateController controller))
        {
            controller.SetActive(active);
        }
        
        // Also handle the Selector
        Transform selector = plateObject.transform.Find("Selector");
        if (selector != null)
        {
            selector.gameObject.SetActive(active);
        }
    }

    private void Start()
    {
        // Initialize plate controllers
        foreach (var plate in puzzlePlates)
        {
            // Reuses an existing PlateController or adds one; plateObject must be assigned,
            // because it is dereferenced here.
            PlateController controller = plate.plateObject.GetComponent<PlateController>();
            if (controller == null)
            {
                controller = plate.plateObject.AddComponent<PlateController>();
            }
            controller.Initialize(this);
            plateControllers[plate.plateObject] = controller;
            
            // Disable by default
            SetPlateActive(plate.plateObject, false);
        }
    }

    public void StartPuzzle()
    {
        Debug.Log("🎮 Puzzle Started");
        isPuzzleActive = true;
        currentExpectedIndex = 0;
        onPuzzleStart?.Invoke();
        
        // Plates start off, and they only become active, together with the first target event,
        // once the delay ends.
        StartCoroutine(InitialPuzzleDelay());
    }

    private System.Collections.IEnumerator InitialPuzzleDelay()
    {
        isInDisabledPeriod = true;
        foreach (var plate in puzzlePlates)
        {
            if (!completedPlates.Contains(plate.plateObject))
            {
                SetPlateActive(plate.plateObject, false);
            }
        }

        float elapsedTime = 0f;
        // Time only accrues while no dialogue is active. With a 1s delay, 0.3s of play leaves
        // remainingDisableTime at 0.7.
        while (elapsedTime < plateDisableTime)
        {
            if (!isDialogueActive)
            {
                elapsedTime += Time.deltaTime;
                remainingDisableTime = plateDisableTime - elapsedTime;
            }
            yield return null;
        }
        isInDisabledPeriod = false;

        // Re-enable and trigger target event when disable period is complete
        if (isPuzzleActive)
        {
            foreach (var plate in puzzlePlates)
            {
                if (!completedPlates.Contains(plate.plateObject))
                {
                    SetPlateActive(plate.plateObject, true);
                }
            }
            TriggerNextPlateEvent();
        }
        remainingDisableTime = 0f;
    }

    public void OnPlateStepped(GameObject plateObject)
    {
        if (!isPuzzleActive) 
        {
            return;
        }

        // A plate stepped wrongly within its cooldown is ignored entirely, even if it has since
        // become the expected one.
        if (IsPlateInCooldown(plateObject))
        {
            return;
        }

        PuzzlePlate plate = puzzlePlates.Find(p => p.plateObject == plateObject);
        if (plate == null)
        {
            return;
        }

        if (plate.orderIndex == currentExpectedIndex)
        {
            HandleCorrectStep(plate);
        }
        else
        {
            HandleWrongStep(plateObject);
        }
    }

    private bool IsPlateInCooldown(GameObject plateObject)
    {
        // A plate that was never stepped wrongly has no entry and is never in cooldown. A plate
        // stepped wrongly at Time.time 10 with a 5s cooldown ignores steps until 15.
        return plateCooldowns.TryGetValue(plateObject, out float cooldownEnd) 
               && Time.time < cooldownEnd;
    }

    public void PauseForDialogue()
    {
        // The flag alone freezes every pause loop. Stopping the tracked coroutine, which is the
        // latest TemporarilyDisablePlates or ContinueDisablePlates, halts that pause outright.
        isDialogueActive = true;
        // Stop the coroutine but keep track of remaining time
        if (disablePlatesCoroutine != null)
        {
            StopCoroutine(disablePlatesCoroutine);
        }
    }

    public void ResumeFromDialogue()
    {
        isDialogueActive = false;
        // Resume with remaining time if we were in the middle of the delay
        if (remainingDisableTime > 0)
        {
            disablePlatesCoroutine = StartCoroutine(ContinueDisablePlates());
        }
    }

    private void HandleCorrectStep(PuzzlePlate plate)
    {
        plate.onCorrectStep?.Invoke();  // For VFX/SFX
        // Recording completion here keeps this plate out of the disable and re-enable loops that
        // follow.
        completedPlates.Add(plate.plateObject);
        
        // Disable this plate's Selector
        Transform selector = plate.plateObject.transform.Find("Selector");
        if (selector != null)
        {
            selector.gameObject.SetActive(false);
        }
        
        currentExpectedIndex++;
        remainingDisableTime = plateDisableTime;
        // The coroutine runs synchronously up to its first yield, so the other plates are already
        // off before the completion check below.
        disablePlatesCoroutine = StartCoroutine(TemporarilyDisablePlates());

        // On the last step, CompletePuzzle clears isPuzzleActive, so the pause just started ends
        // without re-enabling plates or raising a target event.
        if (currentExpectedIndex >= puzzlePlates.Count)
        {
            CompletePuzzle();
        }
    }

    private void HandleWrongStep(GameObject plateObject)
    {
        // Trigger wrong step event
        onWrongPlateStep?.Invoke();
        
        // Overwriting the entry restarts the cooldown on repeated wrong steps.
        plateCooldowns[plateObject] = Time.time + wrongStepCooldown;
        
        // Re-enable all non-completed plates
        foreach (var plate in puzzlePlates)
        {
            if (!completedPlates.Contains(plate.plateObject))
            {
                // Re-enabling keeps every non-completed plate steppable after a wrong step;
                // completed plates are left as they are.
                SetPlateActive(plate.plateObject, true);
            }
        }
    }

    private System.Collections.IEnumerator TemporarilyDisablePlates()
    {
        isInDisabledPeriod = true;
        foreach (var plate in puzzlePlates)
        {
            if (!completedPlates.Contains(plate.plateObject))
            {
                SetPlateActive(plate.plateObject, false);
            }
        }

        float elapsedTime = 0f;
        // Uses the same dialogue-aware count as InitialPuzzleDelay, starting again from the full
        // plateDisableTime.
        while (elapsedTime < plateDisableTime)
        {
            if (!isDialogueActive)
            {
                elapsedTime += Time.deltaTime;
                remainingDisableTime = plateDisableTime - elapsedTime;
            }
            yield return null;
        }
        isInDisabledPeriod = false;

        if (isPuzzleActive)
        {
            foreach (var plate in puzzlePlates)
            {
                if (!completedPlates.Contains(plate.plateObject))
                {
                    SetPlateActive(plate.plateObject, true);
                }
            }
            TriggerNextPlateEvent();
        }
        remainingDisableTime = 0f;
    }

    private void TriggerNextPlateEvent()
    {
        // Nothing fires once every step is done, or when no plate carries the expected index.
        if (currentExpectedIndex < puzzlePlates.Count)
        {
            // When several plates share an index, only the first in the list gets the event.
            var nextPlate = puzzlePlates.Find(p => p.orderIndex == currentExpectedIndex);
            if (nextPlate != null)
            {
                Debug.Log($"🎯 Plate {currentExpectedIndex} is now the target");
                nextPlate.onBecomeTarget?.Invoke();
            }
        }
    }

    private System.Collections.IEnumerator ContinueDisablePlates()
    {
        float elapsedTime = 0f;
        // Counts down the shared remainingDisableTime; for example, 0.4s left means about 0.4s of
        // non-dialogue time before plates return. It then clears isInDisabledPeriod and announces
        // the next target.
        while (elapsedTime < remainingDisableTime)
        {
            if (!isDialogueActive)
            {
                elapsedTime += Time.deltaTime;
                remainingDisableTime -= Time.deltaTime;
            }
            yield return null;
        }
        isInDisabledPeriod = false;

        if (isPuzzleActive)
        {
            foreach (var plate in puzzlePlates)
            {
                if (!completedPlates.Contains(plate.plateObject))
                {
                    SetPlateActive(plate.plateObject, true);
                }
            }
            TriggerNextPlateEvent();
        }
        remainingDisableTime = 0f;
    }

    private void CompletePuzzle()
    {
        // Clearing the flag first makes OnPlateStepped ignore further steps and keeps pending
        // pauses from re-enabling plates.
        isPuzzleActive = false;
        onPuzzleComplete?.Invoke();

        foreach (var plate in puzzlePlates)
        {
            // Unlike the other loops, this one switches off completed plates too.
            SetPlateActive(plate.plateObject, false);
        }
    }

    /// <summary>
    /// Each PlateController checks this before it reports a step.
    /// </summary>
    public bool ArePlatesDisabled()
    {
        return isInDisabledPeriod;
    }
}
