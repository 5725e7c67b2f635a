/*
 * Boss dash pattern that picks one direction from the boss toward formationTransform at start and
 * then moves the boss controller's transform along it at moveSpeed each frame. The run finishes
 * when moveDuration elapses, when the next step would leave boundCollider, or when the formation
 * target is lost; the spin animator bool is raised at start and lowered by EndPattern, OnDisable
 * or an early stop.
 */
using UnityEngine;

/// <summary>
/// Boss dash pattern: charges toward the target along the line from boss to formation (self-contained).
/// Ends when elapsed &gt;= moveDuration or boss leaves boundCollider. Sets the animator bool named by spinParameterName true at start and false when the charge stops.
/// </summary>
public class SpinCharge : BossPattern
{
    [Header("Movement")]
    [Tooltip("Speed in units per second")]
    [SerializeField] private float moveSpeed = 8f;
    [Tooltip("Max time to move (pattern also ends if boss exits the bound collider)")]
    [SerializeField] private float moveDuration = 2f;

    [Header("Bounds")]
    [Tooltip("Trigger collider that defines the allowed area. Movement stops as soon as the boss leaves this collider.")]
    [SerializeField] private Collider2D boundCollider;

    [Header("Animator")]
    [Tooltip("Animator bool set true at pattern start, false when pattern ends")]
    [SerializeField] private string spinParameterName = "Spin";
    [SerializeField] private Animator bossAnimator;

    private Vector2 moveDirection;
    private float elapsedTime;
    private bool patternComplete;
    /// <summary>
    /// Filled by StartPattern so SetSpin can skip animators that lack the named bool.
    /// </summary>
    private bool spinParamExists;

    public override void StartPattern()
    {
        elapsedTime = 0f;
        patternComplete = false;

        if (formationTransform == null)
        {
            patternComplete = true;
            SetSpin(false);
            return;
        }

        Vector2 delta = (Vector2)formationTransform.position - (Vector2)bossController.transform.position;
        // When the boss sits on the target the delta has no usable direction, so the dash falls
        // back to Vector2.right.
        if (delta.sqrMagnitude < 0.0001f)
        {
            moveDirection = Vector2.right;
        }
        else
        {
            // Direction is fixed here; a target that moves later does not steer the dash.
            moveDirection = delta.normalized;
        }

        CacheAnimator();
        spinParamExists = HasAnimatorParameter(bossAnimator, spinParameterName);
        SetSpin(true);
    }

    public override void UpdatePattern()
    {
        if (patternComplete) return;

        if (formationTransform == null)
        {
            patternComplete = true;
            SetSpin(false);
            return;
        }

        elapsedTime += Time.deltaTime;
        // This end path leaves the spin bool set; EndPattern clears it.
        if (elapsedTime >= moveDuration)
        {
            patternComplete = true;
            return;
        }

        Vector2 pos = bossController.transform.position;
        // With moveSpeed 8 and a 0.02 second frame the step is 0.16 units.
        Vector2 step = moveDirection * (moveSpeed * Time.deltaTime);
        Vector2 nextPos = pos + step;

        // The next position is tested before moving, so the boss stays at its last position inside
        // the collider instead of crossing the edge.
        if (!IsInsideBound(nextPos))
        {
            patternComplete = true;
            SetSpin(false);
            return;
        }

        bossController.transform.position = nextPos;
    }

    public override void EndPattern()
    {
        SetSpin(false);
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    private void CacheAnimator()
    {
        // A serialized animator wins; otherwise the controller's object is tried, then this
        // object.
        if (bossAnimator != null) return;

        if (bossController != null)
        {
            bossAnimator = bossController.GetComponent<Animator>();
        }

        if (bossAnimator == null)
        {
            bossAnimator = GetComponent<Animator>();
        }
    }

    private bool IsInsideBound(Vector2 worldPosition)
    {
        // Without a bound collider the dash is limited only by moveDuration.
        if (boundCollider == null) return true;
        return boundCollider.OverlapPoint(worldPosition);
    }

    private void SetSpin(bool value)
    {
        if (bossAnimator == null || !spinParamExists) return;
        bossAnimator.SetBool(spinParameterName, value);
    }

    private static bool HasAnimatorParameter(Animator animator, string parameterName)
    {
        if (animator == null || string.IsNullOrEmpty(parameterName)) return false;
        // Linear scan of the animator's parameters by name; a null animator or empty name gives
        // false.
        for (int i = 0; i < animator.parameterCount; i++)
        {
            if (animator.GetParameter(i).name == parameterName) return true;
        }
        return false;
    }

    private void OnDisable()
    {
        SetSpin(false);
    }
}
