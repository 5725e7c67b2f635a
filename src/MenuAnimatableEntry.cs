/*
 * Pairs a behaviour meant to implement IMenuAnimatable with the phases it joins.
 */
using UnityEngine;

[System.Serializable]
public class MenuAnimatableEntry
{
    public MonoBehaviour target;
    public MenuAnimationTrigger trigger = MenuAnimationTrigger.Both;
}
