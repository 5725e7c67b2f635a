/*
 * Enemy that uses the base EnemyMovement Start and Update unchanged.
 */
using UnityEngine;

public class Drone : EnemyMovement
{
    protected override void Start()
    {
        base.Start();
    }

    protected override void Update()
    {
        base.Update();
    }
} 
