/*
 * Moves the player-tagged units between three slot objects when a switch button is pressed during
 * combat gameplay. Update reads SwitchLeft and SwitchRight from Rewired player 0 and counts the
 * occupied slots. It then picks a two-unit swap or a three-slot rotation and locks input through
 * Cooldown. MoveUnit glides each unit and, at the end, reparents it under its new slot; the HUD
 * refresh and the OnSwitch event follow the moves. The slot objects' children are the only record
 * of who stands where, so each lookup reads the current hierarchy.
 */
using System;
using System.Linq;
using System.Collections;
using UnityEngine;
using Rewired;

public class PositionRotator : MonoBehaviour
{
    public static PositionRotator Instance { get; private set; }
    
    public float moveDuration = 1f;
    public float cooldownDuration = 0.35f;
    
    public event Action OnSwitch;
    
    public GameObject position1; //rotation left
    public GameObject position2; //rotation right
    public GameObject position3; //center


    
    /// <summary>
    /// Blocks new input for cooldownDuration, or for moveDuration if that is longer, so a
    /// second rotation cannot start while units are still moving.
    /// </summary>
    private bool isCooldown = false;

    [SerializeField] private AudioClip rotationSound;
    private Rewired.Player rewiredPlayer;

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        rewiredPlayer = ReInput.players.GetPlayer(0);
    }

    private void PlayRotationSound()
    {
        if (rotationSound != null && SoundManager.Instance != null)
        {
            SoundManager.Instance.PlaySound(rotationSound,AudioEnums.SoundCategory.SFX);
        }
    }

    private IEnumerator UpdateHUDAfterRotation()
    {
        // The wait matches moveDuration so the HUD refresh is timed to the end of the moves.
        yield return new WaitForSeconds(moveDuration);
        if (PartyHUD.Instance != null)
        {
            PartyHUD.Instance.RefreshAllHUDs();
        }
    }

    private void Update()
    {
        // Check if Combat Manager exists and combat is active
        if (CombatManager.instance != null && 
            CombatManager.instance.currentState == CombatManager.GameState.Gameplay)
        {
            if (!isCooldown)
            {
                bool switchLeftPressed = rewiredPlayer.GetButtonDown("SwitchLeft");
                bool switchRightPressed = rewiredPlayer.GetButtonDown("SwitchRight");
                
                if (switchLeftPressed || switchRightPressed)
                {
                    int playerCount = CountPlayerUnits();
                    // Requirements for switching:
                    // - At least 2 player units
                    if (playerCount > 1)
                    {
                        // With two units the direction does not matter: either button swaps them,
                        // whichever slots they hold.
                        if (playerCount == 2)
                        {
                            SwapPositions();
                        }
                        else if (switchLeftPressed)
                        {
                            RotateLeft();
                        }
                        else if (switchRightPressed)
                        {
                            RotateRight();
                        }
                        // The cooldown starts only when a switch was attempted, so a press with
                        // one unit or none leaves input open.
                        StartCoroutine(Cooldown());
                    }
                }
            }
        }
    }

    private IEnumerator Cooldown()
    {
        isCooldown = true;
        yield return new WaitForSeconds(Mathf.Max(cooldownDuration, moveDuration));
        isCooldown = false;
    }

    private int CountPlayerUnits()
    {
        // Each slot counts at most once, by its first Player-tagged direct child, so the result is
        // 0 to 3.
        return (FindPlayerTaggedChild(position1.transform) ? 1 : 0) +
               (FindPlayerTaggedChild(position2.transform) ? 1 : 0) +
               (FindPlayerTaggedChild(position3.transform) ? 1 : 0);
    }

    private void SwapPositions()
    {
        Transform unit1 = FindPlayerTaggedChild(position1.transform);
        Transform unit2 = FindPlayerTaggedChild(position2.transform);
        Transform unit3 = FindPlayerTaggedChild(position3.transform);

        // With units in slots 1 and 3, the first non-null is slot 1's unit and the last non-null
        // other than it is slot 3's unit, which gives the pair to swap.
        Transform unit1ToSwap = new[] { unit1, unit2, unit3 }.FirstOrDefault(t => t != null);
        Transform unit2ToSwap = new[] { unit1, unit2, unit3 }.LastOrDefault(t => t != null && t != unit1ToSwap);

        if (unit1ToSwap != null && unit2ToSwap != null)
        {
            PlayRotationSound();
            // Targets and parents are captured before either move starts, so each callback hands
            // its unit the other unit's original slot.
            Vector3 firstPosition = unit1ToSwap.position;
            Transform firstParent = unit1ToSwap.parent;
            Vector3 secondPosition = unit2ToSwap.position;
            Transform secondParent = unit2ToSwap.parent;

            StartCoroutine(MoveUnit(unit1ToSwap, secondPosition, () => 
            {
                UpdateParentAndPosition(unit1ToSwap, secondParent, secondPosition);
            }));

            StartCoroutine(MoveUnit(unit2ToSwap, firstPosition, () => 
            {
                UpdateParentAndPosition(unit2ToSwap, firstParent, firstPosition);
            }));

            StartCoroutine(UpdateHUDAfterRotation());
        }
    }

    private void UpdateParentAndPosition(Transform child, Transform newParent, Vector3 newPosition)
    {
        // SetParent with false keeps the local offset, which would shift the unit in world space,
        // so the world position is set again right after.
        child.SetParent(newParent, false);
        child.position = newPosition;
    }

    private Transform FindPlayerTaggedChild(Transform parent)
    {
        foreach (Transform child in parent)
        {
            if (child.CompareTag("Player"))
            {
                return child;
            }
        }
        return null;
    }

    private void RotateLeft()
    {
        Transform unit1 = FindPlayerTaggedChild(position1.transform);
        Transform unit2 = FindPlayerTaggedChild(position2.transform);
        Transform unit3 = FindPlayerTaggedChild(position3.transform);
        PlayRotationSound();

        // Left rotation sends slot 1 to 2, 2 to 3 and 3 to 1. Only the move of slot 3's unit
        // carries the reparenting callback, and that callback reparents all three.
        if (unit1)
            StartCoroutine(MoveUnit(unit1, position2.transform.position));
        if (unit2)
            StartCoroutine(MoveUnit(unit2, position3.transform.position));
        if (unit3)
            StartCoroutine(MoveUnit(unit3, position1.transform.position, UpdateParentsLeft));

        StartCoroutine(UpdateHUDAfterRotation());
    }

    private void RotateRight()
    {
        Transform unit1 = FindPlayerTaggedChild(position1.transform);
        Transform unit2 = FindPlayerTaggedChild(position3.transform);
        Transform unit3 = FindPlayerTaggedChild(position2.transform);
        PlayRotationSound();

        // Right rotation sends slot 1 to 3, 3 to 2 and 2 to 1; unit2 and unit3 here are the units
        // found in slots 3 and 2.
        if (unit1)
            StartCoroutine(MoveUnit(unit1, position3.transform.position));
        if (unit2)
            StartCoroutine(MoveUnit(unit2, position2.transform.position));
        if (unit3)
            StartCoroutine(MoveUnit(unit3, position1.transform.position, UpdateParentsRight));

        StartCoroutine(UpdateHUDAfterRotation());
    }

    private IEnumerator MoveUnit(Transform unit, Vector3 newPosition, Action callback = null)
    {
        float elapsedTime = 0;
        Vector3 startingPosition = unit.position;

        while (elapsedTime < moveDuration)
        {
            // t is elapsed time over moveDuration: with moveDuration 1 and 0.25 s elapsed, the
            // unit is a quarter of the way. The loop stops before t reaches 1, so the line after
            // it snaps the unit to the target.
            unit.position = Vector3.Lerp(startingPosition, newPosition, (elapsedTime / moveDuration));
            elapsedTime += Time.deltaTime;
            yield return null;
        }

        unit.position = newPosition;
        // The callback runs before OnSwitch, so listeners see any new parent. OnSwitch is raised
        // once per moved unit: three times for a rotation and twice for a swap.
        callback?.Invoke();
        
        // Broadcast event after position is updated
        OnSwitch?.Invoke();
    }

    private void UpdateParentsLeft()
    {
        // All three units are found before any SetParent, so each lookup sees the slots as they
        // were before the rotation.
        Transform unitA = FindPlayerTaggedChild(position1.transform);
        Transform unitB = FindPlayerTaggedChild(position2.transform);
        Transform unitC = FindPlayerTaggedChild(position3.transform);

        if (unitA)
        {
            unitA.SetParent(position2.transform, false);
            unitA.position = position2.transform.position;
        }
        if (unitB)
        {
            unitB.SetParent(position3.transform, false);
            unitB.position = position3.transform.position;
        }
        if (unitC)
        {
            unitC.SetParent(position1.transform, false);
            unitC.position = position1.transform.position;
        }
    }

    private void UpdateParentsRight()
    {
        // Same lookup-first order as UpdateParentsLeft, with the units from slots 3 and 2 going to
        // slots 2 and 1.
        Transform unitA = FindPlayerTaggedChild(position1.transform);
        Transform unitB = FindPlayerTaggedChild(position3.transform);
        Transform unitC = FindPlayerTaggedChild(position2.transform);

        if (unitA)
        {
            unitA.SetParent(position3.transform, false);
            unitA.position = position3.transform.position;
        }
        if (unitB)
        {
            unitB.SetParent(position2.transform, false);
            unitB.position = position2.transform.position;
        }
        if (unitC)
        {
            unitC.SetParent(position1.transform, false);
            unitC.position = position1.transform.position;
        }
    }
}
