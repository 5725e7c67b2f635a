/*
 * Caches BaseStats.instance at Start and calls the overridable ApplyPassiveModifier only when it
 * is found, otherwise logging an error; the base implementation does nothing.
 */
using UnityEngine;

public class PassiveItemMovement : MonoBehaviour
{
    protected BaseStats formation;
    public PassiveItemScriptableObject passiveItemData;

    protected virtual void ApplyPassiveModifier()
    {

    }

    private void Start()
    {
        formation = BaseStats.instance;
        if (formation != null)
        {
            ApplyPassiveModifier();
        }
        else
        {
            Debug.LogError("PassiveItemMovement: BaseStats instance not found!");
        }
    }
}
