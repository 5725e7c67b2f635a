/*
 * Moves the boss straight toward formationTransform at moveSpeed for moveDuration seconds. The
 * move animation runs from StartPattern until EndPattern or until the component is disabled.
 */
using UnityEngine;

public class BossSimpleMove : BossPattern
{
    [Header("Movement Settings")]
    [SerializeField] private float moveDuration = 3f;
    [SerializeField] private float moveSpeed = 5f;

    private float elapsedTime = 0f;
    private bool patternComplete = false;

    public override void StartPattern()
    {
        elapsedTime = 0f;
        patternComplete = false;

        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(true);
        }
    }

    public override void UpdatePattern()
    {
        if (patternComplete) return;

        elapsedTime += Time.deltaTime;

        // Time is checked before moving, so the frame that reaches moveDuration adds no step. With
        // the defaults (3 s at 5 units/s), the boss covers at most about 15 units.
        if (elapsedTime >= moveDuration)
        {
            patternComplete = true;
            return;
        }

        if (formationTransform != null)
        {
            // The vector is normalised before z is zeroed, so any z difference makes the XY step
            // shorter than moveSpeed.
            Vector3 direction = (formationTransform.position - bossController.transform.position).normalized;
            direction.z = 0;
            bossController.transform.position += direction * moveSpeed * Time.deltaTime;
        }
    }

    public override void EndPattern()
    {
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }

    public override bool IsPatternComplete()
    {
        return patternComplete;
    }

    private void OnDisable()
    {
        // Turns the move animation off even if the object is disabled partway through the pattern.
        if (enemyAnimator != null)
        {
            enemyAnimator.SetMove(false);
        }
    }
}
