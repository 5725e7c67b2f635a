/*
 * Enemy that holds still for delayTime seconds after Start, returning a zero move direction until
 * DelayedStart sets canMove, then moves by the base behaviour.
 */
using System.Collections;
using UnityEngine;

public class DelayedDrone : EnemyMovement
{
    [SerializeField] private float delayTime = 1f;
    private bool canMove = false;

    protected override void Start()
    {
        base.Start();
        StartCoroutine(DelayedStart());
    }

    private IEnumerator DelayedStart()
    {
        yield return new WaitForSeconds(delayTime);
        canMove = true;
    }

    protected override Vector2 GetMoveDirection()
    {
        if (!canMove)
        {
            return Vector2.zero;
        }
        
        return base.GetMoveDirection();
    }
} 
