/*
 * Adds three public float fields, BoostPower, MaxDashTime and DashingTime, to DashBurstBehaviour.
 */
using UnityEngine;
using Rewired;
using Unity.VisualScripting;

public partial class DashBurstBehaviour
{
    public float BoostPower;
    public float MaxDashTime;
    public float DashingTime;
}
