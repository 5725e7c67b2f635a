using UnityEngine;

/// <summary>
/// Simple utility script to enable a GameObject
/// Can be called from Unity Events or other scripts
/// </summary>
public class ObjectEnabler : MonoBehaviour
{
    [SerializeField] private GameObject target;
    
    /// <summary>
    /// Enable the target GameObject
    /// </summary>
    public void EnableTarget()
    {
        // A null target is ignored without any warning, so an unassigned field does nothing at
        // runtime.
        if (target != null)
        {
            target.SetActive(true);
        }
    }

}
