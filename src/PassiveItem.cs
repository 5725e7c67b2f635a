/*
 * Base component for passives whose Start calls the parameterless ApplyPassiveModifier, which
 * subclasses override to change stats from passiveItemData.
 */
using UnityEngine;

public class PassiveItem : MonoBehaviour
{
    protected bool isMovementModifier= false;
    public PassiveItemScriptableObject passiveItemData;


    /// <summary>
    /// Start does not call this overload; only the parameterless one runs automatically.
    /// </summary>
    public virtual void ApplyPassiveModifier(BaseStats baseStats)
    {
    }
    
    protected virtual void ApplyPassiveModifier()
    {

    }


    protected virtual void Initialize()
    {
    }

    /// <summary>
    /// A subclass overriding Start must call base.Start() or its modifier is never applied.
    /// </summary>
    protected virtual void Start()
    {
        ApplyPassiveModifier();
    }

    private void OnDestroy()
    {
      
    }
}
